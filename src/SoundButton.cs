/*
 * Toggles sound effects through the audio controller and shows the matching on or off sprite,
 * syncing the sprite to the stored setting on Awake.
 */
using UnityEngine;

public class SoundButton : Button {

	// Options for the type of Button
	public Sprite on;
	public Sprite off;
	public SpriteRenderer sprite;
	
	private bool activate;
	
	private AudioController _audio;
	
	void Awake() {
		touched = false;
		_audio = GameController.Instance.Audio ();
		ChangeState (_audio.isSoundOn);
	}
	
	public override void Press() {
		if (touched) {
			return;
		}
		touched = true;
		// No press sound is played here, unlike the music button.
		_audio.soundOn(!_audio.isSoundOn);
		ChangeState(_audio.isSoundOn);
		touched = false;
	}
	
	private void ChangeState(bool state) {
		if(state) {
			sprite.sprite = on;
		} else {
			sprite.sprite = off;
		}
	}
}
