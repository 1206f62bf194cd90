/*
 * Plays the button sound and calls Exit on the linked end-of-game GUI, ignoring re-entrant
 * presses.
 */
using UnityEngine;

public class RetryButton : Button {

	public EndGUI _end;
	
	void Awake(){
		touched = false;
	}
	
	public override void Press() {
		if (touched) {
			return;
		}
		touched = true;
		GameController.Instance.Audio ().playSoundOneShot (sound);
		_end.Exit();
		touched = false;
	}
}
