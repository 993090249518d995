// Stand-in for the analytics service (Firebase): there is none here, so each call prints what it
// was asked.
using System.Globalization;
using UnityEngine;

public static class AnalyticsController
{
    public static void SessionPlayed()
    {
        Debug.Log("Analytics: session played");
    }

    public static void CheckDaysInGame()
    {
        Debug.Log("Analytics: days in game checked");
    }

    public static void SendFirebaseGameTryFinished(GameTryData tryData)
    {
        Debug.Log(string.Format(CultureInfo.InvariantCulture, "Analytics: game try finished, time {0:F1} s, revive used {1}, bottles {2}, ash clouds {3}",
                                tryData.tryTimeSeconds, tryData.isReviveUsed, tryData.bottlesPickedUp, tryData.ashCloudInteracted));
    }

    public static void SendTutorialFinished()
    {
        Debug.Log("Analytics: tutorial finished");
    }
}
