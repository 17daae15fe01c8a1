/*
 * Signs the player into Google Play Games when the object starts and makes it the active Social
 * platform, with the high-score board as the UI default. It also offers static score reporting and
 * a leaderboard view. Sign-in and score-report outcomes are only logged.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderboardHandler : MonoBehaviour
{
    public static bool loginSuccessful;
    public static string leaderboardID = GPGSIds.leaderboard_high_score;

    private static System.Action<bool> rd;
    private static System.Action<bool> re;

    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate must run before the casts of Social.Active to PlayGamesPlatform below, or they
        // would fail.
        PlayGamesPlatform.Activate();

        ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI(leaderboardID);
        SignIn();
    }

    void SignIn()
    {
        print("SignIn..");
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Gamecenter Login Successful");
            }
            else
            {
                Debug.Log("Gamecenter Login Failed");
            }
        });
    }

    public static void AddScoreToLeaderboard(string LB_id, int level)
    {
        // The level number is sent as the score, and a failed report is logged and not retried.
        Social.ReportScore(level, LB_id, (bool success) =>
        {
            if (success)
            {
                Debug.Log("Score Updated");
            }
            else
            {
                Debug.Log("Score Update Failed");
            }
        });
    }

    public void ShowLeaderBoard()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardID);
    }
}
