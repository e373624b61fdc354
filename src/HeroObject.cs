using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

/// <summary>The stats of the hero or of a monster.</summary>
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

/// <summary>The hero: its stats come from DataManager; it fights the monsters that reach it.</summary>
public class HeroObject : MonoBehaviour
{
    public UnitStat Stat = new UnitStat();
    public bool m_bPoisonFlag;
    // Shown while the piece of equipment is at its top level, one per EquipmentType.
    public GameObject[] EquipmentEffectObjects = new GameObject[(int)EquipmentType.Max];

    GameObject m_HpBar;
    SkeletonAnimation m_Animation;

    void Awake()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
    }

    public void AnimationPlayRun()
    {
        Util.instance.PlaySpineAnimation(m_Animation, "run", true);
    }

    public void EquipmentEffect(EquipmentType type, bool on)
    {
        EquipmentEffectObjects[(int)type].SetActive(on);
    }

    public void Pause(bool pause) { throw new NotImplementedException(); }
    public bool isMoving() { throw new NotImplementedException(); }
    public bool OnePunchRunningFlag() { throw new NotImplementedException(); }

    /// <summary>The HP bar over the hero: its foreground's width follows HP / HPMax.</summary>
    public void SetGaugeBar(GameObject hpBar)
    {
        m_HpBar = hpBar;
    }
}
