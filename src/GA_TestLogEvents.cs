/*
 * Sends GameAnalytics progression events through a shared Instance that is created on first read
 * and reused after that. GameAnalyticeEventStart reports a Start status for the given event
 * string, and GameAnalyticeEventEnd reports a Complete status.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class GA_TestLogEvents : MonoBehaviour
{
    private static GA_TestLogEvents instance;

    private GA_TestLogEvents()
    {
    }

    public static GA_TestLogEvents Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GA_TestLogEvents();
            }
            return instance;
        }
    }

    public void GameAnalyticeEventStart(string eventString)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, eventString);
    }

    public void GameAnalyticeEventEnd(string eventString)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, eventString);
    }
}
