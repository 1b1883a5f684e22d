using System;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using GoogleMobileAds.Api;

/// <summary>
/// Wraps three ad networks. Unity Ads gives rewarded video, AdMob gives a banner and an
/// interstitial, and Chartboost gives an interstitial and more-apps. Most Show methods return
/// whether an ad was actually shown.
/// </summary>
public class AdsManager : MonoBehaviour {
	
	// Enable/Disable Test Mode
	public bool unityAdsTestModeEnabled = false;

	// Set default Ad IDs
	public string unityAdsIDAndroid = string.Empty;
	public string unityAdsIDIOS     = string.Empty;
	public string bannerAndroidID   = string.Empty;
	public string bannerIOSID       = string.Empty;
	public string interstitialAndroidID = string.Empty;
	public string interstitialIOSID     = string.Empty;

	// Set default Zone ID
	public string unityAdsZoneId    = "rewardedVideo";

	// Define Ad variables
	private BannerView bannerAd;
	private InterstitialAd interstitialAd;
	private bool isBannerAdLoaded = false;
	private bool isInterstitialAdLoaded = false;

	void Start () {
		InitAds();
	}
	
	void Update () {
	
	}

	void InitAds() {
		// If Unity Ads Initialization is supported by device
		// Initialize Unity Ads here
		if(Advertisement.isSupported) {
			if (string.IsNullOrEmpty(unityAdsIDAndroid)) {
				Debug.LogError ("AdManager: Unity Ads ID Android is empty");
			} else {
				Debug.Log ("AdManager: Unity Ads initialize Android");
				Advertisement.Initialize (unityAdsIDAndroid, unityAdsTestModeEnabled);
			}
		}

		// set default values
		isBannerAdLoaded = false;
		isInterstitialAdLoaded = false;

		// Initialize Banner Ad
		bannerAd = RequestBanner();

		// Initialize Interstitial Ad
		interstitialAd = RequestInterstitial();

		if(interstitialAd != null) {
			// Set event handlers for interstitial ad
			interstitialAd.OnAdLoaded += AdmobInterstitialAdLoaded;
			interstitialAd.OnAdFailedToLoad += AdmobInterstitialAdFailedToLoad;
		}
	}

	BannerView RequestBanner() {
		// Both IDs must be set or no banner is created. The request uses the one for the build's platform.
		if (string.IsNullOrEmpty (bannerAndroidID) || string.IsNullOrEmpty (bannerIOSID)) {
			Debug.LogError ("AdManager: Banner Ads IDs are empty");
			return null;
		} else {
			Debug.Log ("AdManager: Banner Ads initialize");

			string bannerID = string.Empty;

#if UNITY_IOS
            bannerID = bannerIOSID;
#else
            bannerID = bannerAndroidID;
#endif

            BannerView myBanner =  new BannerView(bannerID,AdSize.Banner,AdPosition.Bottom);
			// Set event handlers for banner ad, on every banner requested
			myBanner.OnAdLoaded += AdmobBannerAdLoaded;
			myBanner.OnAdFailedToLoad += AdmobBannerAdFailedToLoad;
			AdRequest request = new AdRequest.Builder().Build();
			myBanner.LoadAd(request);
			// The banner loads hidden. ShowAdmobBanner reveals it only once isBannerAdLoaded is
			// true.
			myBanner.Hide();

			return myBanner;
		}
	}

	InterstitialAd RequestInterstitial() {
		if (string.IsNullOrEmpty (interstitialAndroidID) || string.IsNullOrEmpty (interstitialIOSID)) {
			Debug.LogError ("AdManager: Interstitial Ads IDs are empty");
			return null;
		} else {
			Debug.Log ("AdManager: Interstitial Ads initialize");

			string interstitialID = string.Empty;

#if UNITY_IOS
            interstitialID = interstitialIOSID;
#else
            interstitialID = interstitialAndroidID;
#endif

			InterstitialAd myInterstitial = new InterstitialAd(interstitialID);
			AdRequest request = new AdRequest.Builder().Build();
			myInterstitial.LoadAd(request);
			return myInterstitial;
		}
	}

