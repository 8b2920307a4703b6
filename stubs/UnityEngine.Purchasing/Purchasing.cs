// Stand-in for Unity IAP (not the store): it initialises with the products added and answers each
// purchase unpaid, unless a test sets paying; then the listener processes the purchase.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, UserCancelled, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Whether the store takes payment; only a test sets it.</summary>
        public static bool paying;

        /// <summary>
        /// Unity IAP calls OnInitialized later and asynchronously; this stub calls back at once,
        /// inside Initialize, and fails only when no product was added.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = builder.products };
            if (builder.products.all.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            readonly List<Product> owned = new List<Product>();
            public ProductCollection products { get; internal set; }

            public void InitiatePurchase(Product product)
            {
                if (!paying)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                if (product.definition.type == ProductType.NonConsumable) owned.Add(product);
                // The stub ignores the result of ProcessPurchase, so Pending acts like Complete.
                // Unity IAP keeps a pending purchase and delivers it again until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }

            /// <summary>
            /// Every extension asked for is this store itself; asking for any type it does not
            /// implement fails the cast.
            /// </summary>
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

            public void RestoreTransactions(Action<bool> callback)
            {
                // Restore replays each non-consumable bought during this run, once for each
                // purchase, and always reports success.
                foreach (Product p in owned) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
                callback(true);
            }
        }
    }
}
