// Stand-in for the Google Play Games plugin: sign-in always succeeds, reported scores are kept in
// memory per leaderboard, and showing a leaderboard writes it as log lines. The types that only
// the vendored plugin files name are empty.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        static PlayGamesPlatform instance;
        readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
        string defaultBoard;

        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public ILocalUser localUser { get; } = new LocalUser();

        /// <summary>
        /// The configuration is ignored here, and a fresh platform replaces any earlier one, which
        /// drops its stored scores and default board. The plugin instead keeps the configuration
        /// for the client it sets up.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void SetDefaultLeaderboardForUI(string leaderboardId) => defaultBoard = leaderboardId;

        /// <summary>Kept only for a signed-in player.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                if (!boards.ContainsKey(board)) boards[board] = new List<long>();
                boards[board].Add(score);
            }
            callback?.Invoke(localUser.authenticated);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            string id = leaderboardId ?? defaultBoard;
            Debug.Log("Leaderboard " + id + ":");
            if (boards.TryGetValue(id, out List<long> scores))
                foreach (long s in scores.OrderByDescending(s => s)) Debug.Log("  " + s);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }

    public enum CommonStatusCodes { }
    public class PlayerStats { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<R> { }
    public class GoogleApiClient { }
    public class Status { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
