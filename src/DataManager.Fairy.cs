using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameDefine;
using GameHeader;
using HDEncrypt;
using BezierSolution;
using UnityEngine.Networking;
using HDBack;
using HDSound;
using Spine.Unity;
using LitJson;

#if UNITY_ANDROID
using UnityEngine.Advertisements;
#elif UNITY_IOS
using UnityEngine.Advertisements;
#endif

public partial class DataManager : MonoBehaviour
{


    private IEnumerator PlayRewardTimeGapCreateCoin(float time, int gold, GameObject parentObject, bool magicstone = false, DefineEnum.CoinGetType type = DefineEnum.CoinGetType.Achievement)
    {
        m_bPlayRewardWaitingFlag = true;

        Time.timeScale = 1;

        int GoldCreateCount = 0;
        int RemainGold = gold;


        if (gold <= 10)
        {
            GoldCreateCount = gold;
        }
        else if (gold > 10 && gold <= 999) { GoldCreateCount = 5; }
        else if (gold >= 1000 && gold <= 10000) { GoldCreateCount = 7; }
        else { GoldCreateCount = 10; }

        for (int i = 0; i < GoldCreateCount; i++)
        {
            GameObject CoinObjects = GetNGUICoin();
            CoinObjects.SetActive(true);
            var CoinTemp = CoinObjects.GetComponent<CoinObject>();
            CoinObjects.transform.parent = parentObject.transform;
            CoinObjects.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            CoinObjects.transform.parent = GM.NGUICoinParent;
            CoinObjects.transform.localScale = new Vector3(1f, 1f);
            CoinTemp.Init(type, false);
            CoinTemp.m_fGold = GoldCreateCount == 0 ? gold : (float)gold / (float)GoldCreateCount;
            RemainGold -= (int)CoinTemp.m_fGold;


            for (var groundCount = 0; groundCount < GM.GroundCollider2D.Length; groundCount++)
            {
                Physics2D.IgnoreCollision(CoinObjects.GetComponent<Collider2D>(), GM.GroundCollider2D[groundCount]);
            }

            yield return new WaitForSeconds(time);


        }

        if (RemainGold > 0)
        {
            GameObject CoinObjects = GetNGUICoin();
            CoinObjects.SetActive(true);
            var CoinTemp = CoinObjects.GetComponent<CoinObject>();
            CoinObjects.transform.parent = parentObject.transform;
            CoinObjects.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            CoinObjects.transform.parent = GM.NGUICoinParent;
            CoinObjects.transform.localScale = new Vector3(1f, 1f);
            CoinTemp.Init(type, false);
            CoinTemp.m_fGold = RemainGold;


            for (var groundCount = 0; groundCount < GM.GroundCollider2D.Length; groundCount++)
            {
                Physics2D.IgnoreCollision(CoinObjects.GetComponent<Collider2D>(), GM.GroundCollider2D[groundCount]);
            }

        }

        yield return new WaitForSeconds(1f);


        Time.timeScale = 0f;

        m_bPlayRewardWaitingFlag = false;
    }


    private IEnumerator TimeGapCreateCoin(float time, int gold, GameObject parentObject, bool magicstone = false, DefineEnum.CoinGetType type = DefineEnum.CoinGetType.Achievement)
    {

        int GoldCreateCount = 0;
        int RemainGold = gold;


        if (gold <= 10)
        {
            GoldCreateCount = gold;
        }
        else if (gold > 10 && gold <= 999) { GoldCreateCount = 5; }
        else if (gold >= 1000 && gold <= 10000) { GoldCreateCount = 7; }
        else { GoldCreateCount = 10; }

        for (int i = 0; i < GoldCreateCount; i++)
        {
            GameObject CoinObjects = GetNGUICoin();
            CoinObjects.SetActive(true);
            var CoinTemp = CoinObjects.GetComponent<CoinObject>();
            CoinObjects.transform.parent = parentObject.transform;
            CoinObjects.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            CoinObjects.transform.parent = GM.NGUICoinParent;
            CoinObjects.transform.localScale = new Vector3(1f, 1f);
            CoinTemp.Init(type, magicstone);
            CoinTemp.m_fGold = GoldCreateCount == 0 ? gold : (float)gold / (float)GoldCreateCount;
            RemainGold -= (int)CoinTemp.m_fGold;


            for (var groundCount = 0; groundCount < GM.GroundCollider2D.Length; groundCount++)
            {
                Physics2D.IgnoreCollision(CoinObjects.GetComponent<Collider2D>(), GM.GroundCollider2D[groundCount]);
            }

            yield return new WaitForSeconds(time);


        }

        if (RemainGold > 0)
        {
            GameObject CoinObjects = GetNGUICoin();
            CoinObjects.SetActive(true);
            var CoinTemp = CoinObjects.GetComponent<CoinObject>();
            CoinObjects.transform.parent = parentObject.transform;
            CoinObjects.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            CoinObjects.transform.parent = GM.NGUICoinParent;
            CoinObjects.transform.localScale = new Vector3(1f, 1f);
            CoinTemp.Init(type, magicstone);
            CoinTemp.m_fGold = RemainGold;


            for (var groundCount = 0; groundCount < GM.GroundCollider2D.Length; groundCount++)
            {
                Physics2D.IgnoreCollision(CoinObjects.GetComponent<Collider2D>(), GM.GroundCollider2D[groundCount]);
            }

        }
    }

