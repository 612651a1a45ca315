// Stand-in for the online game service's SDK (sign-in, leaderboards): there is no service here.
// Sign-in answers signed in unless a test refuses it; opening a leaderboard prints a line with its
// id and keeps it.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        // Set only by a test's own call.
        public bool RefuseSignIn;
        public string ShownLeaderboard { get; private set; }

        public void Authenticate(Action<bool> callback) => callback(!RefuseSignIn);

        public void ShowLeaderboardUI(string leaderboardId)
        {
            ShownLeaderboard = leaderboardId;
            UnityEngine.Debug.Log("leaderboard shown: " + leaderboardId);
        }
    }
}
