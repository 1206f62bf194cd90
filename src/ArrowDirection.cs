/*
 * Holds a per-object direction value that TouchInput copies into its horizontal axis.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour {
	public float direction;
}
