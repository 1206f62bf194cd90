/*
 * Hides the banner ad and destroys the ad screen object when pressed, ignoring re-entrant presses.
 */
using UnityEngine;

public class CloseAdButton : Button {

	public GameObject adScreen;
	
	public override void Press() {
		if (touched) {
			return;
		}
		touched = true;
		GameController.Instance.HideBanner();
		Destroy (adScreen);
		touched = false;
	}
}
