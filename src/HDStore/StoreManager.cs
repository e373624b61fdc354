using System;
using UnityEngine;

namespace HDStore
{
    public class StoreManager : MonoBehaviour
    {
        public static StoreManager instance { get { throw new NotImplementedException(); } }
        public bool m_bNowBuyFlag;
        public void SetPurchaseDelegate() { throw new NotImplementedException(); }
    }
}
