using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class RuneBuyPopup : HDPopup.PopupBase
{
    public void GambleMaterial() { throw new NotImplementedException(); }
}
