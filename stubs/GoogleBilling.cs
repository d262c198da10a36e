// Stand-in for Prime31's Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils). Billing is supported, the inventory holds nothing bought, and every
// purchase answers unpaid through purchaseFailedEvent; only a test's own call to payForTest makes one
// succeed. The license key is taken as given and checked by nothing here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
    public override string ToString() => "GooglePurchase " + productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public override string ToString() => "GoogleSkuInfo " + productId;
}

public static class GoogleIAB
{
    public static void init(string publicKey) => GoogleIABManager.BillingSupported();
    public static void queryInventory(string[] skus) => GoogleIABManager.Inventory(skus);

    public static void purchaseProduct(string sku)
    {
        Debug.Log("Billing: asked to buy '" + sku + "'");
        GoogleIABManager.Unpaid(sku);
    }

    public static void consumeProduct(string sku) => GoogleIABManager.Consume(sku);
}

public static class GoogleIABManager
{
    static readonly HashSet<string> owned = new HashSet<string>();

    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void BillingSupported() => billingSupportedEvent?.Invoke();

    internal static void Inventory(string[] skus) => queryInventorySucceededEvent?.Invoke(
        skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
        skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());

    internal static void Unpaid(string sku) => purchaseFailedEvent?.Invoke("Purchase of '" + sku + "' not paid");

    internal static void Consume(string sku)
    {
        if (owned.Remove(sku)) consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
        else consumePurchaseFailedEvent?.Invoke("'" + sku + "' is not owned");
    }

    // For tests only: the store answers that the product was paid for.
    public static void payForTest(string productId)
    {
        owned.Add(productId);
        purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = productId });
    }
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj) =>
            Debug.Log(obj is IEnumerable items ? "[" + string.Join(", ", items.Cast<object>()) + "]" : obj);
    }
}
