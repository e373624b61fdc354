using UnityEngine;

namespace HDStore
{
    /// <summary>
    /// The purchase flow: the buy button being clicked (a store cell's or a package popup's)
    /// gets the result of the purchase it started.
    /// </summary>
    public class StoreManager : Singleton<StoreManager>
    {
        public bool m_bNowBuyFlag;
        // The store cell or package popup whose buy button was clicked.
        MonoBehaviour m_PurchaseOwner;

        public void SetPurchaseDelegate()
        {
            m_PurchaseOwner = null;
            if (UIButton.current == null) return;
            m_PurchaseOwner = UIButton.current.GetComponentInParent<StoreCellObject>();
            if (m_PurchaseOwner == null) m_PurchaseOwner = UIButton.current.GetComponentInParent<PackagePopup>();
        }

        // The billing answer (Purchaser.BuyProduct): the purchase is no longer under way, and
        // only the store cell or package popup that started it gets the answer.
        public void PurchaseResult(Purchaser.IAPProduct product, bool succeed)
        {
            m_bNowBuyFlag = false;
            Indicator.instance.SetIndicator(false);
            DataManager.instance.AdPlayFlag = false;

            MonoBehaviour owner = m_PurchaseOwner;
            m_PurchaseOwner = null;
            if (owner == null) return;
            if (owner is StoreCellObject cell) cell.PurchaseDelegator(product, succeed);
            else if (owner is PackagePopup popup) popup.PurchaseDelegator(product, succeed);
        }
    }
}
