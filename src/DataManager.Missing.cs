using System;
using UnityEngine;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    // save / load
    public void SaveDataFile() { throw new NotImplementedException(); }
    private byte[] DecryptFile(byte[] data) { throw new NotImplementedException(); }
    public void InternalStoragePathLoad() { throw new NotImplementedException(); }

    // runes
    public bool isPossibleRuneLevelup(RuneType type) { throw new NotImplementedException(); }
    public float GetRuneAbillityValue(RuneType type, int levelOffset) { throw new NotImplementedException(); }
    public void AddRune(RuneType type, int count) { throw new NotImplementedException(); }

    // fairy tips
    public void FairyTipTimeReset(FairyTipType type) { throw new NotImplementedException(); }
    public string GetFairyTipText() { throw new NotImplementedException(); }

    // bonus missile
    public Vector3 GetNearMonsterPosition() { throw new NotImplementedException(); }
    public void CreateBonusMissile(Vector3 startPosition, Vector3 targetPosition) { throw new NotImplementedException(); }

    // hurdle rewards / packages
    public bool HudleReward() { throw new NotImplementedException(); }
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
