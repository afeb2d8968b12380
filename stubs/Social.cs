// Stand-in for the engine's Social API and for the sign-in service (GooglePlayGames): sign-in
// succeeds as a local player; reported scores and achievement progress are kept and printed;
// the UI calls print that they were shown (see README.md).
using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    /// <summary>Every call is handed to the active platform.</summary>
    public static class Social
    {
        /// <summary>
        /// Null until PlayGamesPlatform.Activate runs, so Social calls made before that throw; in
        /// Unity, Active starts as a built-in local platform.
        /// </summary>
        public static ISocialPlatform Active;
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        /// <summary>What was reported, kept for whoever looks: leaderboard scores and achievement progress.</summary>
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public bool authenticated { get; private set; }
        public ILocalUser localUser { get { return this; } }

        /// <summary>
        /// The configuration is ignored, and a call replaces any earlier instance along with its
        /// recorded scores and achievements.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            // Always succeeds at once, with no sign-in screen; the real service may fail or be
            // cancelled and answers later.
            authenticated = true;
            Debug.Log("[sign-in] signed in as the local player");
            callback(true);
        }

        public void SignOut()
        {
            authenticated = false;
            Debug.Log("[sign-in] signed out");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
            {
                scores[board] = score;
                Debug.Log("[sign-in] score " + score + " reported to " + board);
            }
            callback?.Invoke(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated)
            {
                achievements[achievementID] = progress;
                Debug.Log("[sign-in] achievement " + achievementID + " at " + progress + "%");
            }
            callback?.Invoke(authenticated);
        }

        public void ShowAchievementsUI() { Debug.Log("[sign-in] achievements shown"); }
        public void ShowLeaderboardUI() { Debug.Log("[sign-in] leaderboard shown"); }
    }
}
