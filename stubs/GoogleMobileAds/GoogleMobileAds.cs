// Stand-in for the Google Mobile Ads (AdMob) SDK: no network; a LoadAd always succeeds (unless
// the ad unit id is empty) on the next engine frame, and showing an ad only logs it.
using System;

namespace GoogleMobileAds
{
    // The scripts write `using GoogleMobileAds;` but use nothing from it; this empty type just
    // gives that namespace a public member.
    public static class GoogleMobileAdsNamespace
    {
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    internal static class AdLoader
    {
        // Completes a load on the next engine frame: loaded, or failed for an empty ad unit id.
        public static void Load(string kind, string adUnitId, Action onLoaded,
            Action onFailed)
        {
            UnityEngine.Host.NextFrame(() =>
            {
                if (string.IsNullOrEmpty(adUnitId))
                {
                    UnityEngine.Debug.Log("AdMob: " + kind + " failed to load (no ad unit id)");
                    onFailed();
                }
                else
                {
                    UnityEngine.Debug.Log("AdMob: " + kind + " " + adUnitId + " loaded");
                    onLoaded();
                }
            });
        }
    }

    public class BannerView
    {
        private readonly string adUnitId;
        private bool visible = true;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            UnityEngine.Debug.Log("AdMob: banner " + adUnitId + " created (" + size + ", " + position + ")");
        }

        public void LoadAd(AdRequest request)
        {
            AdLoader.Load("banner", adUnitId,
                () => OnAdLoaded?.Invoke(this, EventArgs.Empty),
                () => OnAdFailedToLoad?.Invoke(this, EventArgs.Empty));
        }

        public void Show()
        {
            visible = true;
            UnityEngine.Debug.Log("AdMob: banner " + adUnitId + " visible=" + visible);
        }

        public void Hide()
        {
            visible = false;
            UnityEngine.Debug.Log("AdMob: banner " + adUnitId + " visible=" + visible);
        }

        /// <summary>Releases the banner: hidden, and its load raises no more events.</summary>
        public void Destroy()
        {
            visible = false;
            OnAdLoaded = null;
            OnAdFailedToLoad = null;
            UnityEngine.Debug.Log("AdMob: banner " + adUnitId + " destroyed");
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            AdLoader.Load("interstitial", adUnitId,
                () =>
                {
                    loaded = true;
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                },
                () =>
                {
                    loaded = false;
                    OnAdFailedToLoad?.Invoke(this, EventArgs.Empty);
                });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                UnityEngine.Debug.Log("AdMob: interstitial " + adUnitId + " not loaded, nothing shown");
                return;
            }
            loaded = false;
            UnityEngine.Debug.Log("AdMob: interstitial " + adUnitId + " shown");
        }

        /// <summary>Releases the interstitial: its load raises no more events.</summary>
        public void Destroy()
        {
            OnAdLoaded = null;
            OnAdFailedToLoad = null;
            UnityEngine.Debug.Log("AdMob: interstitial " + adUnitId + " destroyed");
        }
    }
}
