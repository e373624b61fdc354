using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class AdsManager : MonoBehaviour
{
    public enum ADProducts { DontCare }
    public static AdsManager Instance { get { throw new NotImplementedException(); } }
    public bool ShowAd(ADProducts product, Action<bool> onResult) { throw new NotImplementedException(); }
}
