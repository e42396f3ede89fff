// Stand-in for the GameAnalytics SDK: no analytics server is reached; each progression event is
// kept in Events and logged.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static readonly List<(GAProgressionStatus Status, string Progression)> Events = new List<(GAProgressionStatus, string)>();

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Events.Add((progressionStatus, progression01));
            Debug.Log("GameAnalytics progression " + progressionStatus + ": " + progression01);
        }
    }
}
