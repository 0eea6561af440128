using UnityEngine;

/// <summary>
/// Every ad request of the game. Once ads are removed nothing is requested or shown. MoPub calls
/// go to the scene's MopubAdController, the others to the ad networks.
/// </summary>
public static class AdManager
{
	public static bool AdsRemoved
	{
		get { return PreferenceManager.getIsAdsRemoved(); }
		set
		{
			if (value)
			{
				PreferenceManager.SaveIsAdsRemoved();
			}
		}
	}

	// Set once the launch ad has shown in this run.
	public static bool Islaunched;

	static void request(string network, string call)
	{
		if (!AdsRemoved)
		{
			AdNetworks.Request(network, call);
		}
	}

	static MopubAdController mopub()
	{
		GameObject controller = GameObject.Find("MopubAdController");
		return controller == null ? null : controller.GetComponent<MopubAdController>();
	}

	public static void RequestAdmobBanner() { request("AdMob", "RequestBanner"); }
	public static void ShowAdmobBanner() { request("AdMob", "ShowBanner"); }
	public static void showAdmob() { request("AdMob", "ShowBanner"); }
	public static void RequestAdMobInterstitial() { request("AdMob", "RequestInterstitial"); }
	public static void ShowAdmonInterstitial() { request("AdMob", "ShowInterstitial"); }
	public static void ShowPHContent(string placement) { request("PlayHaven", placement); }
	public static void showChartBoost() { request("Chartboost", "ShowInterstitial"); }
	public static void initTapJoy() { request("TapJoy", "Init"); }

	// Hiding is not an ad, so it goes through even once ads are removed.
	public static void hideAdmob()
	{
		AdNetworks.Request("AdMob", "HideBanner");
	}

	public static void LoadMopubInterstitial()
	{
		if (!AdsRemoved && mopub() != null)
		{
			mopub().RequestInterstitialAd();
		}
	}

	public static void ShowMopubInterstitial()
	{
		if (!AdsRemoved && mopub() != null)
		{
			mopub().ShowInterstitialAd();
		}
	}
}
