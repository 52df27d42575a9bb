// Stand-in for the in-app purchase service (Unity IAP): configured products, a store that answers unpaid unless a test says otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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

    /// <summary>
    /// How the store answers. Only a test's own call changes these; nothing in the game or the
    /// host sets them, so the store answers unpaid.
    /// </summary>
    public static class StoreTestAnswers
    {
        /// <summary>A purchase is paid: the listener gets ProcessPurchase.</summary>
        public static bool Paid;

        /// <summary>A purchase was already made: the listener gets OnPurchaseFailed(DuplicateTransaction).</summary>
        public static bool Duplicate;

        /// <summary>Initialize fails: the listener gets OnInitializeFailed(NoProductsAvailable).</summary>
        public static bool FailInitialize;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
    }

    public interface IAppleExtensions
    {
    }

    public interface IMoolahExtension
    {
    }

    public interface ISamsungAppsExtensions
    {
    }

    public interface IMicrosoftExtensions
    {
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static StandardPurchasingModule instance;

        StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            if (instance == null)
            {
                instance = new StandardPurchasingModule();
            }
            return instance;
        }
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    /// <summary>
    /// A product's id in each store, filled with a collection initializer:
    /// { { id, new string[] { GooglePlay.Name } }, ... }.
    /// </summary>
    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> idsByStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                idsByStore[store] = id;
            }
        }

        internal string IdFor(string store)
        {
            string id;
            return idsByStore.TryGetValue(store, out id) ? id : null;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return idsByStore.GetEnumerator();
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }

        public ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public bool availableToPurchase { get; private set; }

        public Product(ProductDefinition definition, bool availableToPurchase)
        {
            this.definition = definition;
            this.availableToPurchase = availableToPurchase;
        }
    }

    public class ProductCollection
    {
        readonly List<Product> products = new List<Product>();

        internal ProductCollection(IEnumerable<Product> products)
        {
            this.products.AddRange(products);
        }

        /// <summary>The product with that id (or that store-specific id), or null.</summary>
        public Product WithID(string id)
        {
            foreach (Product product in products)
            {
                if (product.definition.id == id)
                {
                    return product;
                }
            }
            foreach (Product product in products)
            {
                if (product.definition.storeSpecificId == id)
                {
                    return product;
                }
            }
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    /// <summary>
    /// Collects the products the game configures before it initializes purchasing.
    /// </summary>
    public class ConfigurationBuilder
    {
        /// <summary>The store whose ids the stand-in uses for storeSpecificId.</summary>
        internal const string StoreName = GooglePlay.Name;

        readonly List<ProductDefinition> products = new List<ProductDefinition>();

        ConfigurationBuilder()
        {
        }

        /// <summary>
        /// Both modules are ignored in this stub.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Only the GooglePlay id is used, falling back to the plain id; Unity IAP picks the id
            // of the store it runs on.
            string storeId = storeIDs == null ? null : storeIDs.IdFor(StoreName);
            ProductDefinition definition = new ProductDefinition(id, storeId ?? id);
            products.RemoveAll(p => p.id == id);
            products.Add(definition);
            return this;
        }

        internal IList<ProductDefinition> Products
        {
            get { return products; }
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Answers at once: OnInitialized with the configured products, or OnInitializeFailed
        /// when a test asked for it.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Answers before returning, while Unity IAP calls back later.
            if (StoreTestAnswers.FailInitialize)
            {
                Debug.Log("[Store] initialize failed: " + InitializationFailureReason.NoProductsAvailable);
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            List<Product> products = new List<Product>();
            foreach (ProductDefinition definition in builder.Products)
            {
                // Every configured product is marked available, where the real store can mark some
                // unavailable.
                products.Add(new Product(definition, true));
            }
            StoreController controller = new StoreController(listener, new ProductCollection(products));
            Debug.Log("[Store] initialized with " + products.Count + " product(s)");
            listener.OnInitialized(controller, new ExtensionProvider());
        }
    }

    class ExtensionProvider : IExtensionProvider
    {
    }

    /// <summary>
    /// The store: a purchase answers unpaid (PaymentDeclined) unless a test set StoreTestAnswers.
    /// </summary>
    class StoreController : IStoreController
    {
        readonly IStoreListener listener;
        readonly ProductCollection productCollection;

        public StoreController(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            productCollection = products;
        }

        public ProductCollection products
        {
            get { return productCollection; }
        }

        public void InitiatePurchase(Product product)
        {
            if (product == null)
            {
                Debug.Log("[Store] purchase of no product: nothing to buy");
                return;
            }
            if (!product.availableToPurchase)
            {
                Debug.Log("[Store] purchase of " + product.definition.id + " failed: " + PurchaseFailureReason.ProductUnavailable);
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            Debug.Log("[Store] purchase of " + product.definition.id + " started");
            if (StoreTestAnswers.Duplicate)
            {
                Debug.Log("[Store] purchase of " + product.definition.id + " failed: " + PurchaseFailureReason.DuplicateTransaction);
                listener.OnPurchaseFailed(product, PurchaseFailureReason.DuplicateTransaction);
                return;
            }
            if (StoreTestAnswers.Paid)
            {
                Debug.Log("[Store] purchase of " + product.definition.id + " paid");
                // The result is only logged; a Pending answer is never delivered again here, while
                // Unity IAP keeps the purchase pending until it is confirmed.
                PurchaseProcessingResult result = listener.ProcessPurchase(new PurchaseEventArgs(product));
                Debug.Log("[Store] purchase of " + product.definition.id + " processed: " + result);
                return;
            }
            Debug.Log("[Store] purchase of " + product.definition.id + " failed: " + PurchaseFailureReason.PaymentDeclined);
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    /// <summary>
    /// Receipt validator; the game only declares a field of this type.
    /// </summary>
    public class CrossPlatformValidator
    {
    }
}
