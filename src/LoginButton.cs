/*
 * When pressed, signs the player in to the social platform, or opens the leaderboard if already
 * signed in. The sprite shows the sign-in state.
 */
using UnityEngine;

public class LoginButton : Button {

	private bool waiting;
	// Options for the type of Button
	public Sprite on;
	public Sprite off;
	public SpriteRenderer _sprite;
	
	public Animator _anim;
	
	void Awake(){
		waiting = false;
	}
	
	public override void Press () {
		GameController.Instance.Audio ().playSoundOneShot (sound);
		// The press sound still plays while waiting; only a repeat sign-in request is blocked.
		if (waiting) {
			return;
		}
		
		// If button is touched again, change to the new state
		if (!Social.localUser.authenticated) {
			waiting = true;
			_anim.SetBool ("waiting", waiting);
			// The callback clears waiting on either outcome, and it syncs saved scores only on
			// success.
			Social.localUser.Authenticate ( (bool success) => {
				if (success) {
					GameController.Instance.Save().Sync();
				}
				waiting = false;
				_anim.SetBool ("waiting", waiting);
			});
		} else {
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
	}
	
	void Update() {
		// The sprite swap is skipped while a sign-in is pending.
		if (!waiting) {
			if (Social.localUser.authenticated) {
				_sprite.sprite = on;
			} else {
				_sprite.sprite = off;
			}
		}
	}
}
