/*
 * Drives the whole game as a user would, one scenario per test. Each test starts at the menu with
 * no saved prefs, which StartedGame sets up, and sends text commands such as taps, waits and held
 * keys through Run. It then checks both the printed log lines and the state of live objects,
 * controllers and pools. Calling Program.Start inside a test keeps the prefs file, which is how
 * saved settings are checked across a restart.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of the game.
public class JobTests : StartedGame {
	/// <summary>
	/// Read on each use rather than cached, so after a test calls Program.Start it reaches whatever
	/// controller GameController.Instance then holds.
	/// </summary>
	static AudioController Audio {
		get { return GameController.Instance.Audio(); }
	}

	[Fact]
	public void StartOpensTheMenu() {
		// Nothing has cleared the output yet, so it still holds what the constructor's
		// Program.Start printed.
		string started = output.ToString();
		Assert.Contains("loaded (keyword game", started);
		Assert.Contains("Ads: banner hidden", started);
		Assert.Contains("Audio: MenuMusic", started);
		Assert.Equal(3, ObjectPool.Count(CloudPool.Instance.cloudPrefab));
		TextMesh text = GameObject.Find("PressToPlay").GetComponent<TextMesh>();
		// The alpha is taken before the wait, so a changed value shows that the text is animated
		// over frames while the menu stays up.
		float alpha = text.color.a;
		Assert.Contains("level=menu", Run("wait 10"));
		Assert.NotEqual(alpha, text.color.a);
	}

	[Fact]
	public void PlayFadesIntoTheGame() {
		string played = Run("tap Play", "wait 60");
		Assert.Contains("Audio: Click", played);
		Assert.Contains("Audio: GameMusic", played);
		Assert.Contains("level=game", played);
	}

	[Fact]
	public void MusicSwitchIsSavedAcrossARestart() {
		Assert.Contains("Music=MusicOff", Run("tap Music"));
		// Only the constructor deletes PlayerPrefs.txt, so after this restart the Music setting
		// can only come from what the tap saved.
		Program.Start();
		Assert.Contains("Music=MusicOff", Run("wait 1"));
		Assert.Equal(0, Audio.musicSource.volume);
		Run("tap Music", "wait 30");
		// Three decimal places leave room for float rounding in the faded-in volume.
		Assert.Equal(0.4f, Audio.musicSource.volume, 3);
	}

	[Fact]
	public void SoundSwitchIsSavedAcrossARestart() {
		Assert.Contains("Sound=SoundOff", Run("tap Sound"));
		Program.Start();
		Assert.Contains("Sound=SoundOff", Run("wait 1"));
		// The click is still played but at zero volume, so the saved Sound switch reaches sound
		// effects too.
		Assert.Contains("Audio: Click volume 0.00", Run("tap Play"));
	}

	[Fact]
	public void LoginSyncsThenShowsTheLeaderboard() {
		string login = Run("tap Login");
		Assert.Contains("PlayGames: sign-in succeeded", login);
		Assert.Contains("PlayGames: score 0 to YOUR_LEADERBOARD_ID", login);
		Assert.Contains("Login=LoginOn", login);
		// Once signed in, a second tap on Login shows the leaderboard instead of signing in again.
		Assert.Contains("PlayGames: leaderboard YOUR_LEADERBOARD_ID shown", Run("tap Login"));
	}

	[Fact]
	public void TheScoreClimbsAndPatternsCrossTheScreen() {
		Assert.Contains("Score=\"00000\"", Run("tap Play", "wait 60"));
		string ran = Run("wait 180");
		Assert.InRange(Logic.GetScore(), 6, 7);
		// The printed score is zero-padded to five digits, e.g. 6 becomes "00006".
		Assert.Contains("Score=\"" + Logic.GetScore().ToString("00000") + "\"", ran);
		Assert.InRange(GameObject.Find("Easy(Clone)").transform.position.x, 0, 8);
	}

	[Fact]
	public void ArrowsMoveAndJumpFallsBack() {
		// Far left, out of the first clouds' rain.
		Run("tap Play", "wait 60", "hold Left 120");
		Assert.InRange(GameObject.FindGameObjectWithTag("Player").transform.position.x, -8.1f, -8);
		Run("hold Right 30");
		// Thirty held frames carry the player about two units, e.g. from -8 to about -6.
		Assert.InRange(GameObject.FindGameObjectWithTag("Player").transform.position.x, -6.05f, -5.95f);
		Run("hold Jump 20");
		Assert.InRange(GameObject.FindGameObjectWithTag("Player").transform.position.y, -2.8f, -2.5f);
		Run("wait 110");
		// Exact equality means the jump ends back on the ground line at y = -3, not just near it.
		Assert.Equal(-3, GameObject.FindGameObjectWithTag("Player").transform.position.y);
		Assert.True(Logic.isAlive());
		// A jump touch that slides off the area, or is cancelled, still lets go.
		Vector2 jump = Camera.main.WorldToScreenPoint(GameObject.Find("Jump").transform.position);
		// Each case begins a touch on the button, then ends it either by lifting at (640, 700),
		// away from the button, or by cancelling it on the button.
		foreach (Touch end in new[] { new Touch { position = new Vector2(640, 700), phase = TouchPhase.Ended }, new Touch { position = jump, phase = TouchPhase.Canceled } }) {
			Engine.Step(new[] { new Touch { position = jump, phase = TouchPhase.Began } });
			Engine.Step(new[] { end });
			Assert.False(TouchInput.isJump());
		}
	}

	[Fact]
	public void AnItemTouchedIsTaken() {
		Assert.Contains("Audio: Take", Run("tap Play", "wait 360"));
		Assert.Equal(1, Logic.GetStats()[2]);
		// After the take, no item still marked collectible is left of x = 0.5.
		Assert.DoesNotContain(Object.FindObjectsOfType<Item>(), item => item.collectible && item.transform.position.x < 0.5f);
	}

	[Fact]
	public void APooledCloudRainsOnThePlayer() {
		string rained = Run("tap Play", "wait 360");
		Assert.Contains("Audio: Thunder", rained);
		Assert.Contains("Audio: Rain", rained);
		// Three clouds were pooled at start, so a count of two or fewer shows at least one was
		// taken from the pool.
		Assert.InRange(ObjectPool.Count(CloudPool.Instance.cloudPrefab), 0, 2);
		Assert.False(Logic.isAlive());
	}

	[Fact]
	public void PauseFreezesUntilContinue() {
		string paused = Run("tap Play", "wait 60", "tap Pause", "wait 30");
		Assert.Contains("timeScale=0 ", paused);
		Assert.Contains("Title=\"PAUSA\"", paused);
		// While paused, the music is lowered well below its playing volume of 0.4.
		Assert.InRange(Audio.musicSource.volume, 0.05f, 0.1f);
		Assert.Contains("timeScale=1 ", Run("tap Continue", "wait 40"));
		Assert.Null(GameObject.Find("Title"));
		// The leave command brings back the pause screen during play.
		Assert.Contains("Title=\"PAUSA\"", Run("leave"));
	}

	[Fact]
	public void DeathShowsAndReportsANewRecord() {
		Run("tap Login");
		string died = Run("tap Play", "wait 350");
		Assert.False(Logic.isAlive());
		Transform background = GameObject.Find("Background").transform;
		float x = background.position.x;
		died += Run("wait 70");
		// The background keeps the same x over seventy more waits, so it stops scrolling once the
		// player is dead.
		Assert.Equal(x, background.position.x);
		int score = Logic.GetScore();
		Assert.Contains("Audio: NewRecord", died);
		Assert.Contains("PlayGames: score " + score, died);
		Assert.Contains("timeScale=0 ", died);
		// The "000" prefix matches the five-digit padding only for a two-digit score, e.g. 12
		// gives "00012".
		Assert.Contains("Phrase=\"¡NUEVO RECORD!\" EndScore=\"000" + score + "\" Best=\"000" + score + "\"", died);
		Assert.Equal(score, GameController.Instance.Save().GetHighScore());
		// Pausing after death must not bring up the pause title.
		Logic.Pause();
		Assert.Null(GameObject.Find("Title"));
	}

	[Fact]
	public void RetryStartsTheRunAgain() {
		Run("tap Play", "wait 420");
		string again = Run("tap Retry", "wait 80");
		// The "0000" prefix matches only a score below 10, so the score was reset by the retry.
		Assert.Contains("level=game timeScale=1 Score=\"0000", again);
		Assert.True(Logic.isAlive());
		Assert.Null(GameObject.Find("EndScreen(Clone)"));
	}

	[Fact]
	public void ExitGoesBackToTheMenu() {
		Assert.Contains("level=menu", Run("tap Play", "wait 60", "tap Pause", "tap Exit", "wait 60"));
	}

	[Fact]
	public void BackQuits() {
		// Program.Main reads its commands from Console.In: first back, then wait 5.
		Console.SetIn(new StringReader("back\nwait 5\n"));
		output.GetStringBuilder().Clear();
		Program.Main();
		string quit = output.ToString();
		Assert.Contains("Application: quit", quit);
		Assert.True(Engine.quit);
		Assert.Equal(2, quit.Split('\n').Count(line => line.StartsWith("level=")));
	}

	[Fact]
	public void AnimationsRunOnRealTimeWhilePaused() {
		Run("tap Play", "wait 60", "tap Pause", "wait 30");
		AnimationState state = GameObject.Find("Spinner").GetComponent<Animation>().Cast<AnimationState>().Single();
		// The state's time reached about 0.5 even though timeScale is 0, so the animation ran on
		// real time.
		Assert.Equal(0.5f, state.time, 1);
	}
}