    public IEnumerator CameraShake(float EndTime, float Shake = 0.03f)
    {

        float ShakeTime = 0f;


        while (EndTime > ShakeTime)
        {
            GM.camTransform.localPosition = Vector3.zero + UnityEngine.Random.insideUnitSphere * Shake;
            ShakeTime += Time.deltaTime * GameSpeed;
            yield return null;
        }

        GM.camTransform.localPosition = Vector3.zero;

    }

    public IEnumerator ObjectShake(Transform trans, float EndTime, float Shake = 0.01f)
    {

        float ShakeTime = 0f;


        while (ShakeTime < 0.03f)
        {
            ShakeTime += Time.deltaTime * GameSpeed;
            yield return null;
        }

        var BackupPosition = trans.localPosition;

        while (EndTime > ShakeTime)
        {
            trans.localPosition = BackupPosition + UnityEngine.Random.insideUnitSphere * Shake;
            ShakeTime += Time.deltaTime * GameSpeed;
            yield return null;
        }

        trans.localPosition = BackupPosition;
    }



    public void SwordLockMonster()
    {
        StartCoroutine(SwordLock());
    }
    IEnumerator SwordLock()
    {
        GM.SwordNoToMonsterFlag = true;

        float SwordLockTime = 0f;


        while (SwordLockTime < CommonHeader.GetInstance().HeroStunTime)
        {
            SwordLockTime += Time.deltaTime * GameSpeed;

            yield return null;

        }

        GM.SwordNoToMonsterFlag = false;

    }


