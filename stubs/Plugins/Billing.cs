// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils). There is no store here: billing reports itself supported, the
// inventory holds nothing and every purchase fails as unpaid, unless a test's own call sets
// answersPaid; nothing else sets it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			System.Collections.IEnumerable list = obj as System.Collections.IEnumerable;
			if (list == null) { Debug.Log(obj); return; }
			List<string> items = new List<string>();
			foreach (object o in list) items.Add(o.ToString());
			Debug.Log("[" + string.Join(", ", items) + "]");
		}
	}
}

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "<GooglePurchase> productId: " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public override string ToString() { return "<GoogleSkuInfo> productId: " + productId; }
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void Inventory(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
	internal static void Purchased(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void PurchaseFailed(string e, int code) { if (purchaseFailedEvent != null) purchaseFailedEvent(e, code); }
	internal static void Consumed(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	internal static void ConsumeFailed(string e) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(e); }
}

public static class GoogleIAB
{
	/// <summary>Set only by a test's own call: the store then answers that purchases were paid.</summary>
	public static bool answersPaid;
	static readonly List<string> owned = new List<string>();

	/// <summary>
	/// Raises billingSupportedEvent at once, inside this call, and ignores the key. The real
	/// plug-in answers on a later frame, so here a handler added after init in the same frame never
	/// hears it.
	/// </summary>
	public static void init(string publicKey) { GoogleIABManager.BillingSupported(); }

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in skus)
			if (owned.Contains(sku)) purchases.Add(new GooglePurchase { productId = sku });
		// The sku-info list is always empty here, whereas the real store returns details for the
		// skus asked for.
		GoogleIABManager.Inventory(purchases, new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku)
	{
		if (!answersPaid) { GoogleIABManager.PurchaseFailed("User canceled: the purchase was not paid", 1); return; }
		owned.Add(sku);
		GoogleIABManager.Purchased(new GooglePurchase { productId = sku });
	}

	public static void consumeProduct(string sku)
	{
		if (owned.Remove(sku)) GoogleIABManager.Consumed(new GooglePurchase { productId = sku });
		else GoogleIABManager.ConsumeFailed("Item not owned: " + sku);
	}
}
