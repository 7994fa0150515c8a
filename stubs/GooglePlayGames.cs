// Stand-in for Google Play Games, a sign-in and leaderboard service that isn't rebuilt: it signs in
// a local player and keeps scores in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder RequestEmail() => this;

            public PlayGamesClientConfiguration Build() => new();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private static PlayGamesPlatform instance;
        private bool signedIn;
        private Dictionary<string, List<long>> scores = new();

        public ILocalUser localUser => this;

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config) => instance ??= new();

        public static void Activate() => Social.Active = instance;

        /// <summary>
        /// Sign-in always succeeds here, and scores stay in memory and are printed; the real
        /// service can fail sign-in and shows its own screen.
        /// </summary>
        public void Authenticate(Action<bool> callback) => callback(signedIn = true);

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
                scores[board] = [.. scores.GetValueOrDefault(board, []), score];
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            foreach (var board in scores)
                Console.WriteLine("Leaderboard " + board.Key + ": " + string.Join(", ", board.Value));
        }
    }
}
