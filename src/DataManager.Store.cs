using System;
using UnityEngine;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    // packages
    public bool GetPackagePopupActivePossible() { throw new NotImplementedException(); }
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
