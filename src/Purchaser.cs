using UnityEngine;
using HDStore;

/// <summary>
/// The in-app purchases through the store's billing service: prices and buying. The answer of
/// a purchase goes to StoreManager, which hands it to the buy button that started it.
/// </summary>
public class Purchaser : SA.Common.Pattern.Singleton<Purchaser>
{
    // VALUES MATTER: cash products are (IAPProduct)Data/Store_Cash nIndex (0..5) and the tier
    // packages 0..3 are (IAPProduct)(7 + package index); each value is also its
    // CommonHeader.ShopCost slot (PackagePopup: package 4 -> ShopCost[6], 5..8 -> [11]..[14]).
    public enum IAPProduct
    {
        MAGICSTONE_1,
        MAGICSTONE_2,
        MAGICSTONE_3,
        MAGICSTONE_4,
        MAGICSTONE_5,
        MAGICSTONE_6,
        PACKAGE_FAIRY_1,
        PACKAGE_1,
        PACKAGE_2,
        PACKAGE_3,
        PACKAGE_4,
        PACKAGE_EVENT_1,
        PACKAGE_FAIRY_2,
        PACKAGE_SPECIALGOLD_1,
        PACKAGE_SPECIALFAIRY_1,
    }

    bool m_bInitialized;

    void Awake()
    {
        m_bInitialized = BillingStore.Initialize();
    }

    public bool IsInitialized()
    {
        return m_bInitialized;
    }

    // Empty when the store gives no price; the callers then show the game's own price.
    public string GetLocalizePrice(IAPProduct product)
    {
        return BillingStore.GetLocalizedPrice(product.ToString());
    }

    public void BuyProduct(IAPProduct product)
    {
        BillingStore.Purchase(product.ToString(), paid => StoreManager.instance.PurchaseResult(product, paid));
    }
}
