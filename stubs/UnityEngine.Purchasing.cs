// Stand-in for Unity IAP's store (UnityEngine.Purchasing): not the store, only the members that
// Purchaser calls. Initialize reads store-listing.txt beside the program (one product a line:
// id|title|price), which stands in for the store's own listing, and answers the listener with the
// added products that it lists, or with a failure when it lists none of them or is missing.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IExtensionProvider
    {
    }

    public interface IPurchasingModule
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// Unlike Unity IAP, this stub drops the product type and keeps only the id, which is all
        /// Initialize matches against the listing.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; internal set; }
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductMetadata metadata { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        public Product WithID(string id)
        {
            Product product;
            return byId.TryGetValue(id, out product) ? product : null;
        }
    }

    public static class UnityPurchasing
    {
        class Controller : IStoreController, IExtensionProvider
        {
            public ProductCollection products { get; } = new ProductCollection();
        }

        /// <summary>
        /// The listener is answered before Initialize returns, whereas Unity IAP answers
        /// asynchronously later. Because of this, Purchaser's kauppa is already set when its Awake
        /// ends.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            string listing = Path.Combine(AppContext.BaseDirectory, "store-listing.txt");
            if (!File.Exists(listing))
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            Controller controller = new Controller();
            foreach (string line in File.ReadAllLines(listing))
            {
                string[] parts = line.Split('|');
                string id = parts[0].Trim();
                if (parts.Length == 3 && builder.ids.Contains(id))
                {
                    ProductMetadata metadata = new ProductMetadata { localizedTitle = parts[1].Trim(), localizedPriceString = parts[2].Trim() };
                    controller.products.byId[id] = new Product { metadata = metadata };
                }
            }
            if (controller.products.byId.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            listener.OnInitialized(controller, controller);
        }
    }
}
