/// <summary>
/// The game's tuning values, read through the type or through GetInstance().
/// </summary>
public class CommonHeader
{
    static CommonHeader _instance;
    public static CommonHeader GetInstance()
    {
        if (_instance == null) _instance = new CommonHeader();
        return _instance;
    }

    // read through the type (static)
    public static float SuperFairySuperAttack;
    public static float EquipWeaponCreateTime;
    public static float BossTicketCreateTime;
    public static int BossClearWave;
    public static int FairySuperAttackMaxCount;
    public static int BuyMaterialGambleMin;
    public static int BuyMaterialGambleMax;
    public static int[] ShopCost;

    // read through GetInstance()
    public string GameVersion;
    public string TimeFormat;
    public string HourTimeFormat;
    public float MonsterGoldMinAcc;
    public float MonsterGoldMaxAcc;
    public float MonsterAttackRepeatValue1;
    public float MonsterAttackRepeatValue6_11;
    public float MonsterAttackRepeatValue16_17;
    public float MonsterAttackRepeatValueOther;
    public int FairyCriticalAttackChancePercent;
    public float FairyCriticalAttackAddPercent;
    public int AutoSkillAllDamageMonsterCount;
    public bool HeroInvincibility;
    public float SkillHeroDefUp;
    public int HeroStatAttackAcc;
    public int HeroStatSwordAttackAcc;
    public float HeroStatCriticalPowerAcc;
    public int HeroStatHPAcc;
    public int HeroStatDefAcc;
    public int HeroStatHealAcc;
    public int FairyAttackAccDamageCount;
    public float FairyattackAccDamagePercent;
    public int FairyHealAccCount;
    public float FairyHealAccPercent;
    public int HeroUpgradeAttackAcc;
    public int HeroUpgradeSwordAttackAcc;
    public int HeroUpgradeHpAcc;
    public int HeroUpgradeDefAcc;
    public int HeroUpgradeHealAcc;
    public int StoryGap;
    public int AdBuffTime;
    public int[] AddBuffTime;
    public float HeroStunTime;
    public float StoryExclamationIconActiveTime;
    public int PackageCharacterLevelUpCount;
    public int[] WaveLockLimit;
    public float AIAutoBonusMissileTime;
    public bool AIBonusMissileFlag;
    public float AIAutoStatUpgradeTime;
    public float AIAutoAchievementTime;
    public float AIAutoEquipmenetUpgradeTime;
    public float AIHealMinPercent;
    public float AIAttackMaxPercent;
    public bool AiSystemFlag;
    public float FairyTipRepeatTime;
    public float DeathAfterLiveAchievementPercentMin;
    public float DeathAfterLiveAchievementPercentMax;
    public float DeathAfterLiveAchievementTime;
    public float TouchHealPossibleTickTime;
    public float TouchAttackPossibleTickTime;
    public int TreasureActiveMonsterNumber;
    public int TreasureMakePercent;
    public float[] BossMonsterAttackAcc;
    public float[] BossMonsterHpAcc;
    public float[] BossMonstserScaleAcc;
    public int RevivalMagicStoneCost;
    public int TicketMagicStone;
    public int RuneMagicStone;
    public float StoreBuyGoldAcc;
    public float[] iOSPackageSaleCost;
    public float[] iOSPackageSalePrevCost;
}
