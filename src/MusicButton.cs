/*
 * Toggles music through the audio controller and shows the matching on or off sprite, syncing the
 * sprite to the stored setting on Awake.
 */
using UnityEngine;

public class MusicButton : Button {
	
	// Options for the type of Button
	public Sprite on;
	public Sprite off;
	public SpriteRenderer sprite;

	private bool activate;
	
	private AudioController _audio;

	void Awake() {
		touched = false;
		_audio = GameController.Instance.Audio ();
		ChangeState (_audio.isMusicOn);
	}
	
	public override void Press() {
		if (touched) {
			return;
		}
		touched = true;
		_audio.playSoundOneShot(sound);
		_audio.musicOn(!_audio.isMusicOn);
		// Reads the flag back after toggling, so the icon follows the controller's actual state.
		ChangeState(_audio.isMusicOn);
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
