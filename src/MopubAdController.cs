/*
 * Keeps one ad object alive across scene loads and, unless ads were removed, requests an
 * interstitial and creates a banner on Start. Every ad method here only prints a log line.
 */
using UnityEngine;

public class MopubAdController : MonoBehaviour {

	public const string _adUnitIdInterstitial = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public const string _adUnitIdBanner = "YOUR_BANNER_AD_UNIT_ID";
    void Start()
    {
        // This keeps the object alive when scenes change, so it outlives the scene it was placed
        // in.
        DontDestroyOnLoad(gameObject);
        // AdsRemoved is read only here at Start, so changing it later does not undo these
        // requests.
        if (!AdManager.AdsRemoved)
        {
            RequestInterstitialAd();
            CreateBanner();
        }
    }
    
    public void RequestInterstitialAd()
    {
        print("-------- Request Interstitial -------------");

    }
    
    /// <summary>
	/// Shows the interstitial ad.
	/// </summary>
	public void ShowInterstitialAd()
    {
        print("-------- Show Interstitial -------------");
    }
    
    /// <summary>
	/// Creates the banner.
	/// </summary>
	public void CreateBanner() 
    {
        print("-------- Create Banner -------------");
    }

    /// <summary>
	/// Shows the banner.
	/// </summary>
	public void ShowBanner(bool showStatus)
    {
        print("-------- Show Banner ---------------");
    }

    /// <summary>
	/// Destroys the banner.
	/// </summary>
	public void DestroyBanner()
    {
        print("-------- Destroy Banner ---------------");
    }
}
