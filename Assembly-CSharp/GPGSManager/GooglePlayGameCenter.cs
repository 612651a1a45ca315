using GooglePlayGames;
using UnityEngine;

namespace GPGSManager
{
    /// <summary>
    /// Signs the player in to the online game service and opens its leaderboard.
    /// </summary>
    public class GooglePlayGameCenter : MonoBehaviour
    {
        private bool SignedIn;

        public void Start()
        {
            PlayGamesPlatform.Instance.Authenticate((bool success) => SignedIn = success);
        }

        /// <summary>
        /// Without sign-in, the login popup is moved into view (y 1.67) instead.
        /// </summary>
        public void ShowLeaderboard()
        {
            if (SignedIn)
            {
                PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_star_rocket_7);
            }
            else
            {
                GameObject LoginPopUp = GameObject.Find("GameCenterLoginPopUp");
                LoginPopUp.transform.position = new Vector3(LoginPopUp.transform.position.x, 1.67f, LoginPopUp.transform.position.z);
            }
        }
    }
}
