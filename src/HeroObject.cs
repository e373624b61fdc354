using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class UnitStat
{
    public CharacterState CharacterState;
    public long HP;
    public long HPMax;
    public long Att;
    public long SwordEnergyAtt;
    public float Def;
    public float Dex;
    public long Recovery;
    public float Critical;
    public float CriticalPercent;
    public float AttSpeed;
    public float CoolTime;
}

public class HeroObject : MonoBehaviour
{
    public UnitStat Stat;
    public bool m_bPoisonFlag;
    public void AnimationPlayRun() { throw new NotImplementedException(); }
    public void EquipmentEffect(EquipmentType type, bool on) { throw new NotImplementedException(); }
    public void Pause(bool pause) { throw new NotImplementedException(); }
    public bool isMoving() { throw new NotImplementedException(); }
    public bool OnePunchRunningFlag() { throw new NotImplementedException(); }
    public void SetGaugeBar(GameObject hpBar) { throw new NotImplementedException(); }
}
