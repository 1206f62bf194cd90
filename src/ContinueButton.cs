/*
 * Plays the button sound and resumes the game through the logic controller, ignoring re-entrant
 * presses.
 */
using UnityEngine;

public class ContinueButton : Button {

	void Awake(){
		touched = false;
	}
	
	public override void Press() {
		if (touched) {
			return;
		}
		touched = true;
		GameController.Instance.Audio ().playSoundOneShot (sound);
		GameController.Instance.Logic ().UnPause ();
		touched = false;
	}
}
