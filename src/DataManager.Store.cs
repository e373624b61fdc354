using System.Collections.Generic;
using UnityEngine;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    // A package offer pops up at most once per 10 minutes of play, and an ad buff (outside KR)
    // can be watched again 10 minutes later.
    const float PackagePopupCycleTime = 600f;
    const double AdLimitSeconds = 600;

    //----------------------------------------------
    //		packages
    //----------------------------------------------
    public bool GetPackagePopupActivePossible()
    {
        return TotalPlayTime - PackagePopupActiveTimeCycle >= PackagePopupCycleTime;
    }

    // The highest tier package (0..3) the hero's equipment level has reached and that is not
    // bought yet; -1 when there is none.
    public int GetPackageProduct(int equipmentLevel)
    {
        for (int i = (int)PackageProductType.FairyPackage - 1; i >= 0; i--)
        {
            if (equipmentLevel >= vPackageProductData[i].nPackageConditionLevel && !vPackageProductData[i].bPackageBuyFlag)
            {
                return i;
            }
        }
        return -1;
    }

    public bool GetFairyPackageBuyPossible()
    {
        return PackageFairyNotOwned(PackageProductType.FairyPackage);
    }

    public bool GetFairyPackage2BuyPossible()
    {
        return PackageFairyNotOwned(PackageProductType.FairyPackage3);
    }

    // The special fairy packages give RichFairy and RichCat, or DogKnight and FairyQueen.
    public bool GetSpecialFairyPackageBuyPossible(SpecialSkillItemType type)
    {
        return !m_vSpecialSkillItemList[type];
    }

    // A fairy package can be bought while a fairy it gives (its AttackFairy / HealFairy entries
    // hold the fairy's index) is not the player's yet; a fairy Data/Fairy lacks cannot be given.
    bool PackageFairyNotOwned(PackageProductType package)
    {
        foreach (DefineStruct.PackageProductInfo info in vPackageProductData[(int)package].PackageProductInfo)
        {
            List<DefineStruct.FairyInfo> fairies = info.eProductType == PackageProductType.AttackFairy ? vAttackerFairyInfo
                : info.eProductType == PackageProductType.HealFairy ? vHealerFairyInfo : null;
            if (fairies != null && info.eProductValue < fairies.Count && fairies[info.eProductValue].ePurchaseState == FairyState.Purchase)
            {
                return true;
            }
        }
        return false;
    }

    //----------------------------------------------
    //		store
    //----------------------------------------------
    // The gold the monsters of the last wave played drop together (the middle of each one's gold
    // range), found as GameResetDataInit finds the wave's monsters (the stat table first made to
    // cover the last wave's stage).
    public int GetLastWaveTotalGold()
    {
        NextLevelMonsterStatDataSetting();
        int totalLevel = (m_nLastPlayWave - 1) / 1000;
        int gold = 0;
        for (int i = 0; i < vWaveData.Count; i++)
        {
            if ((vWaveData[i].nWave - 1) == ((m_nLastPlayWave - 1) % 1000))
            {
                DefineStruct.MonsterStat stat = vMonsterStat[vWaveData[i].nMonsterIndex + totalLevel * 170];
                gold += (stat.nGoldMin + stat.nGoldMax) / 2;
            }
        }
        return gold;
    }

    // AdLimitTimeDate[buff] is the time until which that buff's ad cannot be watched again.
    public bool getAdViewPossibleFlag(int buffIndex)
    {
        return HDModel.NTPClient.CurrentTime() >= AdLimitTimeDate[buffIndex];
    }

    public double getAdWaitMinTime(int buffIndex)
    {
        return (AdLimitTimeDate[buffIndex] - HDModel.NTPClient.CurrentTime()).TotalSeconds;
    }

    public void setAdLimitTime(int buffIndex)
    {
        AdLimitTimeDate[buffIndex] = HDModel.NTPClient.CurrentTime().AddSeconds(AdLimitSeconds);
    }
}
