using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class MonsterObject : MonoBehaviour
{
    public UnitStat Stat;
    public bool isTrigger;
    public int UnitCreateNumber;
    public bool bBossMonsterFlag;
    public UIWidget GaugeForground;   // sic
    public UIWidget GaugeBakcground;  // sic
    public GameObject BossSpriteObject;
    public GameObject CrazySpriteObject;
    public UILabel GaugeLabel;
    public UILabel AttackLabel;
    public void SetUpStat(MonsterStat stat) { throw new NotImplementedException(); }
    public void SetGaugeBar(GameObject hpBar, int waveMonsterCount, int index) { throw new NotImplementedException(); }
    public void BossSpriteOn() { throw new NotImplementedException(); }
    public void CrazySetting() { throw new NotImplementedException(); }
    public void DamageMonster(float damage, bool isCritical, bool oneShot) { throw new NotImplementedException(); }
    public void MissileDamageMonster(float damage, bool isCritical, bool bonusMissile) { throw new NotImplementedException(); }
    public void AllAttackDamageMonster(float damage) { throw new NotImplementedException(); }
    public void SkillAttack() { throw new NotImplementedException(); }
    public void Freeze() { throw new NotImplementedException(); }
    public void MonsterStop() { throw new NotImplementedException(); }
    public void Pause(bool pause) { throw new NotImplementedException(); }
    public void DeleteObject() { throw new NotImplementedException(); }
    public void RevivalStateReset() { throw new NotImplementedException(); }
}
