// Stand-in for the billing service (UnityEngine.Purchasing), only what InAppManager calls. It
// answers unpaid: every purchase fails as declined and nothing is restored. Only a test's own
// call may set StandInStore.paid, to reach the paid branches (see README.md).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStore { listener = listener, products = builder.products };
            // Calls back at once, before Initialize returns; the real service initializes
            // asynchronously and calls back later.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The store itself. Unpaid unless a test sets paid.</summary>
    public class StandInStore : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
    {
        public static bool paid;
        static readonly List<Product> owned = new List<Product>();
        internal IStoreListener listener;
        internal List<ProductDefinition> products;

        public static void Reset() { paid = false; owned.Clear(); }

        public void InitiatePurchase(string productId)
        {
            var product = new Product { definition = products.Find(p => p.id == productId) };
            if (!paid)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            if (product.definition.type == ProductType.NonConsumable) owned.Add(product);
            // The returned result is ignored, so Pending acts like Complete; the real service
            // keeps a pending purchase and delivers it again.
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (var product in owned.ToArray()) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            callback(true);
        }
    }
}
