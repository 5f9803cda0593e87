// Stand-ins of the engine's services: ads, analytics, URL opening and the social platform. None
// reaches a server. Ads are ready and report Finished unless a test sets otherwise; analytics and
// URLs are logged; no player is signed in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("[OpenURL] " + url);
        }
    }

    public static class Social
    {
        /// <summary>
        /// No player is signed in, so the score is refused.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("[Social] ReportScore " + score + " to " + board + ": no signed-in player");
            callback(false);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("[Social] ShowLeaderboardUI");
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string eventName, IDictionary<string, object> eventData)
        {
            Debug.Log("[Analytics] " + eventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// Set only by a test's own call.
        /// </summary>
        public static bool testReady = true;
        public static ShowResult testResult = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return testReady;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("[Ads] " + placementId + ": " + testResult);
            options.resultCallback(testResult);
        }
    }
}
