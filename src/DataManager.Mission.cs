/*
 * Pays out the current special mission once its progress count has reached the mission's target.
 * It then moves on to the next mission and saves. The reward goes through the same adders used for
 * gold, magic stones, materials, buffs and runes. The mission index and count only advance after
 * the reward has been paid and the popup shown.
 */
using UnityEngine;
using DefineEnum;
using DefineStruct;

public partial class DataManager : MonoBehaviour
{
    /// <summary>
    /// The special mission's claim (its button in the achievement tab): once the mission's count
    /// is full, pays its reward, shows it in a MissionRewardPopup and starts the next mission
    /// with its count and its 50%/100% toasts reset.
    /// </summary>
    public void GetSpecialMissionReward()
    {
        // Two gates: the mission must be claimable, and the stored count must have reached the
        // target. For example, 30 of 50 returns here and nothing is paid.
        if (!GetPossibleSpecialMission()) return;
        SpecialMissionInfo info = GetNowSpecialMissionData();
        if (nNowMissionCompleteValue < info.nMissionCompleteValue) return;

        int value = info.nMissionRewardValue;
        // Each reward type maps to exactly one adder. A type not listed in the switch pays
        // nothing, but the mission still advances below.
        switch (info.eMissionRewardType)
        {
            case SpecialMissionRewardType.Gold: StoreAndAchievAddGold(value); break;
            case SpecialMissionRewardType.MagicStone: AddMagicStone(value, false); break;
            // AddDropItem: 0 weapon, 1 armor, 2 shield, 3 helmet (as Web_Coupon pays materials).
            case SpecialMissionRewardType.EquipWeaponMaterial: AddDropItem((int)EquipmentType.Weapon, value); break;
            case SpecialMissionRewardType.EquipArmorMaterial: AddDropItem((int)EquipmentType.Armor, value); break;
            case SpecialMissionRewardType.EquipShieldMaterial: AddDropItem((int)EquipmentType.Shield, value); break;
            case SpecialMissionRewardType.EquipHelmetMaterial: AddDropItem((int)EquipmentType.Helmet, value); break;
            case SpecialMissionRewardType.BuffAutoSkill: UseBuffItem(StoreBuffType.AutoSkill, value, false); break;
            case SpecialMissionRewardType.BuffAutoSwordAttack: UseBuffItem(StoreBuffType.AutoSword, value, false); break;
            case SpecialMissionRewardType.BuffAutoHeal: UseBuffItem(StoreBuffType.AutoHeal, value, false); break;
            case SpecialMissionRewardType.BuffGameSpeed2X: UseBuffItem(StoreBuffType.GameSpeed, value, false); break;
            case SpecialMissionRewardType.BuffGold2X: UseBuffItem(StoreBuffType.Gold, value, false); break;
            case SpecialMissionRewardType.RuneA: AddRune(RuneType.Attack, value); break;
            case SpecialMissionRewardType.RuneC: AddRune(RuneType.Critical, value); break;
            case SpecialMissionRewardType.RuneE: AddRune(RuneType.Escape, value); break;
            case SpecialMissionRewardType.RuneH: AddRune(RuneType.Heal, value); break;
            case SpecialMissionRewardType.RuneS: AddRune(RuneType.Speed, value); break;
        }
        // The popup gets the claimed mission's info before the index moves, so it shows this
        // reward and not the next one.
        HDPopup.PopupManager.instance.CreatePopup(PopupType.MissionRewardPopup).GetComponent<MissionRewardPopup>().RewardSetting(info);

        // Advancing the index and clearing the count and both toast flags makes the next mission
        // start from zero.
        nNowMissionIndex++;
        nNowMissionCompleteValue = 0;
        CompleteMessageFlag = false;
        CompleteSpecialMission50Flag = false;
        // The achievement-tab badge is recomputed after the claim, so it reflects the new mission
        // state.
        SetNewButtonActive(GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward());
        // Persists the new nNowMissionIndex and nNowMissionCompleteValue. SaveDataFile returns
        // without writing while its guards are set.
        SaveDataFile();
    }
}
