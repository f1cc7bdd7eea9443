// Stand-in for Google Play Games, a sign-in service that is not rebuilt here: sign-in succeeds, and
// the events' totals are kept by id.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        public readonly EventsClient Events = new EventsClient();
        private bool signedIn;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(signedIn);
        }

        public bool IsAuthenticated()
        {
            return signedIn;
        }
    }

    public class EventsClient
    {
        public readonly Dictionary<string, ulong> totals = new Dictionary<string, ulong>();

        public void IncrementEvent(string eventId, uint stepsToIncrement)
        {
            totals.TryGetValue(eventId, out ulong total);
            totals[eventId] = total + stepsToIncrement;
        }
    }
}
