using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class Indicator : MonoBehaviour
{
    public static Indicator instance { get { throw new NotImplementedException(); } }
    public bool m_bIndicatorFlag;
    public void SetIndicator(bool on) { throw new NotImplementedException(); }
}
