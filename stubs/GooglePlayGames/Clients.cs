// Stand-ins for the Google Play Games plugin's clients: DummyClient, the editor's, never signs in;
// AndroidClient, the device's, signs in at once.
using System;

namespace GooglePlayGames.BasicApi {
	public interface IPlayGamesClient {
		void Authenticate(Action<bool> callback);

		bool IsAuthenticated();
	}

	public class DummyClient : IPlayGamesClient {
		public void Authenticate(Action<bool> callback) {
			callback(false);
		}

		public bool IsAuthenticated() {
			return false;
		}
	}
}

namespace GooglePlayGames.Android {
	public class AndroidClient : BasicApi.IPlayGamesClient {
		bool authenticated;

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}

		public bool IsAuthenticated() {
			return authenticated;
		}
	}
}
