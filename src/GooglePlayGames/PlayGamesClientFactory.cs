namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Android;

    using UnityEngine;
    /// <summary>
    /// Responsible for creating the correct implementation of PlayGamesClients.
    /// 
    /// </summary>
    internal class PlayGamesClientFactory
    {

        /// <summary>
        /// In the editor a DummyClient is returned; on every other platform an AndroidClient is
        /// returned.
        /// </summary>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
      {
        if (Application.isEditor)
        {
          return new DummyClient();
        }

            return new AndroidClient();
        }
    }
}
