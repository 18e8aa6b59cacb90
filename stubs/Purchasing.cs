// Stand-in for Unity IAP (UnityEngine.Purchasing): no app store is reached. Initialize hands the
// listener a controller with the configured products, or NoProductsAvailable when there are none.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { UserCancelled }

    public enum PurchaseProcessingResult { Complete }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    /// <summary>
    /// This stub's IStoreController is empty, whereas the real one exposes products and
    /// InitiatePurchase.
    /// </summary>
    public interface IStoreController { }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public void AddProduct(string id, ProductType type)
        {
            products.Add(new Product { definition = new ProductDefinition { id = id } });
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        Action<Product> deferred;

        public T GetExtension<T>() => (T)(object)this;

        public void RegisterPurchaseDeferredListener(Action<Product> callback) { deferred = callback; }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// The stub answers the listener at once, inside this call, whereas the real Initialize
        /// reports back asynchronously.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            Store store = new Store();
            listener.OnInitialized(store, store);
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class CrossPlatformValidator { }
}
