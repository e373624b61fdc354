/*
 * Handles the reward and upgrade side of play: skill upgrades and unlocks, equipment materials and
 * upgrades, boss-stage scaling, timed store buffs, and spawning of dropped items, runes, tickets
 * and coins. Changes to equipment materials go through one sequence: update the count, refresh the
 * equipment list, reset the equipment badge from isEquipUpgradePossible, then SaveDataFile. A buff
 * keeps its remaining seconds in m_vStoreBuffData, and one BuffItemActive coroutine per buff
 * counts it down and undoes its effect when it ends. Spawned drops are parented under CoinParent
 * and keep collisions only with their own ground. Items, runes and tickets are also kept in lists
 * so ItemAllDelete and ItemFastGetAll can sweep them later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class DataManager : MonoBehaviour
{

/// <summary>
/// Upgrades the skill at index by one level if vHeroSkillUpgradeInfo has a row for that skill at
/// its current level. It returns true only when the skill can still be upgraded afterwards. It also
/// returns false when no row matches, so a false result does not show whether the level changed.
/// </summary>
public bool SkillUpgrade (int index, int level)
    {
        for (int i = 0; i < vHeroSkillUpgradeInfo.Count; i++)
        {
            if (vHeroSkillUpgradeInfo [i].nSkillIndex == index)
            {
                if (vHeroSkillUpgradeInfo [i].nSkillLevel == level)
                {
                    // The first matching row wins. The level is raised before SetSkillInitialize,
                    // so the refreshed skill values already use the new level.
                    m_vHeroSkillData [index].nSkillLevel++;
                    
                    SetSkillInitialize ();

                    UpAddAchievementCount (DefineEnum.AchievementConditionType.SkillUpgrade);

                    // This cap test matches isSkillUpgradePossible. With SkillUpgradeMax 5, going
                    // from level 3 to 4 gives 4 + 1 == 5, so the upgrade happens but the method
                    // returns false and the fairy tip timer is not reset.
                    if (SkillUpgradeMax [index] == m_vHeroSkillData [index].nSkillLevel + 1)
                    {
                        return false;
                    }


                    FairyTipTimeReset (DefineEnum.FairyTipType.SkillLevelUp);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Unlocks any locked skill whose required hero stat level has reached nUnlockCount. Each
    /// unlock type reads a different stat: attack, sword, HP, defence, critical or recovery. An
    /// unlock type not listed in the switch is never unlocked here.
    /// </summary>
    public void CheckSkillUnlock ()
    {
        for (int i = 0; i < m_vHeroSkillData.Count; i++)
        {
            switch ((DefineEnum.HeroSkillUnlockType)m_vHeroSkillData [i].nSkillUnlockType)
            {
                case DefineEnum.HeroSkillUnlockType.Att:
                    // The check is "at least". A skill with nUnlockCount 10 and type Att unlocks
                    // as soon as m_nHeroAttLevel reaches 10, and on every later call too while it
                    // is still locked.
                    if (m_vHeroSkillData [i].nUnlockCount <= m_nHeroAttLevel)
                    {
                        // The flag test makes the refresh callback fire once per newly unlocked
                        // skill, not on every call.
                        if (m_vHeroSkillData [i].bSkillUnlockStateFlag == false)
                        {
                            setSkillUpCheckCommonMethod (i);
                        }
                    }
                    break;
                
                case DefineEnum.HeroSkillUnlockType.SwordAtt:
                    if (m_vHeroSkillData [i].nUnlockCount <= m_nHeroSwordLevel)
                    {
                        if (m_vHeroSkillData [i].bSkillUnlockStateFlag == false)
                        {
                            setSkillUpCheckCommonMethod (i);
                        }
                    }
                    break;
                
                case DefineEnum.HeroSkillUnlockType.Hp:
                    if (m_vHeroSkillData [i].nUnlockCount <= m_nHeroHpLevel)
                    {
                        if (m_vHeroSkillData [i].bSkillUnlockStateFlag == false)
                        {
                            setSkillUpCheckCommonMethod (i);
                        }
                    }
                    break;
                
                case DefineEnum.HeroSkillUnlockType.Def:
                    if (m_vHeroSkillData [i].nUnlockCount <= m_nHeroDefLevel)
                    {
                        if (m_vHeroSkillData [i].bSkillUnlockStateFlag == false)
                        {
                            setSkillUpCheckCommonMethod (i);
                        }
                    }
                    break;
                
                case DefineEnum.HeroSkillUnlockType.Critical:
                    if (m_vHeroSkillData [i].nUnlockCount <= m_nHeroCriticalLevel)
                    {
                        if (m_vHeroSkillData [i].bSkillUnlockStateFlag == false)
                        {
                            setSkillUpCheckCommonMethod (i);
                        }
                    }
                    break;
                
                case DefineEnum.HeroSkillUnlockType.Recovery:
                    if (m_vHeroSkillData [i].nUnlockCount <= m_nHeroRecoveryLevel)
                    {
                        if (m_vHeroSkillData [i].bSkillUnlockStateFlag == false)
                        {
                            setSkillUpCheckCommonMethod (i);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Marks the skill as unlocked and lets any listener redraw the skill buttons. The flag is set
    /// first, so the listener already sees the new state.
    /// </summary>
    private void setSkillUpCheckCommonMethod (int index)
    {
        m_vHeroSkillData [index].bSkillUnlockStateFlag = true;
        
        if (SkillButtonRefreshCallback != null)
        {
            SkillButtonRefreshCallback ();
        }
    }

    /// <summary>
    /// Returns true if at least one skill is unlocked, costs no more than the current gold, and is
    /// below its cap. For example, with SkillUpgradeMax 5, level 3 gives 4 &lt; 5, which is true,
    /// and level 4 gives 5 &lt; 5, which is false.
    /// </summary>
    public bool isSkillUpgradePossible ()
    {
            for (int i = 0; i < m_vHeroSkillData.Count; i++)
        {
            if (m_vHeroSkillData [i].bSkillUnlockStateFlag == true)
            {
                if (m_vHeroSkillData [i].nSkillUpCost <= m_nGold)
                {
                    if (m_vHeroSkillData [i].nSkillLevel + 1 < SkillUpgradeMax [i])

                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    //----------------------------------------------
	//		장비
	//----------------------------------------------
	public DefineStruct.DropItemInfo GetDropItemInfo (int index)
    {
        // An index past the end returns a freshly constructed DropItemInfo instead of throwing.
        if (vDropItemInfo.Count <= index)
        {
            return new DefineStruct.DropItemInfo ();
        }

        return vDropItemInfo [index];
    }

    /// <summary>
    /// The index here is a monster index into vMonsterStat. It is not an item index.
    /// </summary>
    public int GetDropItem (int index)
    {
        // The monster's drop item index is checked against vDropItemInfo, but it is then used on
        // m_vHeroItemData. The method relies on the two lists sharing the same indexing.
        if (vDropItemInfo.Count > vMonsterStat [index].nDropItemIndex)
        {
            UpAddAchievementCount (DefineEnum.AchievementConditionType.GetItem);

            // The full nDropItemCount is added at once, then the shared refresh, badge and save
            // steps run.
            m_vHeroItemData [vMonsterStat [index].nDropItemIndex].nItemCount += vMonsterStat [index].nDropItemCount;
            ListManager.GetInstance ().UpgradeAllCell (DefineEnum.ListViewType.EquipmentItemRefresh);
            instance.SetNewButtonActive (DefineEnum.GameNewButtonUIType.EQUIPMENT, instance.isEquipUpgradePossible ());
            SaveDataFile ();

            AddSpecialMissionValue (DefineEnum.SpecialMissionType.EquipMaterial, vMonsterStat [index].nDropItemCount);
            // Returns the amount granted, or 0 when the monster's drop index is out of range.
            return vMonsterStat [index].nDropItemCount;
        }

        return 0;
    }

    /// <summary>
    /// Adds count of material index directly. It uses the same range check and refresh, badge and
    /// save steps as GetDropItem, but does not count toward the special mission.
    /// </summary>
    public void AddDropItem (int index, int count)
    {
        if (vDropItemInfo.Count > index)
        {
            UpAddAchievementCount (DefineEnum.AchievementConditionType.GetItem);

            m_vHeroItemData [index].nItemCount += count;
            ListManager.GetInstance ().UpgradeAllCell (DefineEnum.ListViewType.EquipmentItemRefresh);
            instance.SetNewButtonActive (DefineEnum.GameNewButtonUIType.EQUIPMENT, instance.isEquipUpgradePossible ());
            SaveDataFile ();
        }
    }

    /// <summary>
    /// Returns -1 for an index past the end. Callers comparing the result with a needed count treat
    /// that as "not enough" whenever the need is 0 or more.
    /// </summary>
    public int GetDroptItemCount (int index)
    {
        if (m_vHeroItemData.Count > index)
        {
            return m_vHeroItemData [index].nItemCount;
        }

        return -1;
    }

    /// <summary>
    /// Subtracts without a range or balance check, then refreshes, resets the badge and saves.
    /// Callers must confirm the count first, as EquipmentAutoUpgrade does.
    /// </summary>
    public void UseItem (int nIndex, int nCount)
    {
        m_vHeroItemData [nIndex].nItemCount -= nCount;
        ListManager.GetInstance ().UpgradeAllCell (DefineEnum.ListViewType.EquipmentItemRefresh);
        instance.SetNewButtonActive (DefineEnum.GameNewButtonUIType.EQUIPMENT, instance.isEquipUpgradePossible ());
        SaveDataFile ();
    }


    //----------------------------------------------
	//		보스스테이지
	//----------------------------------------------
	public int GetBossStageUpStepTime ()
    {
        // Sums one TimeStep entry for each step from 0 to BossStageStep. Entries 0 to 4 are used
        // once each, and every step past 4 reuses entry 5. With BossStageStep 7 the result is
        // TimeStep[0..4] plus three times TimeStep[5]. BossStageIndex is 1-based, so stage 1 reads
        // vWorldBossMonsterInfo[0].
        int nTime = 0;

        for (int i = 0; i < BossStageStep + 1; i++)
        {
            if (i < 5)
            {
                nTime += vWorldBossMonsterInfo [BossStageIndex - 1].TimeStep [i];
            }
            else
            {
                nTime += vWorldBossMonsterInfo [BossStageIndex - 1].TimeStep [5];
            }
        }

        return nTime;
    }

    public float GetBossStageUpStepAttack ()
    {
        // Uses the same step accumulation as GetBossStageUpStepTime, but over CrayzyStep.
        float fAttack = 0f;

        for (int i = 0; i < BossStageStep + 1; i++)
        {
            if (i < 5)
            {
                fAttack += vWorldBossMonsterInfo [BossStageIndex - 1].CrayzyStep [i];
            }
            else
            {
                fAttack += vWorldBossMonsterInfo [BossStageIndex - 1].CrayzyStep [5];
            }
        }

        // The sum is scaled by 0.01, so a summed 150 is returned as 1.5.
        return fAttack * 0.01f;
    }

    public float GetBossStageUpStepReward ()
    {
        // Uses the same step accumulation over RewardStep, and the result is scaled by 0.01 the
        // same way.
        float fReward = 0f;

        for (int i = 0; i < BossStageStep + 1; i++)
        {
            if (i < 5)
            {
                fReward += vWorldBossMonsterInfo [BossStageIndex - 1].RewardStep [i];
            }
            else
            {
                fReward += vWorldBossMonsterInfo [BossStageIndex - 1].RewardStep [5];
            }
        }

        return fReward * 0.01f;
    }

    public DefineStruct.MonsterStat GetBossMonsterBasicStat ()
    {
        // Picks the base monster for a boss stage. For stage 12: nKindBossIndexAdd = 1100 / 1000 =
        // 1, and nWave = 1200 % 1000 = 200, so wave 200's monster is read from the block offset
        // by 1 * 170. Stages 10, 20 and 30 are special-cased to 1000 because the modulo would
        // give 0.
        int nKindBossIndexAdd = (BossStageIndex - 1) * 100 / 1000;


        int nWave = 0;
        int nMonsterIndex = 0;

        // Multiples of 10 would give a wave of 0, so they map to the last wave value, 1000.
        if (BossStageIndex * 100 % 1000 == 0)
        {
            nWave = 1000;
        }
        else
        {
            nWave = BossStageIndex * 100 % 1000;
        }

		DefineStruct.WaveData wave = new DefineStruct.WaveData();

        // The loop does not stop at a match, so if several entries share nWave, the last one is
        // used.
        for (int i = 0; i < vWaveData.Count; i++)
        {
            if (vWaveData [i].nWave == nWave)
            {
                wave = vWaveData [i];
            }
        }

        // A wave whose monster index is 169 is read as monster 168.
        if (wave.nMonsterIndex == 169)
        {
            nMonsterIndex = 168;
        }
        else
        {
            nMonsterIndex = wave.nMonsterIndex;
        }

        return vMonsterStat [nMonsterIndex + (nKindBossIndexAdd * 170)];
    }

    /// <summary>
    /// Returns the world boss row for the current 1-based BossStageIndex.
    /// </summary>
    public DefineStruct.WorldBossMonsterInfo GetBossMonsterStat ()
    {
        return vWorldBossMonsterInfo [BossStageIndex - 1];
    }
        
    public void WaveButtonHide ()
    {
        if (WaveButtonCallback != null)
        {
            WaveButtonCallback ();
        }
    }
        
    /// <summary>
    /// The callback fires at most once: it is cleared after each call, so a listener must register
    /// again before the next super attack.
    /// </summary>
    public void SuperSkillAttack ()
    {
        if (SuperAttackSkillCallback != null)
        {
            SuperAttackSkillCallback ();
        }

        SuperAttackSkillCallback = null;
    }

	//----------------------------------------------
	//		버프아이템
	//----------------------------------------------
	public void UseBuffItem (DefineEnum.StoreBuffType eType, int time, bool adFlag = false)
    {
        // When adFlag is set, a bonus of m_vStoreBuffAddData times AddBuffTime is added on top of
        // time. That counter is capped at 1, so the first ad use adds time alone and later ones
        // add time plus one bonus. For example, with time 1800 and AddBuffTime 600, the first call
        // adds 1800 and the second adds 2400.
        if (adFlag)
        {
            m_vStoreBuffData [(int)eType].fTime += time + m_vStoreBuffAddData [(int)eType] * CommonHeader.GetInstance ().AddBuffTime [(int)eType];
            if (m_vStoreBuffAddData [(int)eType] < 1)
            {
                m_vStoreBuffAddData [(int)eType]++;
            }
        }
        else
        {
            m_vStoreBuffData [(int)eType].fTime += time;
        }

        // Only a buff that is not yet running gets its effect switched on and a countdown
        // coroutine started. A running buff just has its fTime extended, because the running
        // coroutine already reads fTime each frame.
        if (m_vStoreBuffData [(int)eType].bUseFlag == false)
        {
            m_vStoreBuffData [(int)eType].bUseFlag = true;

            switch (eType)
            {
                case DefineEnum.StoreBuffType.AutoSkill:
                    AutoSkillCheckFlag = true;
                    break;
                case DefineEnum.StoreBuffType.AutoSword:
                    GM.AutoAttackBuff (true);
                    break;
                case DefineEnum.StoreBuffType.AutoHeal:
                    GM.AutoHealBuff (true);
                    break;
                case DefineEnum.StoreBuffType.GameSpeed:
                    GM.AccSpeedBuff (true);
                    break;
            }

            StartCoroutine (BuffItemActive ((int)eType));
        }
        else
        {
            // Clearing this flag lets the low-time popup in BuffItemActive show again once the
            // extended time runs down.
            m_vStoreBuffActiveFlag [(int)eType] = false;
        }
    }

    /// <summary>
    /// Ad-reward version of UseBuffItem for the buff held in m_eNowBuffType. It always adds
    /// AdBuffTime plus the capped bonus, then follows the same start-or-extend rule as the overload
    /// above.
    /// </summary>
    public void UseBuffItem ()
    {
        m_vStoreBuffData [(int)m_eNowBuffType].fTime += CommonHeader.GetInstance ().AdBuffTime + m_vStoreBuffAddData [(int)m_eNowBuffType] * CommonHeader.GetInstance ().AddBuffTime [(int)m_eNowBuffType];
        if (m_vStoreBuffAddData [(int)m_eNowBuffType] < 1)
        {
            m_vStoreBuffAddData [(int)m_eNowBuffType]++;
        }

        if (m_vStoreBuffData [(int)m_eNowBuffType].bUseFlag == false)
        {
            m_vStoreBuffData [(int)m_eNowBuffType].bUseFlag = true;

            switch (m_eNowBuffType)
            {
                case DefineEnum.StoreBuffType.AutoSkill:
                    AutoSkillCheckFlag = true;
                    break;
                case DefineEnum.StoreBuffType.AutoSword:
                    GM.AutoAttackBuff (true);
                    break;
                case DefineEnum.StoreBuffType.AutoHeal:
                    GM.AutoHealBuff (true);
                    break;
                case DefineEnum.StoreBuffType.GameSpeed:
                    GM.AccSpeedBuff (true);
                    break;
            }

            StartCoroutine (BuffItemActive ((int)m_eNowBuffType));
        }
        else
        {
            m_vStoreBuffActiveFlag [(int)m_eNowBuffType] = false;
        }
    }


    /// <summary>
    /// Counts one buff down by Time.deltaTime every frame and writes the remaining time to its
    /// button label. When the time reaches 0 it clears the buff's state and switches its effect
    /// off. Nothing else clears bUseFlag.
    /// </summary>
    IEnumerator BuffItemActive (int index)
    {
        while (m_vStoreBuffData [index].fTime > 0)
        {
            m_vStoreBuffData [index].fTime -= Time.deltaTime;
            TimeSpan time = TimeSpan.FromSeconds (m_vStoreBuffData [index].fTime);
            // If the label has been destroyed, the coroutine stops at once without the cleanup
            // below, so the buff's flags and remaining time stay as they are.
            if (GM.BuffButtonTimeLabel [index] == null)
            {
                yield break;
            }

            // Times of an hour or more use HourTimeFormat with hours, minutes and seconds. Shorter
            // times use TimeFormat with minutes and seconds only.
            if (time.Hours != 0)
            {
                GM.BuffButtonTimeLabel [index].text = string.Format (CommonHeader.GetInstance ().HourTimeFormat, time.Hours, time.Minutes, time.Seconds);
            }
            else
            {
                GM.BuffButtonTimeLabel [index].text = string.Format (CommonHeader.GetInstance ().TimeFormat, time.Minutes, time.Seconds);
            }

            if (m_eCountryCode == DefineEnum.HDCountryCode.KR)
            {
                // Only for the KR country code: the extend popup opens once when under 30 seconds
                // remain, if m_bHideFlag is set. m_vStoreBuffActiveFlag blocks it from reopening
                // each frame.
                if (m_vStoreBuffData [index].fTime < 30 && m_vStoreBuffActiveFlag [index] == false && m_bHideFlag == true)
                {
                    m_vStoreBuffActiveFlag [index] = true;

                    GM.BuffAddPopup [index].SetActive (true);
                    GM.BuffAddPopup [index].GetComponent<UISprite> ().depth = BuffPopupDepth;
                    GM.BuffAddPopupLabel [index].depth = BuffPopupDepth + 1;
                    // Each popup takes the next two depth values, sprite then label, so a newer
                    // popup draws above older ones.
                    BuffPopupDepth += 2;

                    // Integer division by 60 turns the offered extra seconds into whole minutes.
                    // For example, 1800 + 1 × 600 = 2400 seconds is shown as 40.
                    int AddTime = (CH.AdBuffTime + (m_vStoreBuffAddData [index] * CH.AddBuffTime [index])) / 60;
                    GM.BuffAddPopupLabel [index].text = string.Format (buffStringFormat, AddTime);
                }

                // The popup closes below 25 seconds, so it stays visible for about five seconds.
                if (m_vStoreBuffData [index].fTime < 25)
                {
                    GM.BuffAddPopup [index].SetActive (false);
                }
            }
            yield return null;
        }


        GM.BuffAddPopup [index].SetActive (false);
        m_vStoreBuffActiveFlag [index] = false;

        m_vStoreBuffData [index].bUseFlag = false;
        m_vStoreBuffData [index].fTime = 0;
        GM.BuffButtonTimeLabel [index].text = "OFF";
        // Resetting the ad counter means the next ad use of this buff starts again without the
        // bonus.
        m_vStoreBuffAddData [index] = 0;

        switch ((DefineEnum.StoreBuffType)index)
        {
            case DefineEnum.StoreBuffType.AutoSkill:
                AutoSkillCheckFlag = false;
                break;
            case DefineEnum.StoreBuffType.AutoSword:
                GM.AutoAttackBuff (false);
                break;
            case DefineEnum.StoreBuffType.AutoHeal:
                GM.AutoHealBuff (false);
                break;
            case DefineEnum.StoreBuffType.GameSpeed:
                GM.AccSpeedBuff (false);
                break;
        }
    }

    /// <summary>
    /// Restarts the effects and countdowns of buffs that were marked in use, for example after
    /// saved data has loaded. It starts a new coroutine for every such buff, so calling it while
    /// countdowns are already running would run two countdowns on the same fTime.
    /// </summary>
    public void BuffItemActiveInitialize ()
    {
        for (int i = 0; i < m_vStoreBuffData.Length; i++)
        {
            if (m_vStoreBuffData [i].bUseFlag == true)
            {
                switch ((DefineEnum.StoreBuffType)i)
                {
                    case DefineEnum.StoreBuffType.AutoSkill:
                        AutoSkillCheckFlag = true;
                        break;
                    case DefineEnum.StoreBuffType.AutoSword:
                        GM.AutoAttackBuff (true);
                        break;
                    case DefineEnum.StoreBuffType.AutoHeal:
                        GM.AutoHealBuff (true);
                        break;
                    case DefineEnum.StoreBuffType.GameSpeed:
                        GM.AccSpeedBuff (true);
                        break;
                }

                StartCoroutine (BuffItemActive (i));
            }
        }
    }


    //----------------------------------------------
	//		장비아이템
	//----------------------------------------------
	public void EquipmentAutoUpgrade ()
    {
        // Tries one upgrade per equipment type, in type order. It goes through only if a higher
        // tier exists and enough material is held.
        for (int i = 0; i < (int)DefineEnum.EquipmentType.Max; i++)
        {
            // The needed count is read before UpgradeEquip, so the amount taken is the amount that
            // was checked.
            int nNeedItemCount = GetEquipToIndex (i).nMaterialNeedCount;

            // As in isEquipUpgradePossible, the next tier must exist.
            if (GetEquipToIndex (i).nTypeIndex + 1 <= GetEquipDataCount ((DefineEnum.EquipmentType)i) - 1
                && GetDroptItemCount (i) >= nNeedItemCount)
            {
                // UseItem runs first and itself refreshes the list, the badge and the save. The
                // full list refresh and GameHeroDataInit then pick up the new tier.
                UseItem (i, nNeedItemCount);
                UpgradeEquip ((DefineEnum.EquipmentType)i);
                UpAddAchievementCount (DefineEnum.AchievementConditionType.BuyEquipment);
                ListManager.GetInstance ().UpgradeAllCell (DefineEnum.ListViewType.EquipmentAll);
                GameHeroDataInit (true);
            }
        }
    }


    /// <summary>
    /// Returns true if any equipment type has a higher tier and enough material. For example, a
    /// type with 5 data entries has last index 4: nTypeIndex 3 passes, since 4 &lt;= 4, and
    /// nTypeIndex 4 does not, since 5 &lt;= 4 fails.
    /// </summary>
    public bool isEquipUpgradePossible ()
    {
        for (int i = 0; i < (int)DefineEnum.EquipmentType.Max; i++)
        {
            int nNowEquipIndex = instance.GetEquipDataCount ((DefineEnum.EquipmentType)i) - 1;
            
            if (GetEquipToIndex (i).nTypeIndex + 1 <= nNowEquipIndex)
            {
                if (GetDroptItemCount (i) >= GetEquipToIndex (i).nMaterialNeedCount)
                {
                    return true;
                }
            }
        }

        return false;
    }

    //----------------------------------------------
	//		아이템
	//----------------------------------------------
	public void CreateItem (Vector3 StartPosition, int Monsterindex, int ItemIndex, int GroundIndex, bool boss = false)
    {
        // Each of the four item kinds (ItemIndex 0 to 3) has its own spawn cooldown, measured in
        // TotalPlayTime. The FairyQueen special item halves that cooldown.
        GameObject obj = null;

        float fCoolTime = CommonHeader.EquipWeaponCreateTime;
        if (m_vSpecialSkillItemList [DefineEnum.SpecialSkillItemType.FairyQueen])
        {
            fCoolTime *= 0.5f;
        }

        switch (ItemIndex)
        {
            case 0:
                // Boss drops never create equipment items here, and a kind that is still on
                // cooldown is skipped. Either case returns before anything is spawned.
                if (boss == false && TotalPlayTime - CreateWeaponEquipTime >= fCoolTime)
                {
                    obj = Instantiate (ResourceManager.GetInstance ().GameItem1Object, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                    CreateWeaponEquipTime = TotalPlayTime;
                }
                else
                {
                    return;
                }
                break;
            case 1:
                if (boss == false && TotalPlayTime - CreateArmorEquipTime >= fCoolTime)
                {
                    obj = Instantiate (ResourceManager.GetInstance ().GameItem2Object, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                    CreateArmorEquipTime = TotalPlayTime;
                }
                else
                {
                    return;
                }
                break;
            case 2:
                if (boss == false && TotalPlayTime - CreateShieldEquipTime >= fCoolTime)
                {
                    obj = Instantiate (ResourceManager.GetInstance ().GameItem3Object, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                    CreateShieldEquipTime = TotalPlayTime;
                }
                else
                {
                    return;
                }
                break;
            case 3:
                if (boss == false && TotalPlayTime - CreateHelmetEquipTime >= fCoolTime)
                {
                    obj = Instantiate (ResourceManager.GetInstance ().GameItem4Object, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                    CreateHelmetEquipTime = TotalPlayTime;
                }
                else
                {
                    return;
                }
                break;
        }

        ItemObject item = obj.GetComponent <ItemObject> ();
        item.Init (ItemIndex, Monsterindex, boss);
        // The object is created at the origin and then re-parented, so the position below is local
        // to CoinParent. Its z is forced to 0.
        obj.transform.parent = CoinParent;
        obj.transform.localScale = new Vector3 (0.13f, 0.13f);
        obj.transform.localPosition = new Vector3 (StartPosition.x, StartPosition.y, 0);

        // GroundIndex is 1-based, matching array slot GroundIndex - 1. Collisions with every other
        // ground are ignored, so with GroundIndex 2 only GroundCollider2D[1] can stop the item.
        for (int i = 0; i < GM.GroundCollider2D.Length; i++)
        {
            if (i + 1 != GroundIndex)
            {
                Physics2D.IgnoreCollision (obj.GetComponent <Collider2D> (), GM.GroundCollider2D [i]);
            }
        }
        
        // Keeping the item in this list lets ItemAllDelete and ItemFastGetAll reach it later.
        m_vItemObjectList.Add (item);
    }

    //----------------------------------------------
	//		아이템 룬
	//----------------------------------------------
	public void CreateRune (Vector3 StartPosition, DefineEnum.RuneType eType, int Count, int GroundIndex, bool boss = false)
    {
        // Spawns one rune of the given type carrying Count. Unlike items and tickets, runes have
        // no cooldown, and boss drops are allowed.
        GameObject obj = null;

        switch (eType)
        {
            case DefineEnum.RuneType.Speed:
                obj = Instantiate (ResourceManager.GetInstance ().RuneSObject, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                break;
            case DefineEnum.RuneType.Critical:
                obj = Instantiate (ResourceManager.GetInstance ().RuneCObject, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                break;
            case DefineEnum.RuneType.Escape:
                obj = Instantiate (ResourceManager.GetInstance ().RuneEObject, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                break;
            case DefineEnum.RuneType.Attack:
                obj = Instantiate (ResourceManager.GetInstance ().RuneAObject, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                break;
            case DefineEnum.RuneType.Heal:
                obj = Instantiate (ResourceManager.GetInstance ().RuneHObject, new Vector3 (0, 0, 0), transform.rotation) as GameObject;
                break;
        }

        RuneObject item = obj.GetComponent <RuneObject> ();
        item.Init (eType, Count, boss);
        obj.transform.parent = CoinParent;
        obj.transform.localScale = new Vector3 (0.13f, 0.13f);
        obj.transform.localPosition = new Vector3 (StartPosition.x, StartPosition.y, 0);

        for (int i = 0; i < GM.GroundCollider2D.Length; i++)
        {
            if (i + 1 != GroundIndex)
            {
                Physics2D.IgnoreCollision (obj.GetComponent <Collider2D> (), GM.GroundCollider2D [i]);
            }
        }
        
        m_vRuneObjectList.Add (item);
    }

	//----------------------------------------------
	//		음표
	//----------------------------------------------
	public void CreateTicket (Vector3 StartPosition, int Count, int GroundIndex, bool boss = false)
    {
        // Ticket drops share a single cooldown, halved by FairyQueen like item drops.
        float fCoolTime = CommonHeader.BossTicketCreateTime;
        if (m_vSpecialSkillItemList [DefineEnum.SpecialSkillItemType.FairyQueen])
        {
            fCoolTime *= 0.5f;
        }

        if (TotalPlayTime - CreateTicketTime >= fCoolTime)
        {
            // The cooldown is stamped before the wave check below, so a call made before wave 21
            // still starts a new cooldown even though no ticket appears.
            CreateTicketTime = TotalPlayTime;
        }
        else
        {
            return;
        }

        if (instance.m_nLastPlayWave < 21)
        {
            return;
        }

        GameObject obj = null;
        obj = Instantiate (ResourceManager.GetInstance ().TicketObject, new Vector3 (0, 0, 0), transform.rotation) as GameObject;

        TicketObject item = obj.GetComponent <TicketObject> ();
        item.Init (Count, boss);
        obj.transform.parent = CoinParent;
        obj.transform.localScale = new Vector3 (0.13f, 0.13f);
        obj.transform.localPosition = new Vector3 (StartPosition.x, StartPosition.y, 0);

        for (int i = 0; i < GM.GroundCollider2D.Length; i++)
        {
            if (i + 1 != GroundIndex)
            {
                Physics2D.IgnoreCollision (obj.GetComponent <Collider2D> (), GM.GroundCollider2D [i]);
            }
        }
        
        m_vTicketObjectList.Add (item);
    }

	//----------------------------------------------
	//		금화
	//----------------------------------------------
	public void TreasureCreateCoin (Vector3 StartPosition, int Gold, int GroundIndex, bool isBonusFlag = false)
    {
        // Splits Gold across a few pooled coins. Gold / 50 in integer maths caps the count at 2
        // once it exceeds 2, otherwise the count is the rounded-up Gold / 50. So 30 gives 1 coin,
        // 120 gives 3 coins of 40, and 150 gives 2 coins of 75. Gold 0 spawns nothing.
        int CoinCount = 0;

        if (isBonusFlag == false)
        {
            HDSound.SoundManager.instance.PlaySound (HDSound.eSound.gold_big, false, 0.2f, 1f);
        }
        else
        {
            HDSound.SoundManager.instance.PlaySound (HDSound.eSound.gold_small, false, 0.2f, 1f);
        }

        CoinCount = (Gold / 50) > 2 ? 2 : Mathf.CeilToInt (Gold / 50f);

        for (int i = 0; i < CoinCount; i++)
        {
            GameObject CoinObjects = null;
            if (isBonusFlag)
            {
                CoinObjects = GetNowBonusCoin ();
            }
            else
            {
                CoinObjects = GetNowCoin ();
            }
            
            CoinObjects.SetActive (true);
            CoinObject CoinTemp = CoinObjects.GetComponent <CoinObject> ();
            // Coins from this method are tagged TreasureBox. CreateCoin is otherwise the same but
            // tags its coins None.
            CoinTemp.Init (DefineEnum.CoinGetType.TreasureBox, false);
            // Each coin carries an equal float share, so the shares add back up to Gold.
            CoinTemp.m_fGold = (float)Gold / (float)CoinCount;
            CoinObjects.transform.parent = CoinParent;
            CoinObjects.transform.localScale = new Vector3 (0.21f, 0.21f);
            CoinObjects.transform.localPosition = new Vector3 (StartPosition.x, StartPosition.y, 0);

            for (int k = 0; k < GM.GroundCollider2D.Length; k++)
            {
                if (k + 1 != GroundIndex)
                {
                    Physics2D.IgnoreCollision (CoinObjects.GetComponent <Collider2D> (), GM.GroundCollider2D [k]);
                }
            }
        }
    }

    /// <summary>
    /// Starts a timed burst of boss coins. See BossCreateCoinCo.
    /// </summary>
    public void BossCreateCoin (Vector3 StartPosition, int Gold, int GroundIndex)
    {
        StartCoroutine (BossCreateCoinCo (StartPosition, Gold, GroundIndex));
    }

    /// <summary>
    /// Adds fixedDeltaTime once per frame and spawns a coin group whenever the total passes 0.05.
    /// It stops after 21 groups, because it ends when count &gt; 20. Each group splits the full
    /// Gold again, so the total paid out is 21 × Gold.
    /// </summary>
    IEnumerator BossCreateCoinCo (Vector3 StartPosition, int Gold, int GroundIndex)
    {
        float CreateDelayTime = 0;
        int count = 0;

        while (true)
        {
            CreateDelayTime += Time.fixedDeltaTime;

            if (CreateDelayTime > 0.05f)
            {
                int GoldCreateCount = 0;

                HDSound.SoundManager.instance.PlaySound (HDSound.eSound.gold_small, false, 0.2f, 1f);

                GoldCreateCount = (Gold / 50) > 2 ? 2 : Mathf.CeilToInt (Gold / 50f);

                for (int i = 0; i < GoldCreateCount; i++)
                {
                    GameObject CoinObjects = null;

                    CoinObjects = GetNowCoin ();

                    CoinObjects.SetActive (true);
                    CoinObject CoinTemp = CoinObjects.GetComponent <CoinObject> ();
                    CoinTemp.Init (DefineEnum.CoinGetType.None, false);
                    CoinTemp.m_fGold = (float)Gold / (float)GoldCreateCount;
                    CoinObjects.transform.parent = CoinParent;
                    CoinObjects.transform.localScale = new Vector3 (0.21f, 0.21f);
                    CoinObjects.transform.localPosition = new Vector3 (StartPosition.x, StartPosition.y, 0);

                    for (int k = 0; k < GM.GroundCollider2D.Length; k++)
                    {
                        if (k + 1 != GroundIndex)
                        {
                            // Both states are set here, so a reused coin has collisions with its
                            // own ground switched back on and all others switched off, whatever an
                            // earlier use left behind.
                            Physics2D.IgnoreCollision (CoinObjects.GetComponent <Collider2D> (), GM.GroundCollider2D [k], true);
                        }
                        else
                        {
                            Physics2D.IgnoreCollision (CoinObjects.GetComponent <Collider2D> (), GM.GroundCollider2D [k], false);
                        }
                    }
                }

                count++;

                CreateDelayTime = 0f;
            }

            if (count > 20)
            {
                yield break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Same split and spawning as TreasureCreateCoin, but the coins are tagged CoinGetType.None.
    /// Bonus coins come from the bonus pool and play the small gold sound.
    /// </summary>
    public void CreateCoin (Vector3 StartPosition, int Gold, int GroundIndex, bool isBonusFlag = false)
    {
        int CoinCount = 0;

        if (isBonusFlag == false)
        {
            HDSound.SoundManager.instance.PlaySound (HDSound.eSound.gold_big, false, 0.2f, 1f);
        }
        else
        {
            HDSound.SoundManager.instance.PlaySound (HDSound.eSound.gold_small, false, 0.2f, 1f);
        }

        CoinCount = (Gold / 50) > 2 ? 2 : Mathf.CeilToInt (Gold / 50f);

        for (int i = 0; i < CoinCount; i++)
        {
            GameObject CoinObjects = null;
            if (isBonusFlag)
            {
                CoinObjects = GetNowBonusCoin ();
            }
            else
            {
                CoinObjects = GetNowCoin ();
            }

            CoinObjects.SetActive (true);
            CoinObject CoinTemp = CoinObjects.GetComponent <CoinObject> ();
            CoinTemp.Init (DefineEnum.CoinGetType.None, false);
            CoinTemp.m_fGold = (float)Gold / (float)CoinCount;
            CoinObjects.transform.parent = CoinParent;
            CoinObjects.transform.localScale = new Vector3 (0.21f, 0.21f);
            CoinObjects.transform.localPosition = new Vector3 (StartPosition.x, StartPosition.y, 0);

            for (int k = 0; k < GM.GroundCollider2D.Length; k++)
            {
                if (k + 1 != GroundIndex)
                {
                    Physics2D.IgnoreCollision (CoinObjects.GetComponent <Collider2D> (), GM.GroundCollider2D [k]);
                }
            }
        }
    }

	//----------------------------------------------
	//		코인 클리어
	//----------------------------------------------
	public void CoinAllDelete ()
    {
        // Hides every pooled coin instead of destroying it, so the pools can be reused. The bonus
        // pool is indexed with the normal pool's count, so it must be at least as long.
        for (int i = 0; i < vCoinStorage.Count; i++)
        {
            vCoinStorage [i].gameObject.SetActive (false);
            vBonusCoinStorage [i].gameObject.SetActive (false);
        }
    }
        
    /// <summary>
    /// Collects the coins after a delay. time defaults to 2 seconds, and WaitForSeconds follows
    /// Time.timeScale.
    /// </summary>
    public void CoinFastGetAll (float time = 2)
    {
        StartCoroutine (CoinFastGetAllCo (time));
    }

    IEnumerator CoinFastGetAllCo (float time)
    {
        yield return new WaitForSeconds (time);

        // Only coins still active when the delay ends are collected. Coins spawned later are not.
        for (int i = 0; i < vCoinStorage.Count; i++)
        {
            if (vCoinStorage [i].gameObject.activeSelf == true)
            {
                vCoinStorage [i].GetComponent <CoinObject> ().FastGetCoin (false);
            }

            if (vBonusCoinStorage [i].gameObject.activeSelf == true)
            {
                vBonusCoinStorage [i].GetComponent <CoinObject> ().FastGetCoin (false);
            }
        }
    }

    /// <summary>
    /// Collects every active coin at once, with no delay, passing true to FastGetCoin where
    /// CoinFastGetAllCo passes false.
    /// </summary>
    public void CoinFastPetGetAll ()
    {
        for (int i = 0; i < vCoinStorage.Count; i++)
        {
            if (vCoinStorage [i].gameObject.activeSelf == true)
            {
                vCoinStorage [i].GetComponent <CoinObject> ().FastGetCoin (true);
            }

            if (vBonusCoinStorage [i].gameObject.activeSelf == true)
            {
                vBonusCoinStorage [i].GetComponent <CoinObject> ().FastGetCoin (true);
            }
        }
    }

	//----------------------------------------------
	//		아이템 클리어
	//----------------------------------------------
	public void ItemAllDelete ()
    {
        // Destroys every tracked item, rune and ticket, then empties the lists so no destroyed
        // objects are left in them. Destroy takes effect at the end of the frame.
        for (int i = 0; i < m_vItemObjectList.Count; i++)
        {
            Destroy (m_vItemObjectList [i].gameObject);
        }

        for (int i = 0; i < m_vRuneObjectList.Count; i++)
        {
            Destroy (m_vRuneObjectList [i].gameObject);
        }

        for (int i = 0; i < m_vTicketObjectList.Count; i++)
        {
            Destroy (m_vTicketObjectList [i].gameObject);
        }

        m_vItemObjectList.Clear ();
        m_vRuneObjectList.Clear ();
        m_vTicketObjectList.Clear ();
    }

    /// <summary>
    /// Collects all tracked items, runes and tickets after a delay, 2 seconds by default.
    /// </summary>
    public void ItemFastGetAll (float time = 2)
    {
        StartCoroutine (ItemFastGetAllCo (time));
    }

    IEnumerator ItemFastGetAllCo (float time)
    {
        // The lists are read after the wait, so anything spawned during the delay is included too.
        yield return new WaitForSeconds (time);

        for (int i = 0; i < m_vItemObjectList.Count; i++)
        {
            m_vItemObjectList [i].FastGetItem ();
        }

        for (int i = 0; i < m_vRuneObjectList.Count; i++)
        {
            m_vRuneObjectList [i].FastGetItem ();
        }

        for (int i = 0; i < m_vTicketObjectList.Count; i++)
        {
            m_vTicketObjectList [i].FastGetItem ();
        }
    }

	//----------------------------------------------
	//		음표
	//----------------------------------------------
	public void AddTicket (int count, bool coupon = false)
    {
        // Picks the ticket cap from the last played wave. ceil(wave / 100) + 1, minus 2, gives row
        // ceil(wave / 100) - 1. For example, wave 250 gives ticketIndex 4, so row 2, and the cap
        // is twice that row's nNeedTicketValue.
        int ticketIndex = Mathf.CeilToInt (instance.m_nLastPlayWave / 100f) + 1;
        int max = instance.vWorldBossMonsterInfo [ticketIndex - 2].nNeedTicketValue * 2;

        // Coupon tickets are always added, even past the cap. The label turns red once the count
        // reaches or passes it.
        if (coupon)
        {
            BossTicket += count;

            if (BossTicket >= max)
            {
                GM.BossStageTicketLabel.text = "[FF0000]x" + BossTicket + "[-]";
            }
            else
            {
                GM.BossStageTicketLabel.text = "[000000]x" + BossTicket + "[-]";
            }
        }
        else
        {
            // Without a coupon, a gain that would pass the cap is dropped entirely, not trimmed.
            // With a cap of 10, holding 9 and gaining 2 keeps 9, and the label only turns red.
            if (BossTicket + count > max)
            {
                GM.BossStageTicketLabel.text = "[FF0000]x" + BossTicket + "[-]";
            }
            else if (BossTicket + count == max)
            {
                BossTicket += count;
                GM.BossStageTicketLabel.text = "[FF0000]x" + BossTicket + "[-]";
            }
            else
            {
                BossTicket += count;
                GM.BossStageTicketLabel.text = "[000000]x" + BossTicket + "[-]";
            }
        }
    }

    /// <summary>
    /// Subtracts without a balance check and always redraws the label in black.
    /// </summary>
    public void UseTicket (int count)
    {
        BossTicket -= count;
        GM.BossStageTicketLabel.text = "[000000]x" + BossTicket + "[-]";
    }

    /// <summary>
    /// Achievement gold is spread over coins created 0.1 seconds apart by TimeGapCreateCoin. The
    /// false flag marks these as gold, not magic stones.
    /// </summary>
    public void AchievementCreateCoin (int Gold, GameObject parentObject)
    {
        StartCoroutine (TimeGapCreateCoin (0.1f, Gold, parentObject, false, DefineEnum.CoinGetType.Achievement));
    }

    /// <summary>
    /// Same as AchievementCreateCoin, but the true flag sends magic stones, and they are created
    /// 0.08 seconds apart.
    /// </summary>
    public void AchievementCreateMagicStone (int stone, GameObject parentObject)
    {
        StartCoroutine (TimeGapCreateCoin (0.08f, stone, parentObject, true, DefineEnum.CoinGetType.Achievement));
    }

    /// <summary>
    /// Overload for UI rewards: gold goes to parentObject with the given CoinGetType, 0.08 seconds
    /// apart. It shares its name with the world-space CreateCoin above.
    /// </summary>
    public void CreateCoin (int Gold, GameObject parentObject, DefineEnum.CoinGetType type)
    {
        StartCoroutine (TimeGapCreateCoin (0.08f, Gold, parentObject, false, type));
    }

    /// <summary>
    /// Play-reward version that hands the same arguments to PlayRewardTimeGapCreateCoin instead of
    /// TimeGapCreateCoin.
    /// </summary>
    public void PlayRewardCrateCoin (int Gold, GameObject parentObject, DefineEnum.CoinGetType type)
    {
        StartCoroutine (PlayRewardTimeGapCreateCoin (0.08f, Gold, parentObject, false, type));
    }
}
