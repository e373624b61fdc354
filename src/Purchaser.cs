using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour
{
    // VALUES MATTER: (IAPProduct)CashInfo.nIndex for cash products (Data/Store_Cash index) and
    // (IAPProduct)(7 + nPackageIndex) for tier packages 0..3 (values 7..10, names not in src), so
    // the enum needs >= 11 leading members; the 5 named ones below have unknown values.
    public enum IAPProduct
    {
        PACKAGE_FAIRY_1,
        PACKAGE_EVENT_1,
        PACKAGE_FAIRY_2,
        PACKAGE_SPECIALGOLD_1,
        PACKAGE_SPECIALFAIRY_1,
    }
    static Purchaser _instance;
    public static Purchaser Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Purchaser>();
                if (_instance == null)
                {
                    var manager = new GameObject("Purchaser");
                    DontDestroyOnLoad(manager);
                    _instance = manager.AddComponent<Purchaser>();
                }
            }
            return _instance;
        }
    }

    // Set when the billing store has initialized (Unity IAP's IStoreListener.OnInitialized).
    static IStoreController m_StoreController;
    static IExtensionProvider m_StoreExtensionProvider;

    public bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public string GetLocalizePrice(IAPProduct product) { throw new NotImplementedException(); }
    public void BuyProduct(IAPProduct product) { throw new NotImplementedException(); }
}
