// Plain values chosen so the game runs over the first waves (times in seconds, "Percent"
// fields as the code uses them).
/// <summary>
/// The game's tuning values, read through the type or through GetInstance().
/// </summary>
public class CommonHeader
{
    /// <summary>
    /// Stays null until the first GetInstance call; the static fields above do not depend on it.
    /// </summary>
    static CommonHeader _instance;
    public static CommonHeader GetInstance()
    {
        // The instance is created on the first call and returned on every later call. Every caller
        // therefore shares the same field values, and a change made through one reference is seen
        // by all.
        if (_instance == null) _instance = new CommonHeader();
        return _instance;
    }

    // read through the type (static)
    public static float SuperFairySuperAttack = 3f;
    public static float EquipWeaponCreateTime = 10f;
    public static float BossTicketCreateTime = 30f;
    public static int BossClearWave = 6;
    public static int FairySuperAttackMaxCount = 10;
    public static int BuyMaterialGambleMin = 5;
    public static int BuyMaterialGambleMax = 15;
    /// <summary>
    /// Entries are read by position, so the order must match the indexes callers use. There are
    /// fifteen entries, and any index of fifteen or more throws.
    /// </summary>
    public static int[] ShopCost = new int[] { 1200, 3500, 5900, 11000, 33000, 55000, 3300, 1200, 3300, 6600, 11000, 5500, 11000, 22000, 33000 };

    // read through GetInstance()
    public string GameVersion = "1.0.0";
    /// <summary>
    /// Both format strings pad each argument to two digits. For example, 5 and 7 give "05:07", and
    /// HourTimeFormat with 1, 2 and 3 gives "01:02:03".
    /// </summary>
    public string TimeFormat = "{0:d2}:{1:d2}";
    public string HourTimeFormat = "{0:d2}:{1:d2}:{2:d2}";
    public float MonsterGoldMinAcc = 2f;
    public float MonsterGoldMaxAcc = 4f;
    public float MonsterAttackRepeatValue1 = 0.5f;
    public float MonsterAttackRepeatValue6_11 = 0.1f;
    public float MonsterAttackRepeatValue16_17 = 0.1f;
    public float MonsterAttackRepeatValueOther = 0.02f;
    public int FairyCriticalAttackChancePercent = 10;
    public float FairyCriticalAttackAddPercent = 2f;
    public int AutoSkillAllDamageMonsterCount = 3;
    public bool HeroInvincibility = false;
    public float SkillHeroDefUp = 2f;
    public int HeroStatAttackAcc = 4;
    public int HeroStatSwordAttackAcc = 2;
    public float HeroStatCriticalPowerAcc = 2f;
    public int HeroStatHPAcc = 30;
    public int HeroStatDefAcc = 2;
    public int HeroStatHealAcc = 1;
    public int FairyAttackAccDamageCount = 10;
    public float FairyattackAccDamagePercent = 0.1f;
    public int FairyHealAccCount = 10;
    public float FairyHealAccPercent = 0.1f;
    public int HeroUpgradeAttackAcc = 50;
    public int HeroUpgradeSwordAttackAcc = 50;
    public int HeroUpgradeHpAcc = 50;
    public int HeroUpgradeDefAcc = 50;
    public int HeroUpgradeHealAcc = 50;
    /// <summary>
    /// Storyinitialize rounds up the last played wave divided by this gap to get the story count.
    /// For example, wave 25 with a gap of 10 gives 3 stories.
    /// </summary>
    public int StoryGap = 10;
    public int AdBuffTime = 120;
    public int[] AddBuffTime = new int[] { 60, 60, 60, 60, 60 };
    /// <summary>
    /// SwordLock keeps SwordNoToMonsterFlag set until this much time passes, counted as deltaTime
    /// multiplied by GameSpeed. When GameSpeed is zero, the lock does not run out.
    /// </summary>
    public float HeroStunTime = 1f;
    /// <summary>
    /// StoryNewButtonTimeProcess counts plain deltaTime up to this value and then clamps to it.
    /// Until the count is reached, isStoryPossible returns false.
    /// </summary>
    public float StoryExclamationIconActiveTime = 5f;
    public int PackageCharacterLevelUpCount = 20;
    /// <summary>
    /// Holds seven entries that are read by index.
    /// </summary>
    public int[] WaveLockLimit = new int[] { 21, 6, 6, 3, 9, 15, 21 };
    public float AIAutoBonusMissileTime = 1f;
    public bool AIBonusMissileFlag = false;
    public float AIAutoStatUpgradeTime = 5f;
    public float AIAutoAchievementTime = 10f;
    public float AIAutoEquipmenetUpgradeTime = 10f;
    public float AIHealMinPercent = 0.3f;
    public float AIAttackMaxPercent = 0.8f;
    public bool AiSystemFlag = false;
    public float FairyTipRepeatTime = 30f;
    public float DeathAfterLiveAchievementPercentMin = 0.1f;
    public float DeathAfterLiveAchievementPercentMax = 0.5f;
    public float DeathAfterLiveAchievementTime = 3f;
    public float TouchHealPossibleTickTime = 0.1f;
    public float TouchAttackPossibleTickTime = 0.1f;
    public int TreasureActiveMonsterNumber = 2;
    public int TreasureMakePercent = 20;
    /// <summary>
    /// Each boss array holds three entries, so an index of three or more throws.
    /// </summary>
    public float[] BossMonsterAttackAcc = new float[] { 1.5f, 2f, 3f };
    public float[] BossMonsterHpAcc = new float[] { 3f, 5f, 10f };
    public float[] BossMonstserScaleAcc = new float[] { 1.3f, 1.5f, 1.8f };
    public int RevivalMagicStoneCost = 10;
    public int TicketMagicStone = 50;
    public int RuneMagicStone = 100;
    public float StoreBuyGoldAcc = 10f;
    /// <summary>
    /// Both price arrays hold nine entries, and each PrevCost entry is higher than the matching
    /// sale entry.
    /// </summary>
    public float[] iOSPackageSaleCost = new float[] { 0.99f, 2.99f, 5.99f, 9.99f, 2.99f, 4.99f, 9.99f, 19.99f, 29.99f };
    public float[] iOSPackageSalePrevCost = new float[] { 1.99f, 5.99f, 11.99f, 19.99f, 5.99f, 9.99f, 19.99f, 39.99f, 59.99f };
}
