// Stand-in for the Google in-app billing plugin: unpaid. Every purchase fails through purchaseFailedEvent unless a test's own call sets it paid (GoogleIAB.SetPaidForTest).
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId { get; set; }
	public string orderId { get; set; }
	public string purchaseToken { get; set; }

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId + ", orderId: " + orderId;
	}
}

public class GoogleSkuInfo
{
	public string productId { get; set; }
	public string price { get; set; }

	public override string ToString()
	{
		return "<GoogleSkuInfo> productId: " + productId + ", price: " + price;
	}
}

public static class GoogleIAB
{
	/// <summary>
	/// publicKey is ignored and billingSupportedEvent always follows on the next frame.
	/// billingNotSupportedEvent is never raised here, while the plugin can report either.
	/// </summary>
	public static void init(string publicKey) { GoogleIABManager.Init(); }
	public static void areSubscriptionsSupported() { }
	public static void queryInventory(string[] skus) { GoogleIABManager.QueryInventory(skus); }
	public static void purchaseProduct(string sku) { GoogleIABManager.Purchase(sku); }
	public static void consumeProduct(string sku) { GoogleIABManager.Consume(sku); }

	public static void consumeProducts(string[] skus)
	{
		foreach (string sku in skus)
			GoogleIABManager.Consume(sku);
	}

	/// <summary>
	/// Test-only: with paid set, a purchase succeeds and stays owned until consumed.
	/// </summary>
	public static void SetPaidForTest(bool paid) { GoogleIABManager.s_paid = paid; }
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static bool s_paid;
	static List<GooglePurchase> s_owned = new List<GooglePurchase>();
	static int s_orders;

	static GoogleIABManager()
	{
		Engine.OnReset += () => { s_paid = false; s_owned.Clear(); };
	}

	internal static void Init()
	{
		PluginQueue.Later(() => { if (billingSupportedEvent != null) billingSupportedEvent(); });
	}

	internal static void QueryInventory(string[] skus)
	{
		List<GooglePurchase> owned = new List<GooglePurchase>(s_owned);
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		// Every requested sku comes back as a product with an empty price, while the store fills
		// in real prices. owned is a copy, so purchases made before the answer arrives don't show
		// in it.
		foreach (string sku in skus)
			infos.Add(new GoogleSkuInfo { productId = sku, price = string.Empty });
		PluginQueue.Later(() => { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(owned, infos); });
	}

	internal static void Purchase(string sku)
	{
		if (!s_paid)
		{
			PluginQueue.Later(() => { if (purchaseFailedEvent != null) purchaseFailedEvent("Purchase not completed: " + sku); });
			return;
		}
		GooglePurchase purchase = new GooglePurchase { productId = sku, orderId = "stand-in." + (++s_orders), purchaseToken = "stand-in" };
		s_owned.Add(purchase);
		PluginQueue.Later(() => { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); });
	}

	internal static void Consume(string sku)
	{
		GooglePurchase purchase = s_owned.Find(p => p.productId == sku);
		if (purchase == null)
		{
			PluginQueue.Later(() => { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent("Item not owned: " + sku); });
			return;
		}
		s_owned.Remove(purchase);
		PluginQueue.Later(() => { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); });
	}
}
