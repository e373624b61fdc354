using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class TicketObject : MonoBehaviour
{
    public void Init(int count, bool boss) { throw new NotImplementedException(); }
    public void FastGetItem() { throw new NotImplementedException(); }
}
