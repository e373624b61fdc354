using System;
using UnityEngine;
using DefineStruct;

/// <summary>
/// A skill's button in the HUD: shows the skill's name, is locked until the skill is unlocked,
/// uses the skill and then counts its cool-down down (DataManager.vSkillUsedInfo keeps it).
/// </summary>
public class SkillButton : MonoBehaviour
{
    public UILabel SkillNameLabel;
    public UILabel CoolTimeLabel;
    public GameObject LockObject;
    public int m_nSkillIndex;

    // Seconds of cool-down left.
    protected float m_fWaitTime;

    public bool isComplete() { throw new NotImplementedException(); }
    public void UseSkill() { throw new NotImplementedException(); }

    /// <summary>Takes up the cool-down the save left.</summary>
    public void InitUseSkill()
    {
        SkillUsedInfo info = DataManager.instance.vSkillUsedInfo[m_nSkillIndex];
        m_fWaitTime = info.nWaitTime;
    }

    public void StopSkill() { throw new NotImplementedException(); }
    public void SkillReset() { throw new NotImplementedException(); }

    public void SkillButtonLockCheck()
    {
        LockObject.SetActive(!DataManager.instance.m_vHeroSkillData[m_nSkillIndex].bSkillUnlockStateFlag);
    }
}
