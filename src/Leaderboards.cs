/*
 * Logs a score submission, then reports it via Social.ReportScore only if MainUI.isAuthenticated
 * is set; the callback logs whether posting worked.
 */
using GooglePlayGames;
using UnityEngine;

public static class Leaderboards
{
    public static string levels = "YOUR_LEADERBOARD_ID_LEVELS";
    public static string bandits = "YOUR_LEADERBOARD_ID_BANDITS";

    /// <summary>
    /// With all defaults, this submits a score of 0 under an empty leaderboard ID. The IDs above
    /// are meant for leaderboardId.
    /// </summary>
    public static void SubmitScore(string leaderboardId = "", long score = 0L, string scoreTag = null)
    {
        Debug.Log("<color=teal>Score submitted to leaderboard: " + leaderboardId + "</color>");

        if (MainUI.isAuthenticated)
        {
            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                MainUI.isAuthenticated = true;
            }

            Social.ReportScore(score, leaderboardId, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("Posting score: " + score + " to leaderboard: " + leaderboardId);
                }
                else
                {
                    Debug.Log("Failed to post score: " + score + " to leaderboard: " + leaderboardId);
                }
            });
        }
    }
}
