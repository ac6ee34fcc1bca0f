using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The shop's Unity IAP store listener on the Ads object: starts the store with the shop's products
/// and gives the labels the store's title or price of a product.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener {

    // Product ids are named as the shop objects are.
    private static readonly string[] tuotteet = { "Blue", "Red", "Level2", "Level3", "NoAds", "Stamina", "NoobPack", "EconomyPack", "EconomyPack2", "EconomyPack3", "DeluxePack" };
    private IStoreController kauppa;

    void Awake () {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string tuote in tuotteet)
        {
            builder.AddProduct(tuote, tuote == "NoAds" ? ProductType.NonConsumable : ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        kauppa = controller;
    }

    // The store did not start: kauppa stays null, so GiveInfo answers "No info".
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    /// <summary>
    /// The product is the longest id that the label name starts with (EconomyPack2Price is
    /// EconomyPack2); a name with "Price" gets its price, others its title.
    /// </summary>
    public string GiveInfo(string nimi)
    {
        string info = "No info";
        string valittu = null;
        foreach (string tuote in tuotteet)
        {
            if (nimi.StartsWith(tuote) && (valittu == null || tuote.Length > valittu.Length))
            {
                valittu = tuote;
            }
        }
        Product product = kauppa != null && valittu != null ? kauppa.products.WithID(valittu) : null;
        if (product != null)
        {
            info = nimi.Contains("Price") ? product.metadata.localizedPriceString : product.metadata.localizedTitle;
        }
        return info;
    }
}
