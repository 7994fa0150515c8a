/*
 * Keeps a single leaderboard object alive across scenes and sends sign-in, score reporting and the
 * leaderboard screen through Unity's Social API. Start configures and activates the Play Games
 * platform first and then authenticates, so the later Social calls go to Play Games. The results
 * of these calls are only logged.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace ObdeVik.Leaderboard
{
    public class LeaderboardManager : MonoBehaviour
    {
        public static LeaderboardManager Instance;

        /// <summary>
        /// The first instance claims Instance, and a later duplicate destroys its own GameObject.
        /// </summary>
        void Awake()
        {
            if (Instance == null)
                Instance = this;

            else if (Instance != this)
                Destroy(gameObject);

            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            ActivatePlayServices();

            Authenticate();
        }

        public void Authenticate()
        {
            Social.localUser.Authenticate(success =>
            {
                Debug.Log(success ? "Authenticate successfully" : "Failed to authenticate");
            });
        }

        public void SubmitScore(int Score, string LeaderboardID)
        {
            Social.ReportScore(Score, LeaderboardID, success =>
            {
                Debug.Log(success ? "Reported score successfully" : "Failed to report score");
            });
        }

        public void ShowLeaderboardUI()
        {
            Social.ShowLeaderboardUI();
        }

        void ActivatePlayServices()
        {
            // The client configuration also requests the player's email address before the
            // platform is activated.
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().RequestEmail().Build();

            //Configuration for the build of the client
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.Activate();
        }
    }
}
