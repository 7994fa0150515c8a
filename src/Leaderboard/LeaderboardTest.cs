using UnityEngine;

namespace ObdeVik.Leaderboard
{
    public class LeaderboardTest : MonoBehaviour
    {
        /// <summary>
        /// Does nothing yet, so calling it submits no score.
        /// </summary>
        public void TestSubmitScore()
        {
        }
    }
}
