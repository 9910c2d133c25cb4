// Stand-in for the OpenIAB billing plugin (OnePF): a store that answers unpaid; only a test's own call marks a SKU paid.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Options
    {
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
    }

    public class Purchase
    {
        public string Sku { get; internal set; }
        public string DeveloperPayload { get; internal set; }
        public override string ToString() { return "Purchase " + Sku; }
    }

    public class Inventory
    {
        readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();
        internal void Add(Purchase p) { purchases[p.Sku] = p; }
        public Purchase GetPurchase(string sku) { Purchase p; return purchases.TryGetValue(sku, out p) ? p : null; }
        public override string ToString() { return "Inventory with " + purchases.Count + " purchases"; }
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        public static event Action<string> transactionRestoredEvent;
        public static event Action restoreSucceededEvent;
        public static event Action<string> restoreFailedEvent;

        internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
        internal static void InventoryQueried(Inventory inventory) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(inventory); }
        internal static void Purchased(Purchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
        internal static void PurchaseFailed(int code, string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, error); }

        internal static void Reset()
        {
            billingSupportedEvent = null; billingNotSupportedEvent = null; queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
            purchaseSucceededEvent = null; purchaseFailedEvent = null; consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
            transactionRestoredEvent = null; restoreSucceededEvent = null; restoreFailedEvent = null;
        }
    }

    /// <summary>Answers at once through OpenIABEventManager, as the store would later.</summary>
    public static class OpenIAB
    {
        static readonly HashSet<string> paid = new HashSet<string>();
        /// <summary>The stand-in's store knows the game's SKUs by the same names, so there is nothing to map.</summary>
        public static void mapSku(string sku, string storeName, string storeSku) { }
        public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

        public static void queryInventory(string[] inAppSkus)
        {
            var inventory = new Inventory();
            foreach (string sku in inAppSkus)
                if (paid.Contains(sku)) inventory.Add(new Purchase { Sku = sku, DeveloperPayload = string.Empty });
            OpenIABEventManager.InventoryQueried(inventory);
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (paid.Contains(sku)) OpenIABEventManager.Purchased(new Purchase { Sku = sku, DeveloperPayload = developerPayload });
            else OpenIABEventManager.PurchaseFailed(1, "not paid: " + sku);
        }

        /// <summary>For the tests alone: the store takes payment for this SKU.</summary>
        internal static void Pay(string sku) { paid.Add(sku); }

        internal static void Reset() { paid.Clear(); OpenIABEventManager.Reset(); }
    }
}
