// Stand-in for the Chartboost SDK: no network; caching makes one ad of that kind available at a
// location, and showing logs it and uses it up.
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        private readonly string name;

        private CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        private static readonly HashSet<string> cached = new HashSet<string>();

        public static bool hasInterstitial(CBLocation location)
        {
            return Has("interstitial", location);
        }

        public static void showInterstitial(CBLocation location)
        {
            ShowAd("interstitial", location);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Cache("interstitial", location);
        }

        public static bool hasMoreApps(CBLocation location)
        {
            return Has("more apps", location);
        }

        public static void showMoreApps(CBLocation location)
        {
            ShowAd("more apps", location);
        }

        public static void cacheMoreApps(CBLocation location)
        {
            Cache("more apps", location);
        }

        internal static void Reset()
        {
            cached.Clear();
        }

        private static bool Has(string kind, CBLocation location)
        {
            return cached.Contains(kind + "@" + location);
        }

        /// <summary>
        /// The ad is available at once here, so hasInterstitial or hasMoreApps is true right after
        /// the cache call, while the Chartboost SDK downloads it in the background and reports it
        /// only once the download has finished.
        /// </summary>
        private static void Cache(string kind, CBLocation location)
        {
            cached.Add(kind + "@" + location);
            UnityEngine.Debug.Log("Chartboost: " + kind + " cached at " + location);
        }

        private static void ShowAd(string kind, CBLocation location)
        {
            if (cached.Remove(kind + "@" + location))
            {
                UnityEngine.Debug.Log("Chartboost: " + kind + " shown at " + location);
            }
            else
            {
                UnityEngine.Debug.Log("Chartboost: no " + kind + " cached at " + location + ", nothing shown");
            }
        }
    }
}
