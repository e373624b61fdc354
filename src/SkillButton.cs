using UnityEngine;
using DefineEnum;
using DefineStruct;

/// <summary>
/// A skill's button in the HUD: shows the skill's name, is locked until the skill is unlocked,
/// uses the skill and then counts its cool-down down (DataManager.vSkillUsedInfo keeps it:
/// NotUse while it counts, Possible once the skill can be used again).
/// A used skill stays in use (bSkillUseFlag, read by the attack, defence and gold code) until its
/// cool-down is over; Whirlwind and Frost act once; the super attack's use ends with its hit,
/// which calls StopSkill through DataManager.SuperSkillAttack.
/// </summary>
public class SkillButton : MonoBehaviour
{
    public UILabel SkillNameLabel;
    public UILabel CoolTimeLabel;
    public GameObject LockObject;
    public int m_nSkillIndex;

    // Seconds of cool-down left.
    protected float m_fWaitTime;

    /// <summary>Ready for the auto skill; it uses Whirlwind only on enough monsters.</summary>
    public bool isComplete()
    {
        return isPossible() && ((SkillType)m_nSkillIndex != SkillType.AreaOfEffectAttack || DataManager.instance.isPossibleAllMonsterAttackInScreen());
    }

    bool isPossible()
    {
        DataManager DM = DataManager.instance;
        return DM.m_vHeroSkillData[m_nSkillIndex].bSkillUnlockStateFlag && !DM.m_vHeroSkillData[m_nSkillIndex].bSkillUseFlag
            && DM.vSkillUsedInfo[m_nSkillIndex].eNowUsedState == SkillUseDataSaveState.Possible;
    }

    public void UseSkill()
    {
        if (!isPossible()) return;
        DataManager DM = DataManager.instance;
        HeroSkillData skill = DM.m_vHeroSkillData[m_nSkillIndex];
        switch ((SkillType)m_nSkillIndex)
        {
            case SkillType.AreaOfEffectAttack: DM.AttackAllMonsterInScreen(); break;
            case SkillType.AreaOfEffectFreeze: DM.FreezeAllMonsterInScreen(); break;
            case SkillType.SuperAttack:
                DM.SuperAttackSkillCallback += StopSkill;
                skill.bSkillUseFlag = true;
                break;
            default: skill.bSkillUseFlag = true; break;
        }
        DM.vSkillUsedInfo[m_nSkillIndex].eNowUsedState = SkillUseDataSaveState.NotUse;
        m_fWaitTime = skill.nSkillCoolTime;
        DM.UpAddAchievementCount(AchievementConditionType.SkillUse);
    }

    /// <summary>Takes up the cool-down the save left.</summary>
    public void InitUseSkill()
    {
        SkillUsedInfo info = DataManager.instance.vSkillUsedInfo[m_nSkillIndex];
        m_fWaitTime = info.nWaitTime;
    }

    /// <summary>Ends the skill's use; its cool-down goes on.</summary>
    public void StopSkill()
    {
        DataManager.instance.SuperAttackSkillCallback -= StopSkill;
        DataManager.instance.m_vHeroSkillData[m_nSkillIndex].bSkillUseFlag = false;
    }

    /// <summary>Ends the use and the cool-down (GameMain.SkillTimeReset).</summary>
    public void SkillReset()
    {
        StopSkill();
        m_fWaitTime = 0;
    }

    public void SkillButtonLockCheck()
    {
        LockObject.SetActive(!DataManager.instance.m_vHeroSkillData[m_nSkillIndex].bSkillUnlockStateFlag);
    }

    void Update()
    {
        SkillUsedInfo info = DataManager.instance.vSkillUsedInfo[m_nSkillIndex];
        if (info.eNowUsedState == SkillUseDataSaveState.Possible) return;
        m_fWaitTime -= Time.deltaTime;
        info.nWaitTime = Mathf.Max(0, Mathf.CeilToInt(m_fWaitTime));
        CoolTimeLabel.text = info.nWaitTime > 0 ? info.nWaitTime.ToString() : string.Empty;
        if (info.nWaitTime == 0)
        {
            StopSkill();
            info.eNowUsedState = SkillUseDataSaveState.Possible;
        }
    }
}