	#region Admob Banner Ad Events
	void AdmobBannerAdLoaded(object sender, EventArgs args) {
		Debug.Log("AdManager: Admob banner ad loaded");
		isBannerAdLoaded = true;
	}
	#endregion

	#region Admog Interstitial Ad Events
	void AdmobInterstitialAdLoaded(object sender, EventArgs args) {
		Debug.Log("AdManager: Admob interstitial ad loaded");
		isInterstitialAdLoaded = true;
	}

	#endregion

	#region Admob Banner Ad Events
	void AdmobBannerAdFailedToLoad(object sender, EventArgs args) {
		Debug.Log("AdManager: Admob banner ad failed to load");
		isBannerAdLoaded = false;
	}
	#endregion

	#region Admog Interstitial Ad Events
	void AdmobInterstitialAdFailedToLoad(object sender, EventArgs args) {
		Debug.Log("AdManager: Admob interstitial ad failed to load");
		isInterstitialAdLoaded = false;
	}

	#endregion

	// -------------------- Unity Ads Start ---------------------------------
	// This method is used anywhere to load rewarded video ad from unity ads
	// It takes "call point" as parameter, 
	// "call point" denotes from where the method was called
	public bool ShowUnityAds(string CallPoint)
	{
		// Remember the call point and check if Unity ads are initialized
		PlayerPrefs.SetString ("UnityAds", CallPoint);
		// The call point is stored first because the result callback gets no argument and reads it
		// back to pick the reward. It is stored even when no ad ends up showing.
		if (Advertisement.isInitialized) {
			// Check if Unity Ad isn't showing another ad already and if it's ready to 
			// show another ad
			if (Advertisement.IsReady (unityAdsZoneId) && !Advertisement.isShowing) {
				Debug.Log ("AdManager: Unity Ads ready and showing");

				ShowOptions options = new ShowOptions();
					options.resultCallback = HandleUnityAdsShowResult;
                Advertisement.Show(unityAdsZoneId, options);
				return true;
			} else {
				if (Advertisement.isShowing) {
					Debug.Log ("AdManager: Unity Ads already showing");
				} else {
					Debug.Log ("AdManager: Unity Ads not ready");
				}
				return false;
			}
		} else {
			Debug.Log ("AdManager: Unity Ads not initialized. Retrying");
			// If not initialized, initialization is retried and false is returned, so the caller
			// has to try again later.
			Advertisement.Initialize(unityAdsIDAndroid, unityAdsTestModeEnabled);
		}
		return false;
	}

	// This method returns the areReady status of unity ad
	public bool IsUnityAdsReady()
	{
		if (Advertisement.isInitialized) {
			return Advertisement.IsReady ();
		} else {
			return false;
		}
	}

