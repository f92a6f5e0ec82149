// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Security): no store.
// Initialisation succeeds at once with the products the builder added, priced "$0.99", "$1.99",
// ... in the order they were added. Every purchase answers unpaid (OnPurchaseFailed with
// PaymentDeclined, and a "[store] purchase <id>: unpaid" line); the Apple restore answers true
// and finds nothing. Only a test may switch purchases to paid (UnityPurchasing.TestPaysPurchases).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; private set; }
        public ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }

        public string localizedPriceString { get; private set; }
    }

    public class Product
    {
        public Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }

        public bool availableToPurchase
        {
            // This stub always reports true. Unity IAP reports false for products the store did
            // not return.
            get { return true; }
        }
    }

    public class ProductCollection
    {
        private readonly List<Product> all;

        public ProductCollection(List<Product> all)
        {
            this.all = all;
        }

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            // The module argument is ignored, and each call returns a fresh builder.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // TEST ONLY: when true, a purchase is paid (the listener's ProcessPurchase is called)
        // instead of answering unpaid. Only tests set it; nothing in the game or host may.
        public static bool TestPaysPurchases;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new List<Product>();
            foreach (var definition in builder.products)
            {
                var price = "$" + (products.Count + 0.99).ToString("0.00", CultureInfo.InvariantCulture);
                products.Add(new Product(definition, new ProductMetadata(price)));
            }
            var store = new Store(listener, new ProductCollection(products));
            // OnInitialized runs synchronously, inside Initialize, before it returns. Unity IAP
            // reports initialisation later, asynchronously, once the store answers.
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            public void InitiatePurchase(Product product)
            {
                if (TestPaysPurchases)
                {
                    Console.WriteLine("[store] purchase " + product.definition.id + ": paid (test)");
                    // The returned PurchaseProcessingResult is ignored, so Pending leaves nothing
                    // open. Unity IAP keeps such a purchase unfinished until
                    // ConfirmPendingPurchase is called.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                    return;
                }
                Console.WriteLine("[store] purchase " + product.definition.id + ": unpaid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return this is T ? (T)(object)this : default(T);
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                Console.WriteLine("[store] restore: nothing to restore");
                if (callback != null) callback(true);
            }
        }
    }
}

// Receipt validation is not called; one type keeps the namespace (an empty one is not emitted).
namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
    }
}
