using UnityEngine;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    // fairy tips
    /// <summary>The player just did what the tip of this type asks: it waits longest to show.</summary>
    public void FairyTipTimeReset(FairyTipType type)
    {
        FairyTipTime[(int)type] = 0;
    }

    /// <summary>
    /// The tip whose advice was left undone the longest (ties go to the next in order); its time
    /// starts again.
    /// </summary>
    public string GetFairyTipText()
    {
        int count = Mathf.Min(vFairyTipInfo.Count, FairyTipTime.Length);
        int index = m_nFairyTipOrderIndex % count;
        for (int i = 0; i < count; i++)
        {
            int next = (m_nFairyTipOrderIndex + i) % count;
            if (FairyTipTime[next] > FairyTipTime[index])
                index = next;
        }
        m_nFairyTipOrderIndex = index + 1;
        FairyTipTime[index] = 0;
        return HDTextLanguage.TextManager.instance.GetText(vFairyTipInfo[index].strTextCode);
    }

    // bonus missile
    /// <summary>The live monster nearest the position along the lane, or null.</summary>
    public MonsterObject GetNearMonster(Vector3 position)
    {
        MonsterObject near = null;
        for (int i = 0; i < MonsterManager.Count; i++)
        {
            MonsterObject monster = MonsterManager[i];
            if (monster == null || monster.Stat.HP <= 0 || monster.Stat.CharacterState == DefineEnum.CharacterState.DYING
                || monster.Stat.CharacterState == DefineEnum.CharacterState.DIE)
                continue;
            if (near == null || Mathf.Abs(monster.transform.localPosition.x - position.x) < Mathf.Abs(near.transform.localPosition.x - position.x))
                near = monster;
        }
        return near;
    }

    /// <summary>Where the monster nearest the hero is; with none, just ahead of the hero.</summary>
    public Vector3 GetNearMonsterPosition()
    {
        Vector3 heroPosition = HeroManager[0].transform.localPosition;
        MonsterObject near = GetNearMonster(heroPosition);
        return near != null ? near.transform.localPosition : heroPosition + new Vector3(0.3f, 0f, 0f);
    }

    public void CreateBonusMissile(Vector3 startPosition, Vector3 targetPosition)
    {
        BonusMissile missile = GetNowBonusMissile();
        missile.transform.localPosition = startPosition;
        missile.TargetPosition = targetPosition;
        missile.gameObject.SetActive(true);
    }

    // hurdle rewards
    /// <summary>
    /// Pays the rewards of a hurdle wave once, when the wave played reaches it, and tells the
    /// player in a popup; true when it paid.
    /// </summary>
    public bool HudleReward()
    {
        for (int i = 0; i < vHudleRewardData.Count; i++)
        {
            DefineStruct.HudleRewardData data = vHudleRewardData[i];
            if (data.bCompleteFlag || m_nNowWave < data.nWaveIndex)
                continue;
            data.bCompleteFlag = true;
            foreach (DefineStruct.HudleRewardInfo reward in data.RewardInfo)
            {
                switch (reward.eRewardType)
                {
                    case HudleRewardType.Gold: StoreAndAchievAddGold(reward.eRewardValue, false); break;
                    case HudleRewardType.WeaponMaterial: AddDropItem((int)EquipmentType.Weapon, reward.eRewardValue); break;
                    case HudleRewardType.ArmorMaterial: AddDropItem((int)EquipmentType.Armor, reward.eRewardValue); break;
                    case HudleRewardType.ShieldMaterial: AddDropItem((int)EquipmentType.Shield, reward.eRewardValue); break;
                    case HudleRewardType.HelmetMaterial: AddDropItem((int)EquipmentType.Helmet, reward.eRewardValue); break;
                    case HudleRewardType.MagicStone: AddMagicStone(reward.eRewardValue, false); break;
                }
            }
            HDPopup.PopupManager.instance.CreateTextPopup(string.Format(HDTextLanguage.TextManager.instance.GetText("HudleRewardText"), data.nWaveIndex));
            SaveDataFile();
            return true;
        }
        return false;
    }
}
