using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class EffectManager : MonoBehaviour
{
    public static EffectManager instance { get { throw new NotImplementedException(); } }
    public void EffectInitialize() { throw new NotImplementedException(); }
    public void PlayEffect(EffectType type, Vector3 position) { throw new NotImplementedException(); }
    public void UIEffect(EffectType type, Transform parent) { throw new NotImplementedException(); }
    public void HudEffect(EffectType type, Transform target, int value = 0, bool flag = true) { throw new NotImplementedException(); }
}
