using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class ItemObject : MonoBehaviour
{
    public void Init(int itemIndex, int monsterIndex, bool boss) { throw new NotImplementedException(); }
    public void FastGetItem() { throw new NotImplementedException(); }
}
