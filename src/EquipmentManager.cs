using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class EquipmentManager
{
    public static EquipmentManager GetInstance() { throw new NotImplementedException(); }
    public void EquipmentChangeEx(EquipmentType type, string spriteName, int grade) { throw new NotImplementedException(); }
}
