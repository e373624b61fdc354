using System;
using UnityEngine;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    // fairy tips
    public void FairyTipTimeReset(FairyTipType type) { FairyTipTime[(int)type] = 0; }
    public string GetFairyTipText() { throw new NotImplementedException(); }

    // bonus missile
    public Vector3 GetNearMonsterPosition() { throw new NotImplementedException(); }
    public void CreateBonusMissile(Vector3 startPosition, Vector3 targetPosition) { throw new NotImplementedException(); }

    // hurdle rewards
    public bool HudleReward() { throw new NotImplementedException(); }
}
