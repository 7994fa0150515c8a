/*
 * Submits the score and leaderboard id set in the Inspector through the shared LeaderboardManager,
 * for example from a UI button.
 */
using UnityEngine;

namespace ObdeVik.Leaderboard
{
    public class LeaderboardTest : MonoBehaviour
    {
        [Tooltip("Score to submit")]
        public int Score;

        [Tooltip("Leaderboard Id to submit the score to")]
        public string LeaderboardID;

        public void TestSubmitScore()
        {
            LeaderboardManager.Instance.SubmitScore(Score, LeaderboardID);
        }
    }
}
