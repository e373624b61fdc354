// The game's own data records (DefineStruct); most are read from the binary tables under
// Resources/Data. A class where the code needs one shared object (null checks, changes made
// through a list or dictionary), a struct where it copies.
using System.Collections.Generic;
using DefineEnum;

namespace DefineStruct
{
    // Data/Hero
    public struct HeroStat
    {
        /// <summary>
        /// A value type: every stat defaults to zero, so a HeroStat that was never filled reads as
        /// level 0 with zero attack and zero HP.
        /// </summary>
        public int nIndex;
        public int nLevel;
        public int nAtt;
        public int nSwordEnergyAtt;
        public float fAttSpeed;
        public float fCoolTime;
        public int nHp;
        public int nDef;
        /// <summary>
        /// nCtPower is a float despite its n prefix, unlike the int nCtPercent below, so it keeps
        /// fractional values.
        /// </summary>
        public float nCtPower;
        public int nCtPercent;
        public int nDex;
        public int nHeal;
    }
    // Data/Hero_Upgrade
    public struct CharacterUpgradeGold
    {
        public int nIndex;
        public int nAttValue;
        public int nSwordValue;
        public int nHpValue;
        public int nDefValue;
        public int nCtPowerValue;
        public int nHealValue;
    }
    // Data/Monster
    public struct MonsterStat
    {
        public int nIndex;
        public MonsterType eType;
        /// <summary>
        /// Attack and HP are long here, while HeroStat keeps them as int, so a monster's values can
        /// go past int's limit of about 2.1 billion.
        /// </summary>
        public long nAtt;
        public float fAttSpeed;
        public float fCoolTime;
        public long nHp;
        public int nDef;
        public int nCtp;
        public int nCt;
        public int nDex;
        /// <summary>
        /// nMove and nMoveAniSpeed are floats despite the n prefix.
        /// </summary>
        public float nMove;
        public float nMoveAniSpeed;
        public int nDropItemIndex;
        public int nDropItemCount;
        public int nDropItemPercent;
        /// <summary>
        /// The gold and show ranges are separate Min and Max ints here, not the MinMaxValue pair
        /// that WorldBossMonsterInfo uses for its rewards.
        /// </summary>
        public int nGoldMin;
        public int nGoldMax;
        public int nShowMin;
        public int nShowMax;
        public float fMonsterScale;
        /// <summary>
        /// In a struct that was never filled, these string fields are null, not empty.
        /// </summary>
        public string strMonsterName;
        public string strPrefabName;
        public string strPrefabSkinName;
        public string strMissilePrefabName;
        public string strComment;
        public string strMonsterMent;
        public string strHeroMent;
        public float AttRevisionValue;
        public float HpRevisionValue;
        public float GoldRevisionValue;
    }
    // Min/Max pair used by WorldBossMonsterInfo reward ranges.
    public struct MinMaxValue
    {
        /// <summary>
        /// Because it is a struct, a MinMaxValue is copied along with the record that holds it and
        /// defaults to 0 and 0. Nothing here keeps Min at or below Max.
        /// </summary>
        public int Min;
        public int Max;
    }
    // Data/WorldBossMonster
    public struct WorldBossMonsterInfo
    {
        /// <summary>
        /// The first thirty fields repeat MonsterStat by name and type, but the two structs are
        /// unrelated types. One cannot be assigned to the other without copying field by field.
        /// </summary>
        public int nIndex;
        public MonsterType eType;
        public long nAtt;
        public float fAttSpeed;
        public float fCoolTime;
        public long nHp;
        public int nDef;
        public int nCtp;
        public int nCt;
        public int nDex;
        public float nMove;
        public float nMoveAniSpeed;
        public int nDropItemIndex;
        public int nDropItemCount;
        public int nDropItemPercent;
        public int nGoldMin;
        public int nGoldMax;
        public int nShowMin;
        public int nShowMax;
        public float fMonsterScale;
        public string strMonsterName;
        public string strPrefabName;
        public string strPrefabSkinName;
        public string strMissilePrefabName;
        public string strComment;
        public string strMonsterMent;
        public string strHeroMent;
        public float AttRevisionValue;
        public float HpRevisionValue;
        public float GoldRevisionValue;
        public int nNeedTicketValue;
        public MinMaxValue WeaponMaterial;
        public MinMaxValue ArmorMaterial;
        public MinMaxValue ShieldMaterial;
        public MinMaxValue HelmetMaterial;
        public MinMaxValue SRune;
        public MinMaxValue CRune;
        public MinMaxValue ERune;
        public MinMaxValue ARune;
        public MinMaxValue HRune;
        public MinMaxValue Gold;
        public MinMaxValue MagicStone;
        /// <summary>
        /// These arrays stay references even inside a struct. Copying a WorldBossMonsterInfo copies
        /// the reference, so both copies share one array, and an array that was never set is null.
        /// </summary>
        public int[] CrayzyStep;
        public int[] RewardStep;
        public int[] TimeStep;
    }
    public class WorldBossStageData
    {
        /// <summary>
        /// A class, so one stage's record can be shared and changed in place through a list or
        /// dictionary. nBestScore is a long, like the boss HP.
        /// </summary>
        public long nBestScore;
        public int nBestStep;
        public bool bStageClearFlag;
    }
    // Data/Wave
    public struct WaveData
    {
        public int nIndex;
        public int nWave;
        public int nMonsterIndex;
        public MonsterStrongType eStrongType;
        public float fCreateTime;
    }
    // Data/Tip
    public struct FairyTip
    {
        public int nIndex;
        public string strTextCode;
    }
    // Data/Equipment
    public struct EquipmentData
    {
        public int nIndex;
        public int nType;
        public int nTypeIndex;
        public int nGrade;
        public int nAbilityValue;
        public string nImageIndex;   // read as a string
        public int nMaterialsIndex;
        public int nMaterialNeedCount;
        public int nStrengthStep;
        public string strName;
    }
    // Data/Story
    public struct StoryStepData
    {
        public int nScenarioIndex;
        public string strImageName;
        public int nPositionY;
    }
    // built in code (DataManager.ReadPackageData): one local reused and re-added -> value type
    public struct PackageProductInfo
    {
        public int nPackageIndex;
        public PackageProductType eProductType;
        public int eProductValue;
    }
    public class PackageProductData
    {
        /// <summary>
        /// The package index is kept both here and in each PackageProductInfo item of the list.
        /// </summary>
        public int nPackageIndex;
        public bool bPackageBuyFlag;
        /// <summary>
        /// The field has the same name as its element type, which C# allows. It is null until a
        /// list is assigned. Its items are structs, so changing one means reading it, changing the
        /// copy and writing it back by index.
        /// </summary>
        public List<PackageProductInfo> PackageProductInfo;
        public string strPackageTitle;
        public string strPackageLittleTitle;
        public int nPackageConditionLevel;
    }
    // Data/Google_Achievement
    public class GPAchievementInfo
    {
        public int nIndex;
        public AchievementType eType;
        public string strCode;
        public int nRewardCondition;
        /// <summary>
        /// A plain field on a class, so an instance held in a list can be marked complete in place.
        /// </summary>
        public bool bCompleteFlag;
    }
    // Data/Fairy_Upgrade
    public struct FairyLevelData
    {
        public int nIndex;
        /// <summary>
        /// nFairyType is typed FairyType despite its n prefix.
        /// </summary>
        public FairyType nFairyType;
        public int nFairySkillType;
        public int nFairyLevel;
        public int nFairyPrice;
        public int nFairyAbility;
    }
    public class FairyLevelInfo
    {
        /// <summary>
        /// A class holding the level reached now, while FairyLevelData is a struct row per level.
        /// nFiaryType and nFiarySkillType have the same types as that struct's nFairyType and
        /// nFairySkillType.
        /// </summary>
        public FairyType nFiaryType;
        public int nFiarySkillType;
        public int nFairyNowLevel;
    }
    // Data/Achievement
    public class AchievementInfo
    {
        public int nIndex;
        public AchievementRewardType eRewardType;
        public AchievementType eType;
        public int nOrder;
        public int nRewardCount;
        public string strName;
        public string strText;
        /// <summary>
        /// The condition count and its maximum are long, while nRewardCount is an int.
        /// </summary>
        public long nRewardConditionCount;
        public long nRewardConditionCountMax;
        public bool bCompleteFlag;
    }
    // Data/Title
    public struct AchievementTitleInfo
    {
        public int nIndex;
        public int nNeedAchievementCount;
        public string strText;
    }
    // Data/Map_Change
    public class StoryInfo
    {
        public int nIndex;
        /// <summary>
        /// The array is null until assigned. nWantedMaxCount and nWantedNowCount are separate ints,
        /// and nothing here ties either of them to the array's length.
        /// </summary>
        public int[] nWantedIndex;
        public int nWantedMaxCount;
        public int nWantedNowCount;
        public int nBonusGold;
        public int nScenarioIndex;
        public bool bCompleteFlag;
        public bool bStoryScenePlayFlag;
        public string strTitleText;
        public string strText;
        public string strQuestText;
        public string strProgression;
        public int nPortrait;
        public int nWorldIndex;
    }
    // Data/Skill_Des
    public struct HeroSkillInfo
    {
        public int nSkillIndex;
        public string strSkillName;
        public string strSkillText;
        public string strSkillNextText;
        public int nSkillType;
        public string strSkillUnlockText;
        public int nSkillUnlockType;
        public int nSkillUnlockCondition;
    }
    public class HeroSkillData
    {
        public int nIndex;
        /// <summary>
        /// A class, so a skill's level, cost and flags can be updated in place wherever it is
        /// stored. Its float ability and int cool time match the types in HeroSkillUpgradeInfo.
        /// </summary>
        public bool bSkillUseFlag;
        public float fSkillAbility;
        public bool bSkillUnlockStateFlag;
        public int nSkillUpCost;
        public int nSkillLevel;
        public int nSkillCoolTime;
        public int nUnlockCount;
        public int nSkillUnlockType;
    }
    // Data/Skill_Upgrade
    public struct HeroSkillUpgradeInfo
    {
        public int nIndex;
        public int nSkillIndex;
        public int nSkillLevel;
        public int nSkillUpCost;
        /// <summary>
        /// nSkillAbility is a float despite its n prefix, matching HeroSkillData.fSkillAbility.
        /// </summary>
        public float nSkillAbility;
        public int nSkillCoolTime;
    }
    // Data/Item
    public class DropItemInfo
    {
        public int nIndex;
        public string strItemName;
        public string strItemText;
        public int nItemCount;
    }
    // Data/Store_Cash
    public struct StoreCashInfo
    {
        public int nIndex;
        public int nCashBase;
        public int nRewardMagicStone;
        public int nBonusMagicStone;
        /// <summary>
        /// The prices mix types: the iOS price and the Android US price are floats, while the other
        /// Android price is an int.
        /// </summary>
        public float fPriceToiOS;
        public int nPriceToAndroid;
        public float fPriceToAndroidUS;
    }
    // Data/Store_Buff
    public struct StoreBuffInfo
    {
        public int nIndex;
        public BuffBuyType nType;
        public int nPrice;
        public int nTime;
        public string strBuffName;
        public string strBuffText;
    }
    public struct StoreBuffData
    {
        /// <summary>
        /// A struct, so a copy taken from a collection and counted down must be stored back before
        /// fTime changes there.
        /// </summary>
        public bool bUseFlag;
        public float fTime;
    }
    // Data/Fairy
    public class FairyInfo
    {
        public int nIndex;
        public FairyType nFairyType;
        public int nFairyIndex;
        public int nFairySkillType;
        public string strName;
        public string strSkillComment;
        public int nFairyPrice;
        public FairyState ePurchaseState;
    }
    // Data/PlayReward
    public class PlayRewardData
    {
        public int nIndex;
        public int nPlayTime;
        public PlayRewardType eRewardType;
        public int nRewardCount;
        public bool bRewardCompleteFlag;
    }
    // Data/Rune
    public struct RuneData
    {
        /// <summary>
        /// RuneData is a struct row of cost and ability, while RuneInfo below is a class whose
        /// level and value can be changed in place.
        /// </summary>
        public int nCost;
        public float fAbillity;
    }
    public class RuneInfo
    {
        public int nRuneLevel;
        public int nRuneValue;
    }
    // Data/SpecialMission
    public struct SpecialMissionInfo
    {
        public SpecialMissionType eMissionType;
        public int nMissionCompleteValue;
        public SpecialMissionRewardType eMissionRewardType;
        public int nMissionRewardValue;
    }
    public class SkillUsedInfo
    {
        public SkillUseDataSaveState eNowUsedState;
        public int nWaitTime;
    }
    // built in code (DataManager.Tables.cs hurdle rewards)
    public struct HudleRewardInfo
    {
        public int nIndex;
        /// <summary>
        /// eRewardValue is an int despite its e prefix, as is PackageProductInfo.eProductValue.
        /// </summary>
        public HudleRewardType eRewardType;
        public int eRewardValue;
    }
    public class HudleRewardData
    {
        public int nWaveIndex;
        public bool bCompleteFlag;
        /// <summary>
        /// The list is null until assigned. Its items are structs, so an item is changed by
        /// assigning it back through its index.
        /// </summary>
        public List<HudleRewardInfo> RewardInfo;
    }
    // only used as List<couponObject> element type; no member referenced
    public struct couponObject
    {
    }
}
