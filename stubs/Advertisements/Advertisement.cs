// Stand-in for the Unity Ads SDK: no network; Initialize makes the SDK ready at once and every
// shown ad plays to the end (logged) and reports ShowResult.Finished.
using System;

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
        public static bool isSupported
        {
            // Fixed at true here, while Unity Ads reports false on platforms it does not support.
            get { return true; }
        }

        public static bool isInitialized { get; private set; }

        public static bool isShowing { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Unity Ads: initialized game " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady()
        {
            return isInitialized && !isShowing;
        }

        /// <summary>Every placement is ready once initialized.</summary>
        public static bool IsReady(string placementId)
        {
            return IsReady();
        }

        public static void Show(string zoneId)
        {
            Show(zoneId, null);
        }

        /// <summary>
        /// Unlike Unity Ads, which reports the result after the ad closes, this stub calls
        /// resultCallback before Show returns.
        /// </summary>
        public static void Show(string zoneId, ShowOptions options)
        {
            ShowResult result;
            if (!IsReady())
            {
                Debug.Log("Unity Ads: not ready, " + zoneId + " not shown");
                result = ShowResult.Failed;
            }
            else
            {
                isShowing = true;
                Debug.Log("Unity Ads: showing " + zoneId);
                isShowing = false;
                Debug.Log("Unity Ads: " + zoneId + " finished");
                result = ShowResult.Finished;
            }
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }

        internal static void Reset()
        {
            isInitialized = false;
            isShowing = false;
        }
    }
}