	// Handle Unity Ads result i.e. whether unity ad finished/skipped or failed
	private void HandleUnityAdsShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("AdManager: Unity Video completed. User rewarded credits.");
			// "Revive" is also the default, so a missing call point counts as a revive. This needs
			// an object tagged gamemanager that has a MainMenu.
			if (PlayerPrefs.GetString ("UnityAds", "Revive") == "Revive") {
				GameObject.FindGameObjectWithTag ("gamemanager").gameObject.GetComponent<MainMenu> ().ReviveSuccessful ();
			} else {
				// Every other call point adds FreeCoins (default 10) to existingCoins, for example
				// 50 + 10 = 60.
				int prevCoins = PlayerPrefs.GetInt (SharedPreferences.existingCoins, 0);
				prevCoins = prevCoins + PlayerPrefs.GetInt (SharedPreferences.FreeCoins, 10);
				PlayerPrefs.SetInt (SharedPreferences.existingCoins, prevCoins);
			}
			break;
		// Skipped and failed views grant nothing.
		case ShowResult.Skipped:
			Debug.LogWarning ("AdManager: Unity Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("AdManager: Unity Video failed to show.");
			break;
		}
	}

	// -------------------- Unity Ads End ---------------------------------

	// -------------------- Admob Ads Start ---------------------------------
	public bool ShowAdmobBanner() {
		// Returns true only when the banner is shown. Otherwise a new banner is requested and the
		// caller must retry once it has loaded.
		if (bannerAd != null) {
			if (isBannerAdLoaded) {
				bannerAd.Show ();
				return true;
			} else {
				Debug.Log ("AdManager: Admob banner ad not loaded");
				isBannerAdLoaded = false;
				bannerAd.Destroy ();
				bannerAd = RequestBanner();
			}
		} else {
			Debug.Log ("AdManager: Admob banner not initialized");
			bannerAd = RequestBanner();
		}
		return false;
	}

	public bool HideAdmobBannaer() {
		if (bannerAd != null) {
			bannerAd.Hide ();
		}
		return true;
	}

	public bool DestroyAdmobBanner() {
		if (bannerAd != null) {
			bannerAd.Destroy ();
			isBannerAdLoaded = false;
			bannerAd = null;
		}
		return true;
	}

	/// <summary>
	/// When the interstitial is not loaded, a fresh one is requested and false is returned. The new
	/// ad still needs time to load.
	/// </summary>
	public bool ShowAdmobInterstitial() {
		if (interstitialAd != null) {
			if (interstitialAd.IsLoaded ()) {
				interstitialAd.Show ();
				return true;
			} else {
				Debug.Log ("AdManager: Admob interstitial ad not loaded");
				interstitialAd.Destroy ();
				interstitialAd = RequestInterstitial();
			}
		} else {
			Debug.Log ("AdManager: Admob interstitial not initialized");
			interstitialAd = RequestInterstitial();
		}
		return false;
	}
	// -------------------- Admob Ads END ---------------------------------

	// -------------------- Chartboost Ads Start ---------------------------------
	// Method to display chartboost interstitial ads
	public bool ShowChartboostInterstitial()
	{
        // Shows a cached ad if one is ready. Otherwise caching starts for a later call and false
        // is returned.
        if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			return true;
        } else {
			Debug.Log ("AdManager: Chartboost Ad Not Available");
			Chartboost.cacheInterstitial (CBLocation.Default);
			return false;
		}
	}

	// -------------------- Chartboost Ads End ---------------------------------

	// This method shows an interstitial from the default network
	// and falls back to the other network if it isn't available
	// Network:
	// 	0 => AdMOb, 1 => Chartboost 
    public bool ShowAds()
	{
            // The stored network defaults to 1, so Chartboost is tried first when nothing is set,
            // and values other than 0 or 1 show nothing. The return is true whether or not an ad
            // appeared.
            if (PlayerPrefs.GetInt(CoreData.defaultAdNetwork, 1) == 0)
            {

                if (ShowAdmobInterstitial())
                {
                }
                else
                {
                    Debug.Log("AdMob not available, Trying Chartboost.");
                    ShowChartboostInterstitial();
                }
            }
            else if (PlayerPrefs.GetInt(CoreData.defaultAdNetwork, 1) == 1)
            {
                if (ShowChartboostInterstitial())
                {
                    
                }
                else
                {
                    Debug.Log("Chartboost not available, Trying AdMob.");
                    ShowAdmobInterstitial();
                }
            }
           
		return true;
	}

	// This method shows a more games ad from the default network
	// and falls back to the other network if it isn't available
	// Network:
	// 	0 => AdMOb, 1 => Chartboost
	public bool ShowMoreGames()
	{
            // With network 0, an AdMob interstitial is tried first, and Chartboost more-apps is
            // the fallback.
            if (PlayerPrefs.GetInt(CoreData.defaultAdNetwork, 1) == 0)
            {
                if (ShowAdmobInterstitial())
                {
                    return true;
                }
                else
                {
                    if (Chartboost.hasMoreApps(CBLocation.Default))
                    {
                        Chartboost.showMoreApps(CBLocation.Default);
                        return true;
                    }
                    else
                    {
                        Chartboost.cacheMoreApps(CBLocation.Default);
                        return false;
                    }
                }
            }
            else
            {
                if (Chartboost.hasMoreApps(CBLocation.Default))
                {
                    Chartboost.showMoreApps(CBLocation.Default);
                    return true;
                }
                else
                {
                    Debug.Log("Chartboost MoreApps not available. Attempting Admob now.");
                    Chartboost.cacheMoreApps(CBLocation.Default);
                    ShowAdmobInterstitial();
                    return false;
                }
            }
	}
}
