/*
 * Lets the screen auto-rotate, keeps the device from sleeping, and pauses the game when the app
 * goes to the background if pauseOnLoseFocus is set.
 */
using UnityEngine;

public class MobileController : MonoBehaviour {

	public bool pauseOnLoseFocus;

	void Start() {
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus && pauseOnLoseFocus) {
			GameController.Instance.Logic().Pause();
		}
	}
}
