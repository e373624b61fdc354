using System;
using UnityEngine;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    // packages
    // Seconds of play between two package offers.
    const float PackagePopupCycleTime = 600f;
    /// <summary>A package offer may open again once enough play time passed since the last.</summary>
    public bool GetPackagePopupActivePossible() { return TotalPlayTime - PackagePopupActiveTimeCycle >= PackagePopupCycleTime; }
    public int GetPackageProduct(int equipmentLevel) { throw new NotImplementedException(); }
    public bool GetFairyPackageBuyPossible() { throw new NotImplementedException(); }
    public bool GetFairyPackage2BuyPossible() { throw new NotImplementedException(); }
    public bool GetSpecialFairyPackageBuyPossible(SpecialSkillItemType type) { throw new NotImplementedException(); }

    // store
    public int GetLastWaveTotalGold() { throw new NotImplementedException(); }
    public bool getAdViewPossibleFlag(int buffIndex) { throw new NotImplementedException(); }
    public double getAdWaitMinTime(int buffIndex) { throw new NotImplementedException(); }
    public void setAdLimitTime(int buffIndex) { throw new NotImplementedException(); }
}
