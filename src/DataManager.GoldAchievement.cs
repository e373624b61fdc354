/*
 * Credits and spends the player's gold and magic stone, applies bonus multipliers, and after each
 * balance change refreshes labels, list cells and new-button flags. Equipment lookups search
 * vEquipmentData by type and table index. m_vEquipStorage holds the equipped index for each slot,
 * and the setters push it to EquipmentManager. Achievement progress flows through
 * UpAddAchievementCount, which updates counters, stored step counts and Google Play unlocks.
 * Claiming goes through GetAchievementReward and SetNextAchievement, which move a condition's
 * chain to its next step and bump AchievementClear. The rest builds hero and monster damage and
 * sends it to MonsterManager entries matched by UnitCreateNumber.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using HDCommon;

public partial class DataManager : MonoBehaviour
{
    //DB 골드 적립 함수
    public void AddGold(int gold)
    {
        // Gold is scaled in a fixed order, and each bonus is truncated to int before it is added.
        // The order is the GoldUp skill (Single mode only), then m_fStoryGoldBonus, then a
        // doubling for the store gold buff, then a doubling for RichCat. For example, 100 gold
        // with a skill ability of 0.5 and a story bonus of 0.2 gives 150, then 180, then 360 with
        // the buff and 720 with RichCat. Boss mode skips only the skill step.
        switch (eGameMode)
        {
            case DefineEnum.GameMode.Single:
            {
                if (m_vHeroSkillData[(int)DefineEnum.SkillType.GoldUp].bSkillUseFlag)
                    gold = gold + (int)(gold * m_vHeroSkillData[(int)DefineEnum.SkillType.GoldUp].fSkillAbility);                
            }
            break;
            case DefineEnum.GameMode.Boss:
                break;
        }

        int OutputGold = gold + (int)(gold * m_fStoryGoldBonus);
        OutputGold = m_vStoreBuffData[(int)DefineEnum.StoreBuffType.Gold].bUseFlag ? OutputGold * 2 : OutputGold;
        if (m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.RichCat] == true)
        {
            OutputGold *= 2;
        }
        // The same amount goes into the balance and into the lifetime total m_nAccGold, which the
        // GetTotalGold achievement reads in UpAddAchievementCount.
        m_nGold += OutputGold;
        m_nAccGold += OutputGold;

        if (CountUILabel[0] != null)
        {
            CountUILabel[0].text = (string.Format(GoldFormat, m_nGold));            
        }

        // Once the GetTotalGold chain is marked complete, further gold no longer updates its
        // stored count or its list cell.
        if (GetAchievementCompleteFlag(DefineEnum.AchievementConditionType.GetTotalGold) == false)
            UpAddAchievementCount(DefineEnum.AchievementConditionType.GetTotalGold);

        // The gold-dependent list cells are refreshed and the CHARACTER and SKILL flags
        // recomputed. The same block ends StoreAndAchievAddGold and UseGold, so the flags follow
        // the balance up and down.
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTabGoldCheck);
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillGoldCheck);

        // The CHARACTER flag is on if a character upgrade is affordable or any rune type below
        // RuneType.Max can level up. The loop stops at the first such rune.
        bool isCharacterUpgradePossible = isUpgradePossible();
        for (int i = 0; i < (int)DefineEnum.RuneType.Max; i++)
        {
            if (DataManager.instance.isPossibleRuneLevelup((DefineEnum.RuneType)i))
            {
                isCharacterUpgradePossible = true;
                break;
            }
        }
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isCharacterUpgradePossible);
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, isSkillUpgradePossible());
    }

    //(상점 / 스토리) DB 골드 적립 함수
    public void StoreAndAchievAddGold(long gold, bool OfflineFlag = false)
    {
        // No skill, story or store-buff bonus applies here. RichCat doubles the amount only when
        // OfflineFlag is true, so 500 offline gold becomes 1000 while 500 store gold stays 500.
        if (m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.RichCat] == true && OfflineFlag == true)
        {
            gold *= 2;
        }
        m_nGold += gold;
        m_nAccGold += gold;

        if (CountUILabel[0] != null)
        {
            CountUILabel[0].text = (string.Format(GoldFormat, m_nGold));
        }

        if (GetAchievementCompleteFlag(DefineEnum.AchievementConditionType.GetTotalGold) == false)
            UpAddAchievementCount(DefineEnum.AchievementConditionType.GetTotalGold);

        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTabGoldCheck);
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillGoldCheck);

        bool isCharacterUpgradePossible = isUpgradePossible();
        for (int i = 0; i < (int)DefineEnum.RuneType.Max; i++)
        {
            if (DataManager.instance.isPossibleRuneLevelup((DefineEnum.RuneType)i))
            {
                isCharacterUpgradePossible = true;
                break;
            }
        }
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isCharacterUpgradePossible);
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, isSkillUpgradePossible());
    }

    public void UseGold(long gold)
    {
        // The balance is not compared with the cost; that check is left to callers, as in
        // SkillAutoUpgrade, which only picks skills costing at most m_nGold. m_nAccGold is
        // untouched, so spending never lowers the GetTotalGold count.
        m_nGold -= gold;
        CountUILabel[0].text = (string.Format(GoldFormat, m_nGold));

        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTabGoldCheck);
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillGoldCheck);

        bool isCharacterUpgradePossible = isUpgradePossible();
        for (int i = 0; i < (int)DefineEnum.RuneType.Max; i++)
        {
            if (DataManager.instance.isPossibleRuneLevelup((DefineEnum.RuneType)i))
            {
                isCharacterUpgradePossible = true;
                break;
            }
        }
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, isCharacterUpgradePossible);
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL, isSkillUpgradePossible());
    }

    public void AddMagicStone(int stone, bool AchievementFlag)
    {
        // Every grant adds to the balance and to m_nAccMagicStone. Only grants with
        // AchievementFlag set also add to m_nBuyAccMagicStone, the value the BuyMagicStone
        // achievement reads.
        m_nMagicStone += stone;
        m_nAccMagicStone += stone;

        if (CountUILabel[1] != null)
        {
            CountUILabel[1].text = string.Format(GoldFormat,m_nMagicStone);
        }

        if (AchievementFlag == true)
        {
            m_nBuyAccMagicStone += stone;
            UpAddAchievementCount(DefineEnum.AchievementConditionType.BuyMagicStone);
        }

        // PosionButtonX is hidden on every grant. UseMagicStone shows it again when the balance
        // reaches exactly zero.
        GM.PosionButtonX.SetActive(false);        
        // DB Value //
        HDLogger.Instance.Value(LogValues.GEM, m_nMagicStone);
        // DB End //
    }

    public void UseMagicStone(int stone)
    {
        // When the balance is below stone, nothing is spent, shown or logged.
        if (m_nMagicStone >= stone)
        {
            m_nMagicStone -= stone;
            CountUILabel[1].text = string.Format(GoldFormat, m_nMagicStone);
            // DB Value //
            HDLogger.Instance.Value(LogValues.GEM, m_nMagicStone);
            // DB End //

            if (m_nMagicStone == 0)
            {
                GM.PosionButtonX.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Finds the row whose nType is index and whose nTypeIndex equals the equipped index in
    /// m_vEquipStorage, then scales nAbilityValue. Weapon, Armor and Shield use 0.01 (150 gives
    /// 1.5) and Helmet uses 0.001 (150 gives 0.15). Other types, or no matching row, give 0.
    /// </summary>
    public float GetEquipAbility(int index)
    {
        for (int i = 0; i < vEquipmentData.Count; i++)
        {
            if (vEquipmentData[i].nType == index)
            {
                if (vEquipmentData[i].nTypeIndex == m_vEquipStorage[(DefineEnum.EquipmentType)index])
                {
                    switch ((DefineEnum.EquipmentType)index)
                    {
                        case DefineEnum.EquipmentType.Weapon:
                        case DefineEnum.EquipmentType.Armor:
                        case DefineEnum.EquipmentType.Shield:
                            return (vEquipmentData[i].nAbilityValue * 0.01f);                            
                        case DefineEnum.EquipmentType.Helmet:
                            return (vEquipmentData[i].nAbilityValue * 0.001f);                            
                    }
                }
            }
        }
        return 0f;
    }

    /// <summary>
    /// Same lookup as GetEquipAbility but returns the whole row. With no match, the caller gets a
    /// newly constructed EquipmentData, not null.
    /// </summary>
    public DefineStruct.EquipmentData GetEquipToIndex(int index)
    {
        DefineStruct.EquipmentData data = new DefineStruct.EquipmentData();
        for (int i = 0; i < vEquipmentData.Count; i++)
        {
            if (vEquipmentData[i].nType == index)
            {
                if (vEquipmentData[i].nTypeIndex == m_vEquipStorage[(DefineEnum.EquipmentType)index])
                {
                    return vEquipmentData[i];
                }
            }
        }
        return data;
    }

    public int GetEquipDataCount(DefineEnum.EquipmentType type)
    {
        int count = 0;
        for (int i = 0; i < vEquipmentData.Count; i++)
        {
            if (vEquipmentData[i].nType == (int)type)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Matches an explicit index rather than the equipped one and returns string.Empty when no row
    /// matches. EquipmentInitialize, SetEquip and UpgradeEquip pass this name to EquipmentManager.
    /// </summary>
    public string GetEquipDataSpriteName(DefineEnum.EquipmentType type, int index)
    {
        for (int i = 0; i < vEquipmentData.Count; i++)
        {
            if (vEquipmentData[i].nType == (int)type)
            {
                if (vEquipmentData[i].nTypeIndex == index)
                {
                    return vEquipmentData[i].nImageIndex;
                }
            }
        }
        return string.Empty;
    }

    public DefineStruct.EquipmentData GetEquipLocalData(DefineEnum.EquipmentType type, int index)
    {
        DefineStruct.EquipmentData data = new DefineStruct.EquipmentData();
        for (int i = 0; i < vEquipmentData.Count; i++)
        {
            if (vEquipmentData[i].nType == (int)type)
            {
                if (vEquipmentData[i].nTypeIndex == index)
                {
                    return vEquipmentData[i];
                }
            }
        }
        return data;
    }

    /// <summary>
    /// Collects the nTypeIndex of every row with this type and grade and returns one at random. Int
    /// Random.Range excludes the upper bound, so each collected index is equally likely. At least
    /// one such row must exist; with none, vList[0] is out of range.
    /// </summary>
    public int GetEquipLocalDataToGade(DefineEnum.EquipmentType type, int Grade)
    {
        List<int> vList = new List<int>();

        for (int i = 0; i < vEquipmentData.Count; i++)
        {
            if (vEquipmentData[i].nType == (int)type)
            {
                if (vEquipmentData[i].nGrade == Grade)
                {
                    vList.Add(vEquipmentData[i].nTypeIndex);
                }
            }
        }
        int CheckRandom = Random.Range(0, vList.Count);

        return vList[CheckRandom];
    }

    /// <summary>
    /// Pushes every slot's stored index to EquipmentManager. The last argument groups indices ten
    /// at a time: Mathf.CeilToInt((index + 1) / 10f) gives 1 for indices 0 to 9, 2 for 10 to 19,
    /// and so on.
    /// </summary>
    public void EquipmentInitialize()
    {
        for (int i = 0; i < (int)DefineEnum.EquipmentType.Max; i++)
        {
            EquipmentManager.GetInstance().EquipmentChangeEx(
                (DefineEnum.EquipmentType)i,
                GetEquipDataSpriteName((DefineEnum.EquipmentType)i, m_vEquipStorage[(DefineEnum.EquipmentType)i]),                
                Mathf.CeilToInt((m_vEquipStorage[(DefineEnum.EquipmentType)i] + 1) / 10f));
        }
    }

    public void SetEquip(DefineEnum.EquipmentType type, int index)
    {
        // The index is stored first because the sprite lookup and the grouping value both read
        // m_vEquipStorage[type].
        m_vEquipStorage[type] = index;
        EquipmentManager.GetInstance().EquipmentChangeEx(
                type,
                GetEquipDataSpriteName(type, m_vEquipStorage[type]),
                Mathf.CeilToInt((m_vEquipStorage[type] + 1) / 10f));
    }

    public void UpgradeEquip(DefineEnum.EquipmentType type)
    {
        // Moves the slot to the next table index, refreshes it with the same sprite and grouping
        // rule as SetEquip, and restarts the equipment fairy tip timer.
        m_vEquipStorage[type]++;
        EquipmentManager.GetInstance().EquipmentChangeEx(
                type,
                GetEquipDataSpriteName(type, m_vEquipStorage[type]),
                Mathf.CeilToInt((m_vEquipStorage[type] + 1) / 10f));

        FairyTipTimeReset(DefineEnum.FairyTipType.Equipment);
    }

    public int GetHighEquipmentLevel()
    {
        // Starting from 0 means the result is never below 0, even if every slot holds a negative
        // index.
        int highLevel = 0;
        for (int i = 0; i < (int)DefineEnum.EquipmentType.Max; i++)
        {
            if (highLevel < m_vEquipStorage[(DefineEnum.EquipmentType)i])
            {
                highLevel = m_vEquipStorage[(DefineEnum.EquipmentType)i];
            }
        }
        return highLevel;
    }      

    // Achievement start //
    public void UpAddAchievementCount(DefineEnum.AchievementConditionType cType)
    {
        // Most cases pre-increment a counter, so each call records one event. TotalPlayTime,
        // GetTotalGold, BuyMagicStone and WaveClear instead read a running total. MonsterKill and
        // SkillUse also feed special missions. Five cases check a band of vGPAchievementInfo
        // entries.
        long FinalStatValue = 0;

        switch (cType)
        {
            case DefineEnum.AchievementConditionType.TotalPlayTime:
                FinalStatValue = (int)TotalPlayTime;
                // The GPAchievementCheck bands are half-open and do not overlap: 0–9 MonsterKill,
                // 10–19 WaveClear, 20–24 Death, 25–34 TotalPlayTime, 35–44 BuyEquipment.
                GPAchievementCheck(25, 35, (int)FinalStatValue);
                break;
            case DefineEnum.AchievementConditionType.GetTotalGold:
                FinalStatValue = m_nAccGold;
                break;
            case DefineEnum.AchievementConditionType.AchievementClear:
                // AchievementClear counts claimed steps, because SetNextAchievement calls this
                // method each time a chain moves on.
                FinalStatValue = ++m_nAchievementCompleteCount;
                break;
            case DefineEnum.AchievementConditionType.BuyMagicStone:
                FinalStatValue = m_nBuyAccMagicStone;
                break;
            case DefineEnum.AchievementConditionType.CharacterUpgrade:
                FinalStatValue = ++m_nCharacterUpgradeCount;
                break;
            case DefineEnum.AchievementConditionType.Death:
                FinalStatValue = ++m_nDeathCount;
                GPAchievementCheck(20, 25, (int)FinalStatValue);
                break;
            case DefineEnum.AchievementConditionType.DeathAfterLive:
                FinalStatValue = ++m_nDeathAfterLiveCount;
                break;
            case DefineEnum.AchievementConditionType.GetItem:
                FinalStatValue = ++m_nGetItemCount;
                break;
            case DefineEnum.AchievementConditionType.GetTreasureBox:
                FinalStatValue = ++m_nTreasureBoxGetCount;
                break;
            case DefineEnum.AchievementConditionType.BuyEquipment:
                FinalStatValue = ++m_nEquipmentUpgradeCount;
                GPAchievementCheck(35, 45, (int)FinalStatValue);
                break;
            case DefineEnum.AchievementConditionType.MonsterKill:
                AddSpecialMissionValue(DefineEnum.SpecialMissionType.MonsterHunt, 1);
                FinalStatValue = ++m_nMonsterKillCount;
                GPAchievementCheck(0, 10, (int)FinalStatValue);
                break;
            case DefineEnum.AchievementConditionType.SkillUpgrade:
                FinalStatValue = ++m_nSkillUpgradeCount;
                break;
            case DefineEnum.AchievementConditionType.SkillUse:
                AddSpecialMissionValue(DefineEnum.SpecialMissionType.SkillUse, 1);
                FinalStatValue = ++m_nSkillUseCount;
                break;
            case DefineEnum.AchievementConditionType.TouchHeal:
                FinalStatValue = ++m_nTouchHealCount;
                break;
            case DefineEnum.AchievementConditionType.WatchAD:
                FinalStatValue = ++m_nWatchAdCount;
                break;
            case DefineEnum.AchievementConditionType.WaveClear:
                // The count is one below m_nLastPlayWave, so a last played wave of 12 reports 11.
                FinalStatValue = m_nLastPlayWave - 1;
                GPAchievementCheck(10, 20, (int)FinalStatValue);
                break;
        }

        // Local Repeat Achievement //
        if (m_vAchievementData[cType].nRewardConditionCount < m_vAchievementData[cType].nRewardConditionCountMax)
        {
            // The stored count is written only while it is below the maximum, so it stays fixed
            // once the goal is reached until SetNextAchievement swaps in the next step. It takes
            // the live value rather than adding one: a kill count of 49 against a maximum of 50
            // becomes 50 here.
            m_vAchievementData[cType].nRewardConditionCount = FinalStatValue;

            // The ACHIEVEMENT flag and the completion pop-up fire only when the stored count
            // equals the maximum exactly.
            if (m_vAchievementData[cType].nRewardConditionCount == m_vAchievementData[cType].nRewardConditionCountMax)
            {                
                SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, true);                
                StartAchievementPop("\"" + HDTextLanguage.TextManager.instance.GetText(m_vAchievementData[cType].strName) + "\" "
                    + HDTextLanguage.TextManager.instance.GetText("Common_Complete"));
            }
        }

        // The list cell for this type is refreshed on every call, even when the stored count no
        // longer changes.
        ListManager.GetInstance().UpgradeAllCellAchievement(DefineEnum.ListViewType.AchievementSolo, cType);
    }

    /// <summary>
    /// For each entry in the range that is not yet complete and whose nRewardCondition is met, sets
    /// bCompleteFlag and, if the player is logged in, unlocks its strCode through
    /// GooglePlayManager. The flag is set either way, so this method sends each unlock at most
    /// once.
    /// </summary>
    private void GPAchievementCheck(int start, int end, int Value)
    {
        for (int i = start; i < end; i++)
        {
            if (vGPAchievementInfo[i].bCompleteFlag == false && Value >= vGPAchievementInfo[i].nRewardCondition)
            {
                vGPAchievementInfo[i].bCompleteFlag = true;

                if (HDSocial.SocialManager.instance.m_bLoginFlag)
                {
                    SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById(vGPAchievementInfo[i].strCode);
                }
            }
        }
    }

    /// <summary>
    /// Reads the same sources as UpAddAchievementCount without incrementing them, so
    /// isCompleteAchievement and the claim loop can poll it freely. Types with no case give 0.
    /// </summary>
    public long GetAchievementNowCount(DefineEnum.AchievementConditionType cType)
    {
        switch (cType)
        {
            case DefineEnum.AchievementConditionType.TotalPlayTime:
                return (int)TotalPlayTime;
            case DefineEnum.AchievementConditionType.GetTotalGold:
                return m_nAccGold;
            case DefineEnum.AchievementConditionType.AchievementClear:
                return m_nAchievementCompleteCount;
            case DefineEnum.AchievementConditionType.BuyMagicStone:
                return m_nBuyAccMagicStone;
            case DefineEnum.AchievementConditionType.CharacterUpgrade:
                return m_nCharacterUpgradeCount;
            case DefineEnum.AchievementConditionType.Death:
                return m_nDeathCount;
            case DefineEnum.AchievementConditionType.DeathAfterLive:
                return m_nDeathAfterLiveCount;
            case DefineEnum.AchievementConditionType.GetItem:
                return m_nGetItemCount;
            case DefineEnum.AchievementConditionType.GetTreasureBox:
                return m_nTreasureBoxGetCount;
            case DefineEnum.AchievementConditionType.BuyEquipment:
                return m_nEquipmentUpgradeCount;
            case DefineEnum.AchievementConditionType.MonsterKill:
                return m_nMonsterKillCount;
            case DefineEnum.AchievementConditionType.SkillUpgrade:
                return m_nSkillUpgradeCount;
            case DefineEnum.AchievementConditionType.SkillUse:
                return m_nSkillUseCount;
            case DefineEnum.AchievementConditionType.TouchHeal:
                return m_nTouchHealCount;
            case DefineEnum.AchievementConditionType.WatchAD:
                return m_nWatchAdCount;
            case DefineEnum.AchievementConditionType.WaveClear:
                return m_nLastPlayWave - 1;
        }

        return 0;
    }

    public bool GetAchievementCompleteFlag(DefineEnum.AchievementConditionType cType)
    {
        return m_vAchievementData[cType].bCompleteFlag;
    }

    /// <summary>
    /// Pays the current step only when its reward type is MAGICSTONE; other reward types pay
    /// nothing through this overload. It then advances the chain, recomputes the ACHIEVEMENT flag
    /// from the new state and saves.
    /// </summary>
    public void GetAchievementReward(DefineEnum.AchievementConditionType cType)
    {        
        if (m_vAchievementData[cType].eRewardType == DefineEnum.AchievementRewardType.MAGICSTONE)
        {
            AddMagicStone(m_vAchievementData[cType].nRewardCount, false);        
        }

        SetNextAchievement(cType);
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward());
        FairyTipTimeReset(DefineEnum.FairyTipType.Achievement);
        SaveDataFile();
    }

    public int GetAchievementReward(GameObject parentObject, bool objectFlyFlag = true)
    {
        int GoldResultValue = 0;
        DefineEnum.AchievementConditionType checkType = DefineEnum.AchievementConditionType.MonsterKill;

        // Picks the first of the 16 condition types, in enum order, whose chain is open and whose
        // live count has reached the step maximum. If none qualifies, checkType keeps its
        // MonsterKill default.
        for (int i = 0; i < 16; i++)
        {
            if (m_vAchievementData[(DefineEnum.AchievementConditionType)i].bCompleteFlag == false)
            {
                if (GetAchievementNowCount((DefineEnum.AchievementConditionType)i) >=
                    m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCountMax)
                {
                    checkType = (DefineEnum.AchievementConditionType)i;
                    break;
                }
            }
        }

        // Magic stone rewards are granted here, through the flying pickup or directly through
        // AddMagicStone. Any other reward is returned as gold, so GetCompleteAchievement can sum
        // it and pay once.
        if (m_vAchievementData[checkType].eRewardType == DefineEnum.AchievementRewardType.MAGICSTONE)
        {
            if (objectFlyFlag)
                instance.AchievementCreateMagicStone(m_vAchievementData[checkType].nRewardCount, parentObject);
            else
                AddMagicStone(m_vAchievementData[checkType].nRewardCount, false);
        }
        else
        {
            GoldResultValue = m_vAchievementData[checkType].nRewardCount;
        }
        SetNextAchievement(checkType);
        FairyTipTimeReset(DefineEnum.FairyTipType.Achievement);
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward());
        return GoldResultValue;
    }

    public void GetCompleteAchievement(GameObject parentObject, bool objectFlyFlag = true)
    {
        int GoldResultValue = 0;
        // Each pass claims one step and advances its chain. If the live count also meets the next
        // step's maximum, that chain is claimed again on a later pass. A chain with no next row is
        // marked complete and drops out of the scan.
        while (isCompleteAchievement())
        {
            GoldResultValue += instance.GetAchievementReward(parentObject, objectFlyFlag);
        }

        // The summed gold is paid once: as a coin effect when objectFlyFlag is set, otherwise
        // through StoreAndAchievAddGold with OfflineFlag false, so RichCat does not double it.
        if (GoldResultValue != 0 && objectFlyFlag)
            instance.AchievementCreateCoin(GoldResultValue, parentObject);
        else if (GoldResultValue != 0 && !objectFlyFlag)
            DataManager.instance.StoreAndAchievAddGold(GoldResultValue, false);

        SaveDataFile();
    }

    public void SkillAutoUpgrade()
    {
        int NextIndex = 0;
        int nextCost = 0;

        // Each pass buys one skill level. The inner scan finds the cheapest unlocked, affordable
        // skill, using a nextCost of 0 to mean none found yet. With 100 gold and costs of 50, 30
        // and 80, the 30-cost skill is bought first, leaving 70 for the next pass.
        while (isSkillUpgradePossible())
        {
            nextCost = 0;
            for (int i = 0; i < m_vHeroSkillData.Count; i++)
            {
                // As in isSkillUpgradePossible, a skill one level below its top is not picked.
                if (m_vHeroSkillData[i].bSkillUnlockStateFlag == true && m_vHeroSkillData[i].nSkillUpCost <= m_nGold
                    && m_vHeroSkillData[i].nSkillLevel + 1 < SkillUpgradeMax[i])
                {
                    if (nextCost == 0 || nextCost > m_vHeroSkillData[i].nSkillUpCost)
                    {
                        nextCost = m_vHeroSkillData[i].nSkillUpCost;
                        NextIndex = i;
                    }
                }
            }            

            if (nextCost != 0)
            {
                // UseGold lowers m_nGold, which the next scan and isSkillUpgradePossible both
                // read, and refreshes the gold cells and flags.
                UseGold(m_vHeroSkillData[NextIndex].nSkillUpCost);
                SkillUpgrade(m_vHeroSkillData[NextIndex].nIndex, m_vHeroSkillData[NextIndex].nSkillLevel + 1);
                ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillUnlockCheck);
            }
        }
    }

    private bool isCompleteAchievement()
    {
        // Uses the same open-and-reached test as the claim scan in GetAchievementReward, so the
        // loop in GetCompleteAchievement stops exactly when no step is claimable.
        for (int i = 0; i < 16; i++)
        {
            if (m_vAchievementData[(DefineEnum.AchievementConditionType)i].bCompleteFlag == false)
            {
                if (GetAchievementNowCount((DefineEnum.AchievementConditionType)i) >=
                    m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCountMax)
                {                    
                    return true;
                }
            }
        }
        return false;
    }

    public void SetNextAchievement(DefineEnum.AchievementConditionType cType)
    {
        // The next step is the table row with the same nIndex and an nOrder one higher. It
        // replaces the stored entry, and the step is counted under AchievementClear before
        // AchievementTitleCallback runs, so the callback sees the new count. Without a next row,
        // the entry is only marked complete.
        for (int i = 0; i < vAchievementInfo.Count; i++)
        {
            if (vAchievementInfo[i].nIndex == m_vAchievementData[cType].nIndex
                && vAchievementInfo[i].nOrder == m_vAchievementData[cType].nOrder + 1)
            {
                m_vAchievementData[cType] = vAchievementInfo[i];
                UpAddAchievementCount(DefineEnum.AchievementConditionType.AchievementClear);

                if (AchievementTitleCallback != null)
                    AchievementTitleCallback();

                return;
            }
        }

        m_vAchievementData[cType].bCompleteFlag = true;
    }

    public bool GetIsPossibleAchievementReward()
    {
        for (int i = 0; i < m_vAchievementData.Count; i++)
        {
            // Tests the stored nRewardConditionCount, not the live count used by
            // isCompleteAchievement. A special mission also counts when one is available and its
            // progress has reached the current mission's target.
            if (m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCount >=
                m_vAchievementData[(DefineEnum.AchievementConditionType)i].nRewardConditionCountMax &&
                m_vAchievementData[(DefineEnum.AchievementConditionType)i].bCompleteFlag == false)
            {                
                return true;
            }
        }

        if (GetPossibleSpecialMission() && nNowMissionCompleteValue >= m_vSpecialMissionList[nNowMissionIndex].nMissionCompleteValue)
            return true;

        return false;
    }

    public void AchievementInitialize()
    {
        for (int i = 0; i < m_vAchievementData.Count; i++)
        {
            for (int j = 0; j < vAchievementInfo.Count; j++)
            {
                // After loading, each open entry becomes the table row with the same nIndex and
                // nOrder. Completed entries keep their stored data.
                if (m_vAchievementData[(DefineEnum.AchievementConditionType)i].bCompleteFlag == false)
                {
                    if (vAchievementInfo[j].nIndex == m_vAchievementData[(DefineEnum.AchievementConditionType)i].nIndex &&
                    vAchievementInfo[j].nOrder == m_vAchievementData[(DefineEnum.AchievementConditionType)i].nOrder)
                    {
                        m_vAchievementData[(DefineEnum.AchievementConditionType)i] = vAchievementInfo[j];
                    }
                }
            }
        }
    }

    public string GetAchievementTitleString()
    {
        int index = 0;

        for (int i = 0; i < vAchievementTitleInfo.Count; i++)
        {
            // Keeps the last index whose threshold the count strictly exceeds, then steps back
            // one. With thresholds 0, 5 and 10, counts 0 to 10 give entry 0 and 11 or more give
            // entry 1. The list must not be empty.
            if (m_nAchievementCompleteCount > vAchievementTitleInfo[i].nNeedAchievementCount)
            {
                index = i;
            }
        }

        if (index == 0)
        {
            return vAchievementTitleInfo[index].strText;
        }
        else
        {
            return vAchievementTitleInfo[index - 1].strText;
        }
    }

    public DefineStruct.AchievementTitleInfo GetAchievementTitle()
    {
        int index = 0;

        for (int i = 0; i < vAchievementTitleInfo.Count; i++)
        {
            // Uses >= and stores the index after the last threshold met. With thresholds 0, 5 and
            // 10 and a count of 7, entry 2 is returned. That is a different entry from
            // GetAchievementTitleString for the same count. At or past the last threshold, the
            // last entry is returned.
            if (m_nAchievementCompleteCount >= vAchievementTitleInfo[i].nNeedAchievementCount)
            {
                index = i + 1;
            }
        }

        return vAchievementTitleInfo[Mathf.Min(index, vAchievementTitleInfo.Count - 1)];
    }
    // Achievement end //

    public bool GetAttackPossibleMonster()
    {
        for (int i = 0; i < MonsterManager.Count; i++)
        {
            // True as soon as any monster is in ATTACK or ATTACKING state or has isTrigger set.
            if (MonsterManager[i].Stat.CharacterState == DefineEnum.CharacterState.ATTACK ||
                MonsterManager[i].Stat.CharacterState == DefineEnum.CharacterState.ATTACKING ||
                MonsterManager[i].isTrigger == true )
            {
                return true;
            }
        }
        return false;
    }

    public void AttackOneMonster(float attackDamage, bool isCritical = false, bool OneShotFlag = false)
    {
        if (MonsterAttackList.Count == 0)
            return;

        // Only the monster at the front of MonsterAttackList is hit. It is found in MonsterManager
        // by UnitCreateNumber, and every managed entry with that number takes the damage.
        for (int i = 0; i < MonsterManager.Count; i++)
        {
            if (MonsterManager[i] != null && MonsterManager[i].UnitCreateNumber == MonsterAttackList[0].UnitCreateNumber)
            {
                MonsterManager[i].DamageMonster(attackDamage, isCritical, OneShotFlag);
            }
        }
    }

    public bool AttackOnePunchMonster(float attackDamage)
    {
        if (MonsterAttackList.Count == 0)
            return false;

        for (int i = 0; i < MonsterManager.Count; i++)
        {
            // Deals no damage and only reports whether this hit would take the front target below
            // zero. Exactly zero does not count: HP 100 with damage 100 gives false, and damage
            // 101 gives true.
            if (MonsterManager[i] != null && MonsterManager[i].UnitCreateNumber == MonsterAttackList[0].UnitCreateNumber &&
                MonsterManager[i].Stat.HP - attackDamage < 0)
            {
                return true;
            }
        }

        return false;
    }

    public void SuperAttackToMonster(MonsterObject mObject)
    {        
        float Att = 0f;
        switch (eGameMode)
        {
            case DefineEnum.GameMode.Single:
                {
                    // Damage is built in order: base sword energy attack, plus the SwordisAngry
                    // ability in Single mode when that skill is on, then the fairy critical
                    // multiplier, then the Attack rune value as a percentage, then
                    // CommonHeader.SuperFairySuperAttack.
                    Att = (m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].bSkillUseFlag)
                        ? HeroManager[0].Stat.SwordEnergyAtt + m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].fSkillAbility
                        : HeroManager[0].Stat.SwordEnergyAtt;                    
                }
            break;
            case DefineEnum.GameMode.Boss:
                {
                    Att = HeroManager[0].Stat.SwordEnergyAtt;
                }
            break;
        }


        bool isCritical = false;

        // The critical roll happens only when the attacker fairy's Revival ability is nonzero.
        // Random.Range(0, 100) gives 0 to 99, so a chance value of 25 crits on 25 of the 100
        // outcomes.
        if (GetFairyAbility(DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.Revival) != 0f &&
            Random.Range(0, 100) < CH.FairyCriticalAttackChancePercent)
        {
            Att *= CH.FairyCriticalAttackAddPercent;
            isCritical = true;
        }

        // The rune bonus comes after the critical multiplier and so scales it too: a base of 100,
        // a multiplier of 2 and a rune value of 10 give 200, then 220.
        Att += Att * GetRuneAbillityValue(DefineEnum.RuneType.Attack, 0) * 0.01f;
        Att *= CommonHeader.SuperFairySuperAttack;
        
        AttackOneMonsters(Att, mObject, isCritical);
    } 

    /// <summary>
    /// Same damage steps as SuperAttackToMonster, without the final SuperFairySuperAttack factor.
    /// </summary>
    public void AttackMonster(MonsterObject mObject)
    {
        float Att = 0f;
        switch (eGameMode)
        {
            case DefineEnum.GameMode.Single:
                {
                    Att = (m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].bSkillUseFlag)
                        ? HeroManager[0].Stat.SwordEnergyAtt + m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].fSkillAbility
                        : HeroManager[0].Stat.SwordEnergyAtt;
                }
            break;
            case DefineEnum.GameMode.Boss:
                {
                    Att = HeroManager[0].Stat.SwordEnergyAtt;
                }
            break;
        }
        

        bool isCritical = false;

        if (GetFairyAbility(DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.Revival) != 0f &&
            Random.Range(0, 100) < CH.FairyCriticalAttackChancePercent)
        {            
            Att *= CH.FairyCriticalAttackAddPercent;
            isCritical = true;            
        }

        Att += Att * GetRuneAbillityValue(DefineEnum.RuneType.Attack, 0) * 0.01f;
        AttackOneMonsters(Att, mObject, isCritical);
    }


    public void AttackBonusMissileMonster(MonsterObject mObject)
    {
        float Att = 0f;
        switch (eGameMode)
        {
            case DefineEnum.GameMode.Single:
                {
                    Att = (m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].bSkillUseFlag)
                        ? HeroManager[0].Stat.SwordEnergyAtt + m_vHeroSkillData[(int)DefineEnum.SkillType.SwordisAngry].fSkillAbility
                        : HeroManager[0].Stat.SwordEnergyAtt;
                }
            break;
            case DefineEnum.GameMode.Boss:
                {
                    Att = HeroManager[0].Stat.SwordEnergyAtt;
                }
            break;
        }

        bool isCritical = false;        

        if (GetFairyAbility(DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.Revival) != 0f &&
            Random.Range(0, 100) < CH.FairyCriticalAttackChancePercent)
        {
            Att *= CH.FairyCriticalAttackAddPercent;
            isCritical = true;
        }

        Att += Att * GetRuneAbillityValue(DefineEnum.RuneType.Attack, 0) * 0.01f;

        // The damage matches AttackMonster. The only difference is the BonusMissile flag passed on
        // to MissileDamageMonster.
        AttackOneMonsters(Att, mObject, isCritical, true);
    }

    public void AttackOneMonsters(float attackDamage, MonsterObject mObject, bool isCritical = false, bool BonusMissile = false)
    {
        // A null target is ignored. Otherwise every managed monster whose UnitCreateNumber matches
        // takes the hit through MissileDamageMonster.
        if (mObject == null)
            return;

        for (int i = 0; i < MonsterManager.Count; i++)
        {
            if (MonsterManager[i] != null && MonsterManager[i].UnitCreateNumber == mObject.UnitCreateNumber)
            {
                MonsterManager[i].MissileDamageMonster(attackDamage, isCritical, BonusMissile);
            }
        }
    }

    public void AttackAllMonsterInScreen()
    {
        // Damage is the hero's Att times the AreaOfEffectAttack ability, read without checking
        // bSkillUseFlag. Only monsters that Util reports on screen are hit.
        float Att = HeroManager[0].Stat.Att * m_vHeroSkillData[(int)DefineEnum.SkillType.AreaOfEffectAttack].fSkillAbility;

        for (int i = 0; i < MonsterManager.Count; i++)
        {
            if (MonsterManager[i] != null && Util.instance.isObjectInScreen(MonsterManager[i].gameObject))
            {
                MonsterManager[i].AllAttackDamageMonster(Att);
            }
        }
    }

    public bool isPossibleAllMonsterAttackInScreen()
    {
        // The total count test only skips the scan when there are too few monsters at all; the
        // on-screen count decides. With a threshold of 3 and five monsters, two of them on screen,
        // the result is false.
        if (MonsterManager.Count >= CommonHeader.GetInstance().AutoSkillAllDamageMonsterCount)
        {
            int count = 0;

            for (int i = 0; i < MonsterManager.Count; i++)
            {
                if (MonsterManager[i] != null && Util.instance.isObjectInScreen(MonsterManager[i].gameObject))
                {
                    count++;
                }
            }

            if (count >= CommonHeader.GetInstance().AutoSkillAllDamageMonsterCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public void FreezeAllMonsterInScreen()
    {
        for (int i = 0; i < MonsterManager.Count; i++)
        {
            if (MonsterManager[i] != null && Util.instance.isObjectInScreen(MonsterManager[i].gameObject))
            {
                MonsterManager[i].Freeze();
            }
        }
    }

    public void AttackHeroToMonster(float attackDamage, MonsterObject MObject, bool CriticalFlag = false)
    {
        // Applies a monster's hit to the hero. Dodged hits show a miss effect and return before
        // the HeroDamage special mission is counted.
        if (CommonHeader.GetInstance().HeroInvincibility == true)
        {
            return;
        }

        // Random.Range(0, 101) gives 0 to 100, so a Dex of 30 dodges on 30 of 101 outcomes.
        if (Random.Range(0, 101) < HeroManager[0].Stat.Dex)
        {
            EffectManager.instance.HudEffect(DefineEnum.EffectType.HeroMissEffect, HeroManager[0].transform);
            return;
        }

        AddSpecialMissionValue(DefineEnum.SpecialMissionType.HeroDamage, 1);

        float fDamage = 0f;
        float Deffensive = HeroManager[0].Stat.Def;
        
        switch (eGameMode)
        {
            case DefineEnum.GameMode.Single:
                {                    
                    // In Single mode, the HeroDefUp skill multiplies defense before the
                    // comparison. Boss mode uses the base value.
                    if (m_vHeroSkillData[(int)DefineEnum.SkillType.HeroDefUp].bSkillUseFlag)
                    {
                        Deffensive *= CommonHeader.GetInstance().SkillHeroDefUp;
                    }                    
                }
            break;
            case DefineEnum.GameMode.Boss:
            break;
        }

        // Damage is attack minus defense, with a flat 10 whenever defense is at least the attack.
        // Attack 80 against defense 60 deals 20, and attack 50 against defense 60 deals 10.
        if (Deffensive < attackDamage)
        {
            fDamage = attackDamage - Deffensive;
        }
        else
        {
            fDamage = 10;
        }

        // The float is truncated to long, so 20.9 damage removes 20 HP.
        HeroManager[0].Stat.HP -= (long)fDamage;

        // This method only clears PerfectClearFlag; once HP drops below PerfectClearHP, it is
        // never set again here.
        if (PerfectClearFlag == true && HeroManager[0].Stat.HP < PerfectClearHP)
        {
            PerfectClearFlag = false;
        }

        if (!CriticalFlag)
            EffectManager.instance.HudEffect(DefineEnum.EffectType.HeroDamageText, HeroManager[0].transform, (int)fDamage);
        else
            EffectManager.instance.HudEffect(DefineEnum.EffectType.MonsterCriticalEffect, HeroManager[0].transform, (int)fDamage);

        // The DYING transition and the death log happen once, while the hero is neither DIE nor
        // DYING. Every other case, including a hit on a hero who is already dying, takes the else
        // branch and lets the attacking monster use its skill attack.
        if (HeroManager[0].Stat.HP < 1 && HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE &&
             HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING)
        {
            HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.DYING;
            // Log //
            HDLogger.Instance.Event(LogEventCategory.DEAD, LogEventItem.DEAD_WAVE, m_nNowWave.ToString());
            // Log End //
        }
        else
        {
            MObject.SkillAttack();
        }
    }
}
