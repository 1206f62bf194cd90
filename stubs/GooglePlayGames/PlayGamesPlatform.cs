// Stand-in for the Google Play Games plugin's platform (a sign-in service, not rebuilt): it signs
// in through the client that PlayGamesClientFactory hands it and prints each sign-in, score,
// achievement and leaderboard that the game asks for.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		readonly IPlayGamesClient client;

		PlayGamesPlatform(IPlayGamesClient client) {
			this.client = client;
		}

		public static PlayGamesPlatform Activate() {
			PlayGamesPlatform platform = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public bool authenticated {
			get { return client.IsAuthenticated(); }
		}

		public void Authenticate(Action<bool> callback) {
			client.Authenticate(success => {
				Console.WriteLine("PlayGames: sign-in " + (success ? "succeeded" : "failed"));
				callback(success);
			});
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			Console.WriteLine("PlayGames: score " + score + " to " + board);
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Console.WriteLine("PlayGames: achievement " + achievementID + " " + progress + "%");
			callback(authenticated);
		}

		public void ShowLeaderboardUI(string board) {
			Console.WriteLine("PlayGames: leaderboard " + board + " shown");
		}
	}
}
