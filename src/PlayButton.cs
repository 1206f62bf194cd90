/*
 * Plays the button sound and loads the "game" level; touched stays set afterwards, so only the
 * first press acts.
 */
using UnityEngine;

public class PlayButton : Button {

	void Awake() {
		touched = false;
	}
	
	public override void Press() {
		if (touched) {
			return;
		}
		touched = true;
		GameController.Instance.Audio ().playSoundOneShot (sound);
		GameController.Instance.Level ().LoadLevel ("game");
	}
}
