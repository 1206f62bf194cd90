using UnityEngine;

/// <summary>
/// Base of the buttons that TouchInput presses.
/// </summary>
public abstract class Button : MonoBehaviour {

	protected bool touched;

	public AudioClip sound;

	public abstract void Press();
}
