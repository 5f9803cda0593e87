/*
 * Sends a Unity Analytics custom event called share, whose single parameter is either its source
 * or the stage number.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Share events sent to analytics.
/// </summary>
public static class GameAnalytics
{
    public static void Share(string from)
    {
        Analytics.CustomEvent("share", new Dictionary<string, object> { { "from", from } });
    }

    public static void Share(int levelNumber)
    {
        Analytics.CustomEvent("share", new Dictionary<string, object> { { "level", levelNumber } });
    }
}
