// The game's own enums (DefineEnum and the other namespaces the files name). Where the code casts,
// indexes arrays, loops to a Max or reads a value from a table or the save, the order is the one
// the code needs (noted at each); the data tables under Resources/Data use these values.

namespace DefineEnum
{
    // ORDER MATTERS: values = achievement index in Data/Achievement and save file; (AchievementConditionType)int casts in DataManager.GoldAchievement/.Load.
    // ReadAchievementData reads index 11's maximum in units of 10000: the gold total, so GetTotalGold = 11.
    public enum AchievementConditionType
    {
        SkillUpgrade,
        BuyMagicStone,
        TotalPlayTime,
        AchievementClear,
        CharacterUpgrade,
        Death,
        DeathAfterLive,
        GetItem,
        GetTreasureBox,
        BuyEquipment,
        MonsterKill,
        GetTotalGold,
        SkillUse,
        TouchHeal,
        WatchAD,
        WaveClear,
    }
    // VALUES MATTER: read as Int32 from Data/Achievement.
    public enum AchievementRewardType
    {
        MAGICSTONE,
    }
    // VALUES MATTER: read as Int32 from Data/Achievement and Data/Google_Achievement.
    public enum AchievementType
    {
    }
    public enum ActiveTabType
    {
        Story,
        Character,
        Skill,
        Equipment,
        Store,
        Achievement,
    }
    // VALUES MATTER: read as Int32 from Data/Store_Buff.
    public enum BuffBuyType
    {
        Cash,
        Ad,
    }
    public enum CharacterState
    {
        MOVE,
        ATTACK,
        ATTACKING,
        DIE,
        DYING,
    }
    public enum CoinGetType
    {
        TreasureBox,
        None,
        Achievement,
    }
    public enum EffectType
    {
        HeroMissEffect,
        HeroDamageText,
        MonsterCriticalEffect,
        SkillUseButtonEffect,
        GameClearEffect,
        HealEffect,
        HeroRevival,
        PotionButtonEffect,
        PotionHeroEffect,
        LevelUpEffect,
    }
    // ORDER MATTERS: (int)/(EquipmentType)i casts, Max is a loop bound, save file stores by index; GetEquipAbility(0..3) = Att/HP/Def/Critical and m_vHeroItemData[0..3] = weapon/armor/shield/helmet material.
    public enum EquipmentType
    {
        Weapon = 0,
        Armor = 1,
        Shield = 2,
        Helmet = 3,
        Max = 4,
    }
    // VALUES MATTER: (FairyAbilityType)FairyInfo.nFairySkillType from Data/Fairy; used as index into SecValueFloat[4] (0..3 valid, loop i<4); index 3 has no member.
    public enum FairyAbilityType
    {
        Revival,
        AddHeal10Percent,
        AutoHeal,
    }
    // VALUES MATTER: read as Int32 from the save file. Purchase (not bought) must be 0: ReadFairyData
    // sets only fairy 0 of each type to Use and leaves the rest at the default.
    public enum FairyState
    {
        Purchase,
        Use,
        Open,
        UnlockWithSkill,
    }
    public enum FairyTipType
    {
        Equipment,
        Achievement,
        AttackLevelUp,
        FairyAttackerLevelUp,
        HpLevelUp,
        DefLevelUp,
        DexLevelUp,
        FairyHealerLevelUp,
        Story,
        SkillLevelUp,
        TreasureOpen,
        StoreVisit,
    }
    // ORDER MATTERS: MAX is a loop bound; read as Int32 from Data/Fairy, Data/Fairy_Upgrade and the save file.
    public enum FairyType
    {
        Attaker,
        Healer,
        MAX,
    }
    // ORDER MATTERS: the game starts in the default mode and nothing sets Single before the first
    // wave, so Single is 0.
    public enum GameMode
    {
        Single,
        Boss,
        Normal,
    }
    // ORDER MATTERS: NewButtonObject[(int)type], array of 5.
    public enum GameNewButtonUIType
    {
        ACHIEVEMENT,
        CHARACTER,
        SKILL,
        EQUIPMENT,
        STORY,
    }
    public enum GameResultType
    {
        WIN,
        NONE,
        TELEPORT,
        LOSE,
    }
    public enum GameState
    {
        NONE,
        WINCEREMONY,
        WAIT,
        END,
        LoadingFadeIn,
        PLAY,
        Result,
        INIT,
        LoadingFadeOut,
        WINCEREMONING,
        LOSECEREMONY,
        RESTART,
    }
    // VALUES MATTER: nothing is held at the start (the default 0), so neither Heal nor Attack
    // runs until a touch sets one.
    public enum GameTouchState
    {
        Heal = 1,
        Attack = 2,
    }
    // ORDER MATTERS: cycled with ++ until Count, then reset to Normal (GameMain.ChangeTouchType).
    public enum GameTouchType
    {
        Normal,
        Push,
        Count,
    }
    // ORDER MATTERS: case (int)GameType.X over WaveLockLimit[i] / WaveLimitLockObject[i] indices (GameMain.WaveLimitProcess).
    public enum GameType
    {
        TouchMode,
        StoryAndMainMenuShow,
        Story,
        CharacterStat,
        Skill,
        Equipment,
        Boss,
    }
    // VALUES MATTER: stored as int in PlayerPrefs "LanguageSave".
    public enum HDCountryCode
    {
        KR,
        US,
        ES,
        JP,
        FR,
        CN,
        TW,
    }
    // VALUES MATTER: cast from Data/Skill_Des nSkillUnlockType.
    public enum HeroSkillUnlockType
    {
        Att,
        SwordAtt,
        Hp,
        Def,
        Critical,
        Recovery,
    }
    public enum HeroStatType
    {
        Att,
        SwordAtt,
        AttCoolTime,
        AttSpeed,
        Hp,
        Def,
        CtPercent,
        Dex,
        Heal,
        CtPower,
    }
    public enum HudleRewardType
    {
        Gold,
        WeaponMaterial,
        ArmorMaterial,
        ShieldMaterial,
        HelmetMaterial,
        MagicStone,
    }
    // ORDER MATTERS: (ListViewType)(FairyType.Attaker ? 0 : 1) in DataManager.Fairy.cs - values 0 and 1 are the attacker/healer fairy lists.
    public enum ListViewType
    {
        CharacterStatTabGoldCheck,
        SkillGoldCheck,
        AchievementSolo,
        SkillUnlockCheck,
        EquipmentItemRefresh,
        EquipmentAll,
        CharacterStatTab,
        AchievementRefresh,
    }
    // VALUES MATTER: read as Int32 from Data/Wave.
    public enum MonsterStrongType
    {
        Normal,
        Good,
        Better,
        Best,
    }
    // VALUES MATTER: read as Int32 from Data/Monster and Data/WorldBossMonster; no member referenced by name.
    public enum MonsterType
    {
    }
    public enum NextEnum
    {
        GettingPath,
        Error,
        Complete,
    }
    // ORDER MATTERS: compared with an index into GameMain.NormalUIParent.
    public enum NormalGameMainUiParentType
    {
        Comeback,
    }
    // ORDER MATTERS: package members index vPackageProductData (9 packages); Random.Range(0, FairyPackage) picks a tier package 0..3 and Random.Range(0, PackageProductTypeMax) any package; IAP mapping puts fairy/special packages at 4..8.
    public enum PackageProductType
    {
        FairyPackage = 4,
        FairyPackage2 = 5,
        FairyPackage3 = 6,
        SpecialFairyPackage = 7,
        SpecialFairyPackage2 = 8,
        PackageProductTypeMax = 9,
        MagicStone,
        GoldBuff,
        EquipWeapon,
        EquipArmor,
        EquipShield,
        EquipHelmet,
        CharacterLevelUp,
        AttackFairy,
        HealFairy,
        AutoFairyAttackBuff,
        AutoFairyHealBuff,
        Gold,
        RichFairy,
        RichCat,
        DogKnight,
        FairyQueen,
    }
    // VALUES MATTER: read as Int32 from Data/PlayReward.
    public enum PlayRewardType
    {
        Gold,
        MagicStone,
        EquipWeaponMaterial,
        EquipArmorMaterial,
        EquipShieldMaterial,
        EquipHelmet,
        BuffAutoSkill,
        BuffAutoSword,
        BuffAutoHeal,
        BuffGameSpeed,
        BuffGameGold,
    }
    public enum PopupAddType
    {
        Overlap,
    }
    public enum PopupAnimationType
    {
        Toast,
        Scale2,
    }
    public enum PopupType
    {
        PackagePopup,
        StoryPopup,
        BossResultPopup,
        ExitPopup,
        ReviewPopup,
        CheetPopup,
        PreferencesPopup2,
        GotoStorePopup,
        BuffAdPopup,
        PlayRewardPopup,
        ComebackMoneyPopup,
        BossStagePopup,
        EquipmentMaterialPopup,
        RuneBuyPopup,
        GoldBuyPopup,
        CouponTextPopup,
        AppUpdatePopup,
        MissionRewardPopup,
    }
    // ORDER MATTERS: Max is a loop bound, (RuneType)i casts, rune type read as Int32 from Data/Rune, save file by index.
    public enum RuneType
    {
        Speed,
        Critical,
        Escape,
        Attack,
        Heal,
        Max,
    }
    // ORDER MATTERS: (SkillType)i over m_vHeroSkillData (10 skills); indices 3 (HeroDefUp), 6 (AreaOfEffectAttack), 8 (SwordisAngry), 9 (GoldUp) are read as m_vHeroSkillData[n].
    public enum SkillType
    {
        AttackUp = 0,
        SuperAttack = 1,
        AttackSpeedUp = 2,
        HeroDefUp = 3,
        CriticalUp = 4,
        CriticalPercentUp = 5,
        AreaOfEffectAttack = 6,
        AreaOfEffectFreeze = 7,
        SwordisAngry = 8,
        GoldUp = 9,
    }
    // VALUES MATTER: read as Int32 from the save file.
    public enum SkillUseDataSaveState
    {
        NotUse,
        Possible,
    }
    // VALUES MATTER: read as Int32 from Data/SpecialMission.
    public enum SpecialMissionRewardType
    {
        Gold,
        MagicStone,
        EquipWeaponMaterial,
        EquipArmorMaterial,
        EquipHelmetMaterial,
        EquipShieldMaterial,
        BuffAutoSwordAttack,
        BuffAutoSkill,
        BuffAutoHeal,
        BuffGameSpeed2X,
        BuffGold2X,
        RuneA,
        RuneC,
        RuneE,
        RuneH,
        RuneS,
    }
    // VALUES MATTER: read as Int32 from Data/SpecialMission.
    public enum SpecialMissionType
    {
        MonsterHunt,
        SkillUse,
        HeroDamage,
        CharUpgrade,
        EquipMaterial,
        TouchAttack,
        TouchHeal,
        WaveClear,
        Rune,
        HeroAttack,
        BossHunt,
    }
    // ORDER MATTERS: SpecialSkillItemTypeMax is a loop bound (4 items: SpecialFairyObjects[0..3]); (SpecialSkillItemType)i casts; save file by index.
    public enum SpecialSkillItemType
    {
        RichFairy,
        RichCat,
        DogKnight,
        FairyQueen,
        SpecialSkillItemTypeMax,
    }
    // ORDER MATTERS: index into m_vStoreBuffData[5]/AddBuffTime[]; cast from Data/Store_Buff nIndex (nIndex-5, nIndex%5); m_vStoreBuffData[4] doubles gold => Gold = 4.
    public enum StoreBuffType
    {
        AutoSkill,
        AutoSword,
        AutoHeal,
        GameSpeed,
        Gold = 4,
    }
    public enum StoreType
    {
        Gold,
        Cash,
        Equipment,
        Ticket,
        Rune,
        Buff,
    }
    // ORDER MATTERS: index into m_bTutorialProgress (bool[13]), which the save keeps by index;
    // Wave1LevelUp + (wave-2) for waves 2..5 => four consecutive values.
    public enum TutorialType
    {
        Part1 = 0,
        Part2_2 = 2,
        Part3,
        Part4,
        NextStage,
        Wave1LevelUp,
        Wave2LevelUp,
        Wave3LevelUp,
        Wave4LevelUp,
    }
}
namespace HDSound
{
    // Count here is a sound name (countdown), not a count.
    public enum eSound
    {
        gold_big,
        gold_small,
        achievement_complete,
        GameBGM,
        GameBGM2,
        SFX_Button_Press,
        SFX_Song_02,
        ButtonClick,
        SFX_Buff_02,
        SFX_Buff_01,
        SFX_PickItem_03,
        SFX_Recovery_02,
        Count,
    }
}
public enum LogEventCategory
{
    DEAD,
    GEM,
    BUFF,
    PLAY_REWARD,
    NO_ADS,
    COUPON,
    ERROR_REPORT,
}
public enum LogEventItem
{
    DEAD_WAVE,
    REVIVE,
    PURCHASE_POTION,
    BUFF_AUTOATTACK,
    BUFF_AUTOHEAL,
    BUFF_AUTOSKILL,
    BUFF_GOLD2X,
    BUFF_SPEED2X,
    MAGIC_CHEST_OPEN,
    PURCHASE_BUFF,
    PURCHASE_EQUIMENT_MATERIAL,
    PURCHASE_EQUIPMENT,
    PURCHASE_FAIRY,
    PURCHASE_GOLD,
    NONE,
    COUPON_SUCCEED,
    COUPON_FAILED,
}
public enum LogEventDetail
{
    NONE,
    BUFF_AUTOATTACK,
    BUFF_AUTOHEAL,
    BUFF_AUTOSKILL,
    BUFF_GOLD2X,
    BUFF_SPEED2X,
    BUFF_PURCHASE_ADS,
    BUFF_PURCHASE_GEM,
    EQUIPMENT_MATERIAL_ARMOR,
    EQUIPMENT_MATERIAL_HELM,
    EQUIPMENT_MATERIAL_SHIELD,
    EQUIPMENT_MATERIAL_WEAPON,
    FAIRY_ATTACK_1,
    FAIRY_ATTACK_2,
    FAIRY_ATTACK_3,
    FAIRY_ATTACK_4,
    FAIRY_ATTACK_5,
    FAIRY_HEAL_1,
    FAIRY_HEAL_2,
    FAIRY_HEAL_3,
    FAIRY_HEAL_4,
    FAIRY_HEAL_5,
}
public enum LogValues
{
    GEM,
    CHARACTER_UPGRADE_ATTACK,
    CHARACTER_UPGRADE_DEFENCE,
    CHARACTER_UPGRADE_HP,
    CHARACTER_UPGRADE_HEAL,
    CHARACTER_UPGRADE_BREATH,
    CHARACTER_UPGRADE_CRITICAL,
    MAX_WAVE,
    SKILL_UPGRADE_AOE,
    SKILL_UPGRADE_ATTACKSPEED,
    SKILL_UPGRADE_BREATH,
    SKILL_UPGRADE_CRITICAL_DAMAGE,
    SKILL_UPGRADE_CRITICAL_RATE,
    SKILL_UPGRADE_DAMAGE,
    SKILL_UPGRADE_DEFENCE,
    SKILL_UPGRADE_FREEZE,
    SKILL_UPGRADE_GOLD,
    SKILL_UPGRADE_SMASH,
    EQUIPMENT_WEAPON_LEVEL,
    EQUIPMENT_SHIELD_LEVEL,
    EQUIPMENT_ARMOR_LEVEL,
    EQUIPMENT_HELM_LEVEL,
}
public enum GoogleCloudDataType
{
}
