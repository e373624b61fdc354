using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class ListManager
{
    public static ListManager GetInstance() { throw new NotImplementedException(); }
    public void ClearList() { throw new NotImplementedException(); }
    public void UpgradeAllCell(ListViewType type) { throw new NotImplementedException(); }
    public void UpgradeAllCellAchievement(ListViewType type, AchievementConditionType conditionType) { throw new NotImplementedException(); }
}
