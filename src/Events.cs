/*
 * Holds the game's event identifiers and forwards counts for them to the Google Play Games events
 * service. Increment always logs the request but calls IncrementEvent only when
 * MainUI.isAuthenticated is set, so counts made while that flag is false are not sent by this
 * method.
 */
using GooglePlayGames;
using UnityEngine;

public static class Events
{
    /// <summary>
    /// Each of these strings is meant to be passed as the eventId argument of Increment. They are
    /// public and not readonly, so other code can reassign them.
    /// </summary>
    public static string clearedLevels = "YOUR_EVENT_ID_CLEARED_LEVELS";
    public static string killedBandits = "YOUR_EVENT_ID_KILLED_BANDITS";
    public static string killedBanditsRevolver = "YOUR_EVENT_ID_KILLED_BANDITS_REVOLVER";
    public static string killedBanditsShotgun = "YOUR_EVENT_ID_KILLED_BANDITS_SHOTGUN";
    public static string killedBanditsMeelee = "YOUR_EVENT_ID_KILLED_BANDITS_MEELEE";
    public static string dugNuggets = "YOUR_EVENT_ID_DUG_NUGGETS";
    public static string explodedBarrels = "YOUR_EVENT_ID_EXPLODED_BARRELS";
    public static string destroyedBoxes = "YOUR_EVENT_ID_DESTROYED_BOXES";
    public static string wonDuels = "YOUR_EVENT_ID_WON_DUELS";
    public static string wantedPosters = "YOUR_EVENT_ID_WANTED_POSTERS";
    public static string destroyedCactus = "YOUR_EVENT_ID_DESTROYED_CACTUS";
    public static string killedChicken = "YOUR_EVENT_ID_KILLED_CHICKEN";
    public static string killedChickenMeelee = "YOUR_EVENT_ID_KILLED_CHICKEN_MEELEE";
    public static string killedRats = "YOUR_EVENT_ID_KILLED_RATS";
    public static string currencySource = "YOUR_EVENT_ID_CURRENCY_SOURCE";
    public static string currencySink = "YOUR_EVENT_ID_CURRENCY_SINK";

    /// <summary>
    /// amount is unsigned, so a negative count cannot be passed. The value is forwarded unchanged.
    /// </summary>
    public static void Increment(string eventId, uint amount)
    {
        Debug.Log("<color=teal>Incrementing event: " + eventId + " with this amount " + amount + "</color>");

        if (MainUI.isAuthenticated)
        {
            PlayGamesPlatform.Instance.Events.IncrementEvent(eventId, amount);
        }
    }
}