    #region Fairy
    public void FairyChange(DefineEnum.FairyType type, int index)
    {
        List<DefineStruct.FairyInfo> FairyInfo = null;

        switch (type)
        {
            case DefineEnum.FairyType.Attaker: FairyInfo = instance.vAttackerFairyInfo; break;
            case DefineEnum.FairyType.Healer: FairyInfo = instance.vHealerFairyInfo; break;
        }

        for (int i = 0; i < FairyInfo.Count; i++)
        {
            if (index == i)
            {
                FairyInfo[i].ePurchaseState = DefineEnum.FairyState.Use;

                if (FairyInfo[i].nFairyType == DefineEnum.FairyType.Attaker)
                {
                    GM.AttackerFairy.GetComponent<SkeletonAnimation>().skeletonDataAsset = Resources.Load("Spine/Fairy/AttackerPet" + (index + 1)) as SkeletonDataAsset;
                    GM.AttackerFairy.GetComponent<SkeletonAnimation>().Initialize(true);

                    if (index == 5)
                    {
                        GM.AttackerBackgroundEffect.SetActive(true);
                    }
                    else
                    {
                        GM.AttackerBackgroundEffect.SetActive(false);
                    }


                }
                else
                {
                    GM.HealerFairy.GetComponent<SkeletonAnimation>().skeletonDataAsset = Resources.Load("Spine/Fairy/HealerPet" + (index + 1)) as SkeletonDataAsset;
                    GM.HealerFairy.GetComponent<SkeletonAnimation>().Initialize(true);
                    if (index == 5)
                    {
                        GM.HealerBackgroundEffect.SetActive(true);
                    }
                    else
                    {
                        GM.HealerBackgroundEffect.SetActive(false);
                    }
                }


            }
            else if (FairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
            {
                FairyInfo[i].ePurchaseState = DefineEnum.FairyState.Open;
            }
        }

        ListManager.GetInstance().UpgradeAllCell((DefineEnum.ListViewType)(type == DefineEnum.FairyType.Attaker ? 0 : 1));
        SaveDataFile();
    }




    public float GetFairyAbility(DefineEnum.FairyType eFairyType, DefineEnum.FairyAbilityType eFairyAbilityType)
    {
        switch (eFairyType)
        {
            case DefineEnum.FairyType.Attaker: return FairyAttacker(eFairyAbilityType);
            case DefineEnum.FairyType.Healer: return FairyHealer(eFairyAbilityType);

        }
        return 0f;
    }

    public void FairyAbilityInitialize()
    {
        for (int i = 0; i < 4; i++)
        {
            FairyHealer(((DefineEnum.FairyAbilityType)i), 0);
            FairyAttacker(((DefineEnum.FairyAbilityType)i), 0);
        }


        for (int i = 0; i < vHealerFairyInfo.Count; i++)
        {
            if (vHealerFairyInfo[i].ePurchaseState != DefineEnum.FairyState.Purchase)
            {
                DefineEnum.FairyAbilityType nowType = (DefineEnum.FairyAbilityType)vHealerFairyInfo[i].nFairySkillType;

                switch (nowType)
                {
                    case DefineEnum.FairyAbilityType.AddHeal10Percent:
                        float value = GetFairyLevelAbility(DefineEnum.FairyType.Healer, vHealerFairyInfo[i].nFairyIndex);
                        addFairyHealer(nowType, value);
                        break;
                    case DefineEnum.FairyAbilityType.Revival:
                        FairyHealer(nowType, 1f);
                        break;
                    case DefineEnum.FairyAbilityType.AutoHeal:
                        FairyHealer(nowType, 1f);
                        GM.AutoHealBuff(true);
                        break;
                }
            }

            if (vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                instance.FairyChange(DefineEnum.FairyType.Healer, i);
        }

        for (int i = 0; i < vAttackerFairyInfo.Count; i++)
        {
            if (vAttackerFairyInfo[i].ePurchaseState != DefineEnum.FairyState.Purchase)
            {
                DefineEnum.FairyAbilityType nowType = (DefineEnum.FairyAbilityType)vAttackerFairyInfo[i].nFairySkillType;

                switch (nowType)
                {
                    case DefineEnum.FairyAbilityType.AddHeal10Percent:
                        float value = GetFairyLevelAbility(DefineEnum.FairyType.Attaker, vAttackerFairyInfo[i].nFairyIndex);
                        addFairyAttacker(nowType, value);
                        break;
                    case DefineEnum.FairyAbilityType.Revival:
                        FairyAttacker(nowType, 1f);
                        break;
                    case DefineEnum.FairyAbilityType.AutoHeal:
                        FairyAttacker(nowType, 1f);
                        GM.AutoAttackBuff(true);
                        break;
                }

            }

            if (vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                instance.FairyChange(DefineEnum.FairyType.Attaker, i);
        }
    }

    public void FairyBuy(DefineEnum.FairyType eType, int FairyIndex)
    {
        DefineStruct.FairyInfo info = null;
        switch (eType)
        {
            case DefineEnum.FairyType.Attaker: info = vAttackerFairyInfo[FairyIndex]; break;
            case DefineEnum.FairyType.Healer: info = vHealerFairyInfo[FairyIndex]; break;
        }
        info.ePurchaseState = DefineEnum.FairyState.Open;

        FairyChange(eType, FairyIndex
            );
        FairyAbilityInitialize();
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
        SaveDataFile();
    }

    public bool GetFairyPossibleUpgrade(DefineEnum.FairyType eType, int index)
    {
        int nowMaxLevel = 0;
        for (int i = 0; i < vFairyLevelData.Count; i++)
        {
            if (vFairyLevelData[i].nFairyType == eType)
            {
                if (vFairyLevelData[i].nFairySkillType == index)
                {
                    if (vFairyLevelData[i].nFairyLevel >= nowMaxLevel)
                    {
                        nowMaxLevel = vFairyLevelData[i].nFairyLevel;
                    }
                }

            }
        }


        for (int i = 0; i < vFairyLevelInfo.Count; i++)
        {
            if (vFairyLevelInfo[i].nFiaryType == eType && vFairyLevelInfo[i].nFiarySkillType == index)
            {
                if (vFairyLevelInfo[i].nFairyNowLevel < nowMaxLevel)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public float GetFairyLevelAbility(DefineEnum.FairyType eType, int index, int addlevel = 0)
    {
        int nowLevel = 0;

        for (int i = 0; i < vFairyLevelInfo.Count; i++)
        {
            if (vFairyLevelInfo[i].nFiaryType == eType && vFairyLevelInfo[i].nFiarySkillType == index)
            {
                nowLevel = vFairyLevelInfo[i].nFairyNowLevel;
                nowLevel += addlevel;
            }
        }

        for (int j = 0; j < vFairyLevelData.Count; j++)
        {
            if (vFairyLevelData[j].nFairyType == eType)
            {
                if (vFairyLevelData[j].nFairySkillType == index)
                {
                    if (vFairyLevelData[j].nFairyLevel == nowLevel)
                    {
                        return vFairyLevelData[j].nFairyAbility * 0.01f;
                    }
                }

            }

        }

        return 0;
    }

    public int GetFairyUpgradePrice(DefineEnum.FairyType eType, int index)
    {
        int nextLevel = 0;
        for (int i = 0; i < vFairyLevelInfo.Count; i++)
        {
            if (vFairyLevelInfo[i].nFiaryType == eType && vFairyLevelInfo[i].nFiarySkillType == index)
            {
                nextLevel = vFairyLevelInfo[i].nFairyNowLevel;
            }
        }

        nextLevel++;

        for (int j = 0; j < vFairyLevelData.Count; j++)
        {
            if (vFairyLevelData[j].nFairyType == eType)
            {
                if (vFairyLevelData[j].nFairySkillType == index)
                {
                    if (vFairyLevelData[j].nFairyLevel == nextLevel)
                    {
                        return vFairyLevelData[j].nFairyPrice;
                    }
                }

            }

        }

        return 0;
    }


    public void LevelupFairy(DefineEnum.FairyType eType, int index)
    {
        for (int i = 0; i < vFairyLevelInfo.Count; i++)
        {
            if (vFairyLevelInfo[i].nFiaryType == eType && vFairyLevelInfo[i].nFiarySkillType == index)
            {
                vFairyLevelInfo[i].nFairyNowLevel += 1;
                FairyAbilityInitialize();
            }
        }
    }

    public int GetFairyNowLevel(DefineEnum.FairyType eType, int index)
    {
        for (int i = 0; i < vFairyLevelInfo.Count; i++)
        {
            if (vFairyLevelInfo[i].nFiaryType == eType && vFairyLevelInfo[i].nFiarySkillType == index)
            {
                return vFairyLevelInfo[i].nFairyNowLevel;
            }
        }
        return 0;
    }

    #endregion Fairy

    public void GamePause(bool flag)
    {
        if (m_bGamePause == flag)
        {
            return;
        }

        m_bGamePause = flag;

        if (flag)
        {

            for (int i = 0; i < MonsterManager.Count; i++)
            {
                MonsterManager[i].Pause(true);
            }
            HeroManager[0].Pause(true);

            if (GameSpeed != 0f) { GameSpeedBackup = GameSpeed; }

            GameSpeed = 0;
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
            GameSpeed = GameSpeedBackup;
            for (int i = 0; i < MonsterManager.Count; i++)
            {
                MonsterManager[i].Pause(false);

            }
            HeroManager[0].Pause(false);
        }
    }


    /// <summary>
    /// 오프라인 보상 
    /// 초기화부분 , 
    /// </summary>

    public void PlayRewardInitialize()
    {
        PlayRewardAllCompleteFlag = true;

        for (int i = 0; i < m_vPlayRewardData.Count; i++)
        {
            if (!m_vPlayRewardData[i].bRewardCompleteFlag)
            {
                PlayRewardAllCompleteFlag = false;
                NowPlayRewardIndex = i;
                break;
            }
        }

    }
    public DefineStruct.PlayRewardData NowPlayRewardData(int index = 0)
    {
        return m_vPlayRewardData[NowPlayRewardIndex + index];
    }

    public bool NextPlayRewardBeFlag(int index = 1)
    {

        if (m_vPlayRewardData.Count > NowPlayRewardIndex + index)
            return true;
        else
            return false;
    }

    public void GetPlayReward()
    {


        switch (m_vPlayRewardData[NowPlayRewardIndex].eRewardType)
        {
            case DefineEnum.PlayRewardType.Gold: StoreAndAchievAddGold(m_vPlayRewardData[NowPlayRewardIndex].nRewardCount, false); break;
            case DefineEnum.PlayRewardType.MagicStone: AddMagicStone(m_vPlayRewardData[NowPlayRewardIndex].nRewardCount, false); break;

            case DefineEnum.PlayRewardType.EquipWeaponMaterial: m_vHeroItemData[0].nItemCount += m_vPlayRewardData[NowPlayRewardIndex].nRewardCount; break;
            case DefineEnum.PlayRewardType.EquipArmorMaterial: m_vHeroItemData[1].nItemCount += m_vPlayRewardData[NowPlayRewardIndex].nRewardCount; break;
            case DefineEnum.PlayRewardType.EquipShieldMaterial: m_vHeroItemData[2].nItemCount += m_vPlayRewardData[NowPlayRewardIndex].nRewardCount; break;
            case DefineEnum.PlayRewardType.EquipHelmet: m_vHeroItemData[3].nItemCount += m_vPlayRewardData[NowPlayRewardIndex].nRewardCount; break;

            case DefineEnum.PlayRewardType.BuffAutoSkill: UseBuffItem(DefineEnum.StoreBuffType.AutoSkill, m_vPlayRewardData[NowPlayRewardIndex].nRewardCount, false); break;
            case DefineEnum.PlayRewardType.BuffAutoSword: UseBuffItem(DefineEnum.StoreBuffType.AutoSword, m_vPlayRewardData[NowPlayRewardIndex].nRewardCount, false); break;
            case DefineEnum.PlayRewardType.BuffAutoHeal: UseBuffItem(DefineEnum.StoreBuffType.AutoHeal, m_vPlayRewardData[NowPlayRewardIndex].nRewardCount, false); break;
            case DefineEnum.PlayRewardType.BuffGameSpeed: UseBuffItem(DefineEnum.StoreBuffType.GameSpeed, m_vPlayRewardData[NowPlayRewardIndex].nRewardCount, false); break;
            case DefineEnum.PlayRewardType.BuffGameGold: UseBuffItem(DefineEnum.StoreBuffType.Gold, m_vPlayRewardData[NowPlayRewardIndex].nRewardCount, false); break;






        }

        m_vPlayRewardData[NowPlayRewardIndex].bRewardCompleteFlag = true;
        NowPlayRewardIndex++;
        PlayRewardTime = 0;
        SaveDataFile();
        PlayRewardInitialize();
        GM.PlayRewardNextProcess();
    }

    public void GetPlayRewardGold()
    {
        m_vPlayRewardData[NowPlayRewardIndex].bRewardCompleteFlag = true;
        NowPlayRewardIndex++;
        PlayRewardTime = 0;
        SaveDataFile();
        PlayRewardInitialize();
        GM.PlayRewardNextProcess();
    }


    public void UseMonsterSkeletonDataLoad()
    {
        for (int i = 0; i < ResourceManager.GetInstance().MonsterObjectList.Count; i++)
        {
            var monsterPrefab = ResourceManager.GetInstance().MonsterObjectList[i].MonsterObject as GameObject;

            monsterPrefab.GetComponent<SkeletonAnimation>().skeletonDataAsset.GetSkeletonData(false);
        }


    }

    //화면상 공격버튼 힐버튼 눌렀는지 눌르지않았는지 
    public void AttackHealActiveSetting(bool flag = true)
    {
        if (flag)
        {
            GM.HealButtonSprite.spriteName = "ui_skill_15";
            GM.HealButton.normalSprite = "ui_skill_15";
            GM.AttackButtonSprite.spriteName = "ui_skill_16";
            GM.AttackButton.normalSprite = "ui_skill_16";
        }
        else
        {
            GM.HealButtonSprite.spriteName = "ui_skill_19";
            GM.HealButton.normalSprite = "ui_skill_19";
            GM.AttackButtonSprite.spriteName = "ui_skill_19";
            GM.AttackButton.normalSprite = "ui_skill_19";
        }
    }

    public void Storyinitialize()
    {
        int PossibleStoryCount = Mathf.CeilToInt((float)m_nLastPlayWave / (float)CommonHeader.GetInstance().StoryGap);
        int MapCount = Mathf.CeilToInt(instance.m_nLastPlayWave / 1000f) - 1;

        for (int i = m_vStoryData.Count; i < PossibleStoryCount; i++)
        {

            DefineStruct.StoryInfo story = new DefineStruct.StoryInfo();
            DefineStruct.StoryInfo BackupStory = vStoryInfo[i % 100];

            story.nWantedIndex = new int[5];
            for (int j = 0; j < BackupStory.nWantedIndex.Length; j++)
            {
                story.nWantedIndex[j] = BackupStory.nWantedIndex[j];
            }

            story.strTitleText = BackupStory.strTitleText;
            story.strText = BackupStory.strText;
            story.strQuestText = BackupStory.strQuestText;
            story.bCompleteFlag = BackupStory.bCompleteFlag;
            story.bStoryScenePlayFlag = BackupStory.bStoryScenePlayFlag;
            story.nWorldIndex = BackupStory.nWorldIndex;
            story.nWantedMaxCount = BackupStory.nWantedMaxCount * (MapCount + 1);
            story.nBonusGold = BackupStory.nBonusGold;
            story.nScenarioIndex = BackupStory.nScenarioIndex;
            story.strProgression = BackupStory.strProgression;
            story.nPortrait = BackupStory.nPortrait;
            story.nIndex = i;

            m_vStoryData.Add(story);
        }
        if (fStoryNewButtonTime >= CH.StoryExclamationIconActiveTime)
        {
            StartCoroutine(StoryNewButtonTimeProcess());
        }
    }

    public bool GetPossibleSpecialMission()
    {
        return m_vSpecialMissionList.Count > nNowMissionIndex;
    }

    public DefineStruct.SpecialMissionInfo GetNowSpecialMissionData()
    {
        if (m_vSpecialMissionList.Count > nNowMissionIndex)
            return m_vSpecialMissionList[nNowMissionIndex];
        else
            return m_vSpecialMissionList[0];
    }

    public void AddSpecialMissionValue(DefineEnum.SpecialMissionType eType, int value)
    {
        if (eGameMode == DefineEnum.GameMode.Boss)
            return;

        if (GetPossibleSpecialMission())
        {
            if (eType == m_vSpecialMissionList[nNowMissionIndex].eMissionType)
            {
                if (m_nLastPlayWave >= 7)
                {
                    nNowMissionCompleteValue += value;

                    if (nNowMissionCompleteValue >= m_vSpecialMissionList[nNowMissionIndex].nMissionCompleteValue)
                    {
                        if (!CompleteMessageFlag)
                        {
                            SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, true);
                            CompleteMessageFlag = true;
                            CompleteSpecialMission50Flag = true;
                            HDPopup.PopupManager.instance.DeletePrevToast();

                            switch (m_vSpecialMissionList[nNowMissionIndex].eMissionType)
                            {
                                case DefineEnum.SpecialMissionType.TouchAttack: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_TouchAttack"), 100)); break;
                                case DefineEnum.SpecialMissionType.TouchHeal: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_TouchHeal"), 100)); break;
                                case DefineEnum.SpecialMissionType.WaveClear: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_WaveClear"), 100)); break;
                                case DefineEnum.SpecialMissionType.CharUpgrade: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_CharUpgrade"), 100)); break;
                                case DefineEnum.SpecialMissionType.Rune: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_Rune"), 100)); break;
                                case DefineEnum.SpecialMissionType.EquipMaterial: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_EquipMaterial"), 100)); break;
                                case DefineEnum.SpecialMissionType.MonsterHunt: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_Monster"), 100)); break;
                                case DefineEnum.SpecialMissionType.HeroAttack: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_HeroAttack"), 100)); break;
                                case DefineEnum.SpecialMissionType.HeroDamage: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_HeroDamage"), 100)); break;
                                case DefineEnum.SpecialMissionType.BossHunt: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_BossHunt"), 100)); break;
                                case DefineEnum.SpecialMissionType.SkillUse: HDPopup.PopupManager.instance.CreateToast(
                                    string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_SkillUse"), 100)); break;
                            }
                        }
                        nNowMissionCompleteValue = m_vSpecialMissionList[nNowMissionIndex].nMissionCompleteValue;
                    }
                    else
                    {
                        if (!CompleteSpecialMission50Flag)
                        {
                            if ((float)nNowMissionCompleteValue / (float)m_vSpecialMissionList[nNowMissionIndex].nMissionCompleteValue >= 0.5f)
                            {
                                CompleteSpecialMission50Flag = true;
                                switch (m_vSpecialMissionList[nNowMissionIndex].eMissionType)
                                {
                                    case DefineEnum.SpecialMissionType.TouchAttack: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_TouchAttack"), 50)); break;
                                    case DefineEnum.SpecialMissionType.TouchHeal: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_TouchHeal"), 50)); break;
                                    case DefineEnum.SpecialMissionType.WaveClear: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_WaveClear"), 50)); break;
                                    case DefineEnum.SpecialMissionType.CharUpgrade: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_CharUpgrade"), 50)); break;
                                    case DefineEnum.SpecialMissionType.Rune: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_Rune"), 50)); break;
                                    case DefineEnum.SpecialMissionType.EquipMaterial: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_EquipMaterial"), 50)); break;
                                    case DefineEnum.SpecialMissionType.MonsterHunt: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_Monster"), 50)); break;
                                    case DefineEnum.SpecialMissionType.HeroAttack: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_HeroAttack"), 50)); break;
                                    case DefineEnum.SpecialMissionType.HeroDamage: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_HeroDamage"), 50)); break;
                                    case DefineEnum.SpecialMissionType.BossHunt: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_BossHunt"), 50)); break;
                                    case DefineEnum.SpecialMissionType.SkillUse: HDPopup.PopupManager.instance.CreateToast(
                                        string.Format(HDTextLanguage.TextManager.instance.GetText("MissionToastText_SkillUse"), 50)); break;
                                }
                            }
                        }
                    }

                    if (SpecialMissionCallback != null) SpecialMissionCallback();
                }
            }
        }
    }

    public void StartAchievementPop(string comment)
    {
        if (!AchievementPopFlag)
        {
            StartCoroutine(GM.StartAchievementPop(comment));
            SoundManager.instance.PlaySound(eSound.achievement_complete, false, 0.6f);
        }
    }


    public bool isSkillUsePossible()
    {
        if (m_nLastPlayWave < 5) return false;
        if (eGameMode != DefineEnum.GameMode.Normal) return false;

        for (int i = 0; i < GM.SkillButtonObject.Length; i++)
        {
            if (GM.SkillButtonObject[i].isActiveAndEnabled == true)
                if (m_vHeroSkillData[i].bSkillUseFlag == false)
                    if (m_vHeroSkillData[i].bSkillUnlockStateFlag == true)
                        if (vSkillUsedInfo[i].eNowUsedState == DefineEnum.SkillUseDataSaveState.Possible)

                            return true;
        }

        return false;
    }

    public bool isStoryPossible()
    {
        if (fStoryNewButtonTime >= CH.StoryExclamationIconActiveTime)
        {
            if (m_vStoryData.Count > 1)
            {
                for (int i = 0; i < m_vStoryData.Count - 1; i++)
                {
                    if (!m_vStoryData[i].bCompleteFlag)
                        return true;

                }
            }
        }

        return false;
    }


    IEnumerator StoryNewButtonTimeProcess()
    {

        while (fStoryNewButtonTime < CH.StoryExclamationIconActiveTime)
        {
            fStoryNewButtonTime += Time.deltaTime;

            yield return null;
        }
        fStoryNewButtonTime = CH.StoryExclamationIconActiveTime;
        SetNewButtonActive(DefineEnum.GameNewButtonUIType.STORY, isStoryPossible());
    }
}
