using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class CoinObject : MonoBehaviour
{
    public float m_fGold;
    public void Init(CoinGetType type, bool flag) { throw new NotImplementedException(); }
    public void FastGetCoin(bool flag) { throw new NotImplementedException(); }
}
