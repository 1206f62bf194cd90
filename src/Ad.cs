using UnityEngine;

/// <summary>
/// Survives scene loads and asks GameController to show the banner each time it is enabled.
/// </summary>
public class Ad : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}

	void OnEnable()
	{
		GameController.Instance.ShowBanner ();
	}
}
