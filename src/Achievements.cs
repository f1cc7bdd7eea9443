/*
 * Logs an achievement unlock or partial progress to the Unity console. When the static
 * MainUI.isAuthenticated flag is already set, it also reports the progress through
 * Social.ReportProgress, whose callback logs success or failure.
 */
using GooglePlayGames;
using UnityEngine;

public static class Achievements
{
    public static void Unlock(string achievementId, string log = null, float percentage = 100f)
    {
        // A percentage of 100 or more is logged as an unlock and anything lower as an increment.
        // Both cases then go through the same report call below.
        if (percentage >= 100f)
        {
            Debug.Log("<color=teal>Unlocked achievement: " + log + " (" + achievementId + ")</color>");
        }
        else
        {
            Debug.Log("<color=teal>Incrementing achievement: " + log + " (" + achievementId + ") with " + percentage + "</color>");
        }

        if (MainUI.isAuthenticated)
        {
            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                MainUI.isAuthenticated = true;
            }

            Social.ReportProgress(achievementId, percentage, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("Unlocked achievement: " + achievementId);
                }
                else
                {
                    Debug.Log("Failed to unlock achievement: " + achievementId);
                }
            });
        }
    }
}
