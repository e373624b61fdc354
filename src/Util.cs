using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class Util : MonoBehaviour
{
    public static Util instance { get { throw new NotImplementedException(); } }
    public float FixedRatio;
    public string GetUniqueID() { throw new NotImplementedException(); }
    public bool isObjectInScreen(GameObject obj) { throw new NotImplementedException(); }
    public void PlaySpineAnimation(SkeletonAnimation anim, string name, bool loop, float timeScale = 1f) { throw new NotImplementedException(); }
    public void setScale(GameObject obj, Vector3 scale) { throw new NotImplementedException(); }
    public void setPosition(GameObject obj, Vector3 pos) { throw new NotImplementedException(); }
    public float GetTimePercent(float time, float duration) { throw new NotImplementedException(); }
    public Vector3 UbpToUsp(Vector3 worldPos) { throw new NotImplementedException(); }
    public void WaitAfterCallback(float time, Action callback) { throw new NotImplementedException(); }
    public IEnumerator MoveToPosition(GameObject obj, Vector3 from, Vector3 to, float time) { throw new NotImplementedException(); }
}
