using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class EquipmentMaterialPopup : HDPopup.PopupBase
{
    public void GambleMaterial(int min, int max) { throw new NotImplementedException(); }
}
