// Stand-in for Prime31's Google In-App Billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo; global namespace). Billing is supported; the inventory query returns the asked products
// with a price and no purchases; every purchase fails as unpaid ("Purchase cancelled") unless a test's
// own code has set GoogleIAB.testPaid = true. Events are raised on the frame loop's thread (Engine.Post).
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased }

	public string productId;
	public GooglePurchaseState purchaseState;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
	internal static void InventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { queryInventorySucceededEvent?.Invoke(p, s); }
	internal static void PurchaseSucceeded(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
	internal static void PurchaseFailed(string reason) { purchaseFailedEvent?.Invoke(reason); }
	internal static void ConsumeSucceeded(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }

	/// <summary>For tests: removes every subscriber.</summary>
	public static void Reset()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}
}

public static class GoogleIAB
{
	/// <summary>Test switch, set only from a test's own code: when true, purchases succeed (paid).</summary>
	public static bool testPaid = false;

	/// <summary>For tests: back to unpaid and no event subscribers.</summary>
	public static void Reset()
	{
		testPaid = false;
		GoogleIABManager.Reset();
	}

	public static void init(string publicKey)
	{
		Engine.Post(GoogleIABManager.BillingSupported);
	}

	public static void setAutoVerifySignatures(bool verify) { }

	public static void queryInventory(string[] skus)
	{
		var info = new List<GoogleSkuInfo>();
		foreach (string sku in skus ?? new string[0])
			info.Add(new GoogleSkuInfo { productId = sku, price = PriceOf(sku) });
		Engine.Post(() => GoogleIABManager.InventorySucceeded(new List<GooglePurchase>(), info));
	}

	public static void purchaseProduct(string sku)
	{
		if (testPaid)
			Engine.Post(() => GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased }));
		else
			Engine.Post(() => GoogleIABManager.PurchaseFailed("Purchase cancelled"));
	}

	public static void consumeProduct(string sku)
	{
		Engine.Post(() => GoogleIABManager.ConsumeSucceeded(new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased }));
	}

	// A made-up price list: a product ending in a digit n costs more with n; the others $1.99.
	static string PriceOf(string sku)
	{
		string[] tiers = { "$0.99", "$4.99", "$9.99", "$19.99", "$49.99" };
		char last = string.IsNullOrEmpty(sku) ? ' ' : sku[sku.Length - 1];
		return last >= '1' && last <= '5' ? tiers[last - '1'] : "$1.99";
	}
}
