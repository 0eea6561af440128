/*
 * Connects the game's store to Google Play billing through Prime31's GoogleIAB plugin, and turns
 * completed purchases into in-game cash, gold, ad removal and analytics events. On Start it logs a
 * store visit, starts background music if needed, keeps itself alive across scene loads and
 * initializes billing once. While enabled it listens to GoogleIABManager callbacks: billing
 * support triggers an inventory query, and a successful purchase is matched by product ID, then
 * credited through PreferenceManager and announced through the static events. UI code starts
 * purchases with purchasItem, purchaseBullets or Purchase_AdRemoval, and the results come back
 * through those callbacks.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;


public class InAppHandler : MonoBehaviour
{
	/// <summary>
	/// Static, so the once-only guard in initialize holds across every instance and scene.
	/// </summary>
	static bool	initialized = false;
	
	/// <summary>
	/// Raised from purchaseSucceededEvent with the same coin amount just passed to
	/// PreferenceManager.addGameCoins.
	/// </summary>
	public static event Action<int> CashPurchased;
	public static event Action<int> GoldPurchased;
	public static event Action ContinuePurchased;
	public static event Action AirstrikePurchased;
    /// <summary>
    /// Raised with true only by the ad-removal branch of purchaseSucceededEvent.
    /// </summary>
    public static event Action<bool> AdStatusRecieved;
    /// <summary>
    /// Set to true only after an ad-removal purchase succeeds, and nothing here sets it back to
    /// false.
    /// </summary>
    public static bool areAdsDisabled ;
	HUDScript mHud;
	
	// Use this for initialization
	void Start ()
	{

        // Tags the store visit with the current level; for example, level 3 gives "Level3:Store".
        EventLogManager.logGAEvents("Level" + Constant.CURRENT_LEVEL + ":Store");
        // Music starts only when a BGMusic object exists and its audio is not already playing, so
        // entering the store never restarts a running track.
        if(GameObject.Find("BGMusic") != null && !GameObject.Find("BGMusic").GetComponent<BGAudio>().audio.isPlaying)
    		GameObject.Find("BGMusic").GetComponent<BGAudio>().PlayGameMusic();

		// Keeps this handler across scene loads so billing callbacks that arrive after a scene
		// change still reach it.
		DontDestroyOnLoad (this);

		initialize();
	}



	/// <summary>
	/// Static, so it can run without an instance; calls after the first only log a message.
	/// </summary>
	public static void initialize (){
		if (!initialized) {
			
			string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			// The result arrives through billingSupportedEvent or billingNotSupportedEvent, which
			// are subscribed in OnEnable.
			GoogleIAB.init( key );
			
			initialized = true;
		}
		else {
			Debug.Log("InApp Already initialized.");
		}
	}
	#region event listeners
	
	/// <summary>
	/// Each subscription here is removed in OnDisable with the same handler, so the two lists must
	/// be changed together or a disabled handler keeps receiving callbacks.
	/// </summary>
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

    void AdStatus(bool status)
    {
        print("Ad Status = "+status);
    }

	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		
	}
	/// <summary>
	/// Runs once billing is confirmed, asking the store about these SKUs; the reply only reaches
	/// queryInventorySucceededEvent, which logs it.
	/// </summary>
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		string[] skus = { 
			"fs.noads",
			"fs.noads",
			"fs0007",
			"fs0008",
			"fs0009",
			"fs0010",
			"fs0011",
			"fs0012",
			"fs0001",
			"fs0002",
			"fs0003",
			"fs0004",
			"fs0005",
		};
		GoogleIAB.queryInventory( skus );
	}

	/// <summary>
	/// Queries only the ad-removal SKU; the reply goes to queryInventorySucceededEvent, which logs
	/// it and credits nothing.
	/// </summary>
	public void restorePurchase(){
		string[] skus = { 
			"fs.noads",
		};
		GoogleIAB.queryInventory( skus );
	}

	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Utils.logObject( purchases );
		Utils.logObject( skus );
	}
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature)
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	/// <summary>
	/// Each product ID is tested by its own if, so exactly one branch matches a given ID. Each
	/// consumable branch follows the same order: consume the product so it can be bought again,
	/// credit the currency, raise the event, then log the price in cents.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId.Equals("fs0001"))
		{
			GoogleIAB.consumeProduct("fs0001");
			PreferenceManager.addGameCoins(2500);
			CashPurchased(2500);
			// The price is scaled to cents and truncated by the int cast; a price of 1.5 would log
			// 150.
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForCash[0]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Cash"+2500+":Success");
		}
		if (purchase.productId.Equals("fs0002"))
		{
			GoogleIAB.consumeProduct("fs0002");
			PreferenceManager.addGameCoins(7500);
			CashPurchased(7500);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForCash[1]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Cash"+7500+":Success");
		}

		if (purchase.productId.Equals("fs0003"))
		{
			GoogleIAB.consumeProduct("fs0003");
			PreferenceManager.addGameCoins(17500);
			CashPurchased(17500);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForCash[2]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Cash"+17500+":Success");
		}
		if (purchase.productId.Equals("fs0004"))
		{
			GoogleIAB.consumeProduct("fs0004");
			PreferenceManager.addGameCoins(37500);
			CashPurchased(37500);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForCash[3]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Cash"+37500+":Success");
		}	

		if (purchase.productId.Equals("fs0005"))
		{
			GoogleIAB.consumeProduct("fs0005");
			PreferenceManager.addGameCoins(75000);
			CashPurchased(75000);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForCash[4]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Cash"+75000+":Success");
		}
		if (purchase.productId.Equals("fs0006"))
		{
			GoogleIAB.consumeProduct("fs0006");
			PreferenceManager.addGameCoins(160000);
			CashPurchased(160000);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForCash[5]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Cash"+160000+":Success");
		}	
		
		
		// Gold branches read InAppPriceForGold at the same position as their place in the gold
		// series, fs0007 at index 0.
		if (purchase.productId.Equals("fs0007"))
		{
			GoogleIAB.consumeProduct("fs0007");
			PreferenceManager.addGameGold(60);
			GoldPurchased(60);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForGold[0]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Gold"+60+":Success");
		}
		if (purchase.productId.Equals("fs0008"))
		{
			GoogleIAB.consumeProduct("fs0008");
			PreferenceManager.addGameGold(160);
			GoldPurchased(160);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForGold[1]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Gold"+160+":Success");
		}

		if (purchase.productId.Equals("fs0009"))
		{
			GoogleIAB.consumeProduct("fs0009");
			PreferenceManager.addGameGold(425);
			GoldPurchased(425);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForGold[2]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Gold"+425+":Success");
		}
		if (purchase.productId.Equals("fs0010"))
		{
			GoogleIAB.consumeProduct("fs0010");
			PreferenceManager.addGameGold(750);
			GoldPurchased(750);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForGold[3]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Gold"+750+":Success");
		}
		if (purchase.productId.Equals("fs0011"))
		{
			GoogleIAB.consumeProduct("fs0011");
			PreferenceManager.addGameGold(1600);
			GoldPurchased(1600);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForGold[4]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Gold"+1600+":Success");
		}
		if (purchase.productId.Equals("fs0012"))
		{
			GoogleIAB.consumeProduct("fs0012");
			PreferenceManager.addGameGold(4250);
			GoldPurchased(4250);
			EventLogManager.logGABusinessEvents("Store:IAP:Success",(int)(Constants.InAppPriceForGold[5]*100));
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"Gold"+4250+":Success");
		}

		// Ad removal is never consumed, so it stays owned on the account. This branch hides the
		// AdMob banner, sets both ad flags and logs a fixed value of 99.
		if (purchase.productId.Equals("fs.noads"))
		{   
			AdManager.AdsRemoved = true;
            AdManager.hideAdmob();
            AdStatusRecieved(true);
			areAdsDisabled = true ;
			EventLogManager.logGABusinessEvents("Store:IAP:Success",99);
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+"RemoveAds:Success");
		}

		if (purchase.productId.Equals("fs.noads")) {
			// Requires an object named "HUD" with a HUDScript in the loaded scene when the
			// ad-removal purchase completes.
			GameObject.Find("HUD").GetComponent<HUDScript>().updateBulletStatus();
		}
	}

	/// <summary>
	/// Every failure is logged. Only when the message contains the case-sensitive text "Item
	/// Already Owned" is the ad-removal SKU queried again.
	/// </summary>
	void purchaseFailedEvent(string error, int errroCode)
	{
		EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":IAP:Fail");
		Debug.Log("purchaseFailedEvent: " + error);
		if(error.Contains("Item Already Owned")){
			Debug.Log("Item Already Owned, now querying");
			GoogleIAB.queryInventory(new string[] { "fs.noads" });
		}
	}
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		
	}

	#endregion
	
	/// <summary>
	/// Starts the ad-removal purchase; the result comes back through purchaseSucceededEvent or
	/// purchaseFailedEvent.
	/// </summary>
	public void Purchase_AdRemoval()
	{
		purchasItem("fs.noads");
	}

	/// <summary>
	/// Logs the purchase attempt for the current level, then hands the ID to Google Play;
	/// purchaseBullets does the same from a static context.
	/// </summary>
	public void purchasItem(string itemID){
		EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":IAP");
		GoogleIAB.purchaseProduct( itemID ); 
	}
	public static void purchaseBullets(string itemID){
		EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":IAP");
		GoogleIAB.purchaseProduct( itemID ); 
	}


	
	//call this method on click
	
	public void consumeProduct(string itemID)
	{
		GoogleIAB.consumeProduct(itemID);
	}
	
	/// <summary>
	/// Consumes Google's reserved test product, so a test purchase can be repeated.
	/// </summary>
	public void cosumeAdTest()
	{
		GoogleIAB.consumeProduct("android.test.purchased");
	}
}
