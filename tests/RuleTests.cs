/*
 * Each test drives the game through Run, which takes commands such as taps and waits and returns
 * the text logged meanwhile, then checks the outcome through the game's controllers, pools and
 * log.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules that the jobs rest on, each through the game's own classes.
public class RuleTests : StartedGame {
	[Fact]
	public void DifficultyFollowsTheThresholds() {
		Run("tap Play", "wait 60");
		// Reset after the load, with no best yet: medium from 200, hard from 600.
		ParallaxSpawner spawner = GameObject.FindGameObjectWithTag("Spawner").GetComponent<ParallaxSpawner>();
		Assert.Equal("Easy", spawner.patterns[0].name);
		// Forty collectibles reach the 200 threshold and eighty more reach 600, so each is worth 5
		// points.
		for (int i = 0; i < 40; i++) {
			Logic.GetCollectible();
		}
		Run("wait 1");
		Assert.Equal("Medium", spawner.patterns[0].name);
		for (int i = 0; i < 80; i++) {
			Logic.GetCollectible();
		}
		Run("wait 1");
		Assert.Equal("Hard", spawner.patterns[0].name);
	}

	[Fact]
	public void TheBestOnlyRises() {
		SaveController save = GameController.Instance.Save();
		// The multiplier taken first makes the single collectible count 10, which becomes the
		// best; after Reset a plain 5 must not lower it.
		Logic.GetMultiplier();
		Logic.GetCollectible();
		Assert.True(save.SendScore());
		Assert.Equal(10, save.GetHighScore());
		Logic.Reset();
		Logic.GetCollectible();
		save.SendScore();
		Assert.Equal(10, save.GetHighScore());
	}

	[Fact]
	public void SignedInSyncReportsTheAchievementsPassed() {
		Run("tap Login");
		// 110 collectibles at 5 each give the 550 checked below, past the 500 achievement but
		// short of 1000.
		for (int i = 0; i < 110; i++) {
			Logic.GetCollectible();
		}
		// Clearing the log leaves only what this one SendScore reports.
		output.GetStringBuilder().Clear();
		GameController.Instance.Save().SendScore();
		string reported = output.ToString();
		Assert.Contains("PlayGames: score 550 to YOUR_LEADERBOARD_ID", reported);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_500 100%", reported);
		Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_1000", reported);
	}

	[Fact]
	public void TheAdNeverShowsTwiceInARowAndCloses() {
		Run("tap Play", "wait 60");
		bool last = false;
		int ads = 0;
		for (int i = 0; i < 40; i++) {
			GameController.Instance.Death(0, false);
			bool shown = Run("wait 1").Contains("Ads: banner shown");
			// A banner may follow a death without one, never another banner.
			Assert.False(last && shown);
			last = shown;
			ads += shown ? 1 : 0;
		}
		// With no two in a row, 40 deaths allow at most 20 banners.
		Assert.InRange(ads, 1, 20);
		Assert.Contains("Ads: banner hidden", Run("tap CloseAd"));
	}

	[Fact]
	public void ThePoolGivesBackWhatWasRecycled() {
		BoxCollider2D prefab = Engine.AddPrefab("Test", () => new GameObject("Pooled")).AddComponent<BoxCollider2D>();
		prefab.CreatePool();
		BoxCollider2D copy = prefab.Spawn();
		copy.Recycle();
		// A second CreatePool must keep the recycled copy, so the count stays 1.
		prefab.CreatePool();
		Assert.Equal(1, ObjectPool.Count(prefab));
		Assert.DoesNotContain(copy, Object.FindObjectsOfType<BoxCollider2D>());
		Assert.Same(copy, prefab.Spawn(new Vector3(1, 2, 0)));
		Assert.Equal(0, ObjectPool.Count(prefab));
		Assert.Equal(1, copy.transform.position.x);
		BoxCollider2D other = new GameObject("Other").AddComponent<BoxCollider2D>();
		// Recycling an object that has no pool destroys it, which Unity's null comparison shows
		// after a wait.
		other.Recycle();
		Run("wait 1");
		Assert.True(other == null);
	}

	[Fact]
	public void CloudsReturnAfterTheirLifeAndOutliveLevelLoads() {
		CloudPool.Instance.Spawn(Vector3.zero, 1);
		// Spawning one cloud leaves two pooled; once its life ends it returns and the count is
		// three.
		Assert.Equal(2, ObjectPool.Count(CloudPool.Instance.cloudPrefab));
		Run("wait 61");
		Assert.Equal(3, ObjectPool.Count(CloudPool.Instance.cloudPrefab));
		// A reused cloud lives its 6 s again, however long its last life was.
		Cloud cloud = CloudPool.Instance.cloudPrefab.Spawn();
		cloud.UpdateCloud();
		cloud.Recycle();
		Assert.Same(cloud, CloudPool.Instance.cloudPrefab.Spawn());
		Run("wait 300");
		cloud.StartRain();
		Run("wait 70");
		Assert.False(cloud.rain.enableEmission);
		cloud.Recycle();
		// Loading the level must leave the pooled clouds in place.
		Run("tap Play", "wait 60");
		Assert.Equal(3, ObjectPool.Count(CloudPool.Instance.cloudPrefab));
	}

	[Fact]
	public void PauseControllerRestoresTheTimeScale() {
		// Activate keeps the scale it replaced and Deactivate restores it; a Deactivate with no
		// Activate before it leaves the scale alone.
		Time.timeScale = 0.5f;
		PauseController.Activate();
		Assert.Equal(0, Time.timeScale);
		PauseController.Deactivate();
		Assert.Equal(0.5f, Time.timeScale);
		Time.timeScale = 1;
		PauseController.Deactivate();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EventsReachTheirSubscribersUntilReset() {
		EventsController events = new EventsController();
		int frozen = 0, stopped = 0;
		events.FreezeEvent += () => frozen++;
		events.StopParallaxEvent += () => stopped++;
		events.FreezeActivate();
		events.StopParallax();
		Assert.Equal(1, frozen);
		Assert.Equal(1, stopped);
		// Leaving a level clears FreezeEvent, so firing it throws, while StopParallaxEvent keeps
		// its subscriber.
		events.OnExitLevel(1);
		Assert.Throws<NullReferenceException>(() => events.FreezeActivate());
		events.StopParallax();
		Assert.Equal(2, stopped);
	}

	[Fact]
	public void TheEditorGetsAClientThatNeverSignsIn() {
		bool? signedIn = null;
		// In the editor, Authenticate reports failure; outside it, success.
		Application.isEditor = true;
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate(success => signedIn = success);
		Assert.False(signedIn);
		Application.isEditor = false;
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate(success => signedIn = success);
		Assert.True(signedIn);
	}
}
