// Stand-in for the Prime31 Google in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo). There is no store here: init answers billingNotSupportedEvent and a purchase answers
// purchaseFailedEvent, so nothing is paid. Only a test's own call (testStorePays) makes init answer
// billingSupportedEvent and a purchase purchaseSucceededEvent. Every call is recorded and printed.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public GooglePurchase(string productId) { this.productId = productId; }
	public string productId { get; private set; }
	public override string ToString() { return "<GooglePurchase> productId: " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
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

	internal static void Clear()
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null; queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
		purchaseCompleteAwaitingVerificationEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
		consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}
	internal static void Supported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void NotSupported(string error) { if (billingNotSupportedEvent != null) billingNotSupportedEvent(error); }
	internal static void Purchased(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
	internal static void Consumed(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	internal static void Inventory() { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }
}

public static class GoogleIAB
{
	/// <summary>What the game asked, in order.</summary>
	public static readonly List<string> calls = new List<string>();
	static void Record(string call) { calls.Add(call); System.Console.WriteLine("[Google billing] " + call); }
	/// <summary>For a test's own call only: billing is supported and purchases answer as paid.</summary>
	public static bool testStorePays;

	/// <summary>A fresh device: no listeners, no calls, no paying store.</summary>
	public static void Reset()
	{
		calls.Clear();
		testStorePays = false;
		GoogleIABManager.Clear();
	}

	public static void init(string publicKey)
	{
		Record("init");
		if (testStorePays) GoogleIABManager.Supported();
		else GoogleIABManager.NotSupported("Billing is not supported on this device");
	}
	public static void queryInventory(string[] skus)
	{
		Record("queryInventory " + string.Join(",", skus));
		GoogleIABManager.Inventory();
	}
	public static void purchaseProduct(string sku)
	{
		Record("purchaseProduct " + sku);
		if (testStorePays) GoogleIABManager.Purchased(new GooglePurchase(sku));
		else GoogleIABManager.PurchaseFailed("Billing is not supported on this device");
	}
	public static void consumeProduct(string sku)
	{
		Record("consumeProduct " + sku);
		GoogleIABManager.Consumed(new GooglePurchase(sku));
	}
}
