/*
 * Holds the game's shared runtime state in one Unity component, reached through the static
 * instance property: currencies, wave and kill counters, table rows, collection dictionaries, UI
 * references, settings flags and object pools. Most numbers are kept in SecValueInt32,
 * SecValueInt64 or SecValueFloat fields, and each has a plain int, long or float property that
 * reads and writes the wrapper's Value, so callers never handle the wrapper itself. Awake calls
 * SecValueInitialize first and then creates every list and dictionary empty. It also seeds fixed
 * entries and sets starting values. Because the getter can create the object on demand, reading
 * instance may run Awake at that moment, and the collections are usable only after Awake has run.
 */
using System;
using System.Collections.Generic;
using HDModel;
using UnityEngine;

public partial class DataManager : MonoBehaviour
{

	/// <summary>
	/// Cached by the instance getter on first access. Awake never sets it, so a component already
	/// in the scene is cached only once something reads instance.
	/// </summary>
	private static DataManager _instance;

	private static string m_sFileDataEncryptionKeyUpVerion = "YOUR_KEY";

	/// <summary>
	/// Awake assigns new empty lists to these and to the other collections below, so anything
	/// serialized into them in the inspector is replaced before any game code reads them.
	/// </summary>
	public List<MonsterObject> MonsterManager;
	public List<MonsterObject> MonsterAttackList;
	public List<HeroObject> HeroManager;

	/// <summary>
	/// Wrapped values. Each is read and written through a plain-typed property further down, for
	/// example fLocalTime through LocalTime and nNowWave through m_nNowWave.
	/// </summary>
	public SecValueFloat fLocalTime;
	public SecValueFloat fTotalPlayTime;
	public SecValueFloat fPlayRewardTime;

	public SecValueInt32 nNowWave;
	public SecValueInt32 nLastPlayWave;

	public SecValueInt32 nMonsterKillScore;

	public SecValueInt32 nMonsterCreatedIndex;

	public SecValueInt32 nMonsterAddCreatedCount;
	public SecValueInt32 nWaveInMaxMonsterCount;
	public SecValueInt32 nWaveinDieMonsterCount;

	public SecValueInt32 nWaveInMaxGoldCount;
	public SecValueInt32 nWaveInMinGoldCount;

	public SecValueInt32 nDeathAfterLiveCount;
	public SecValueInt32 nTouchHealCount;
	public SecValueInt32 nDeathCount;
	public SecValueInt32 nSkillUseCount;
	public SecValueInt32 nCharacterUpgradeCount;
	public SecValueInt32 nSkillUpgradeCount;
	/// <summary>
	/// The only protected wrapper among these. Outside code reaches it through the public
	/// m_nMonsterKillCount property.
	/// </summary>
	protected SecValueInt32 nMonsterKillCount;
	public SecValueInt32 nGetItemCount;
	public SecValueInt32 nTreasureBoxGetCount;
	public SecValueInt32 nWatchAdCount;
	public SecValueInt32 nEquipmentUpgradeCount;
	public SecValueInt32 nAchievementCompleteCount;

	public SecValueFloat fStoryGoldBonus;

	public SecValueFloat fGameSpeed;
	public SecValueFloat fGameSpeedBackup;

	public SecValueInt32 nPosionUseMagicGold;

	public SecValueInt32 nBossTicket;
	public SecValueInt32 nBossStageStep;
	public SecValueInt64 nBossStageScore;
	public bool GameLoseTreasureBoxFlag;

	public float m_fWaveStartTime; //게임 시작 시 시간

	public bool PlayRewardAllCompleteFlag;
	public int NowPlayRewardIndex;

	public DateTime ServerRealTime;

	public bool ComebackRewardFlag;

	public SecValueInt32 nHeroAttLevel;
	public SecValueInt32 nHeroSwordLevel;
	public SecValueInt32 nHeroHpLevel;
	public SecValueInt32 nHeroDefLevel;
	public SecValueInt32 nHeroCriticalLevel;
	public SecValueInt32 nHeroRecoveryLevel;

	public SecValueInt64 nGold;
	public SecValueInt32 nMagicStone;

	public SecValueInt32 nTotalLevel;

	public SecValueInt64 nAccGold;
	public SecValueInt32 nAccMagicStone;
	public SecValueInt32 nBuyAccMagicStone;

	public SecValueInt32 nFreeRevivalCount;

	public SecValueFloat nCreateTicketTime;
	public SecValueFloat nCreateWeaponEquipTime;
	public SecValueFloat nCreateArmorEquipTime;
	public SecValueFloat nCreateShieldEquipTime;
	public SecValueFloat nCreateHelmetEquipTime;

	/// <summary>
	/// Table data lists. Awake creates them all empty, so they hold rows only after other code
	/// fills them.
	/// </summary>
	public List<DefineStruct.HeroStat> vHeroStat;
	public List<DefineStruct.MonsterStat> vMonsterStat;
	public List<DefineStruct.WaveData> vWaveData;
	public List<DefineStruct.CharacterUpgradeGold> vCharacterUpgradeData;
	public List<DefineStruct.EquipmentData> vEquipmentData;
	public List<DefineStruct.AchievementInfo> vAchievementInfo;
	public List<DefineStruct.AchievementTitleInfo> vAchievementTitleInfo;
	public List<DefineStruct.GPAchievementInfo> vGPAchievementInfo;
	public List<DefineStruct.StoryInfo> vStoryInfo;
	public List<DefineStruct.HeroSkillInfo> vHeroSkillInfo;
	public List<DefineStruct.HeroSkillUpgradeInfo> vHeroSkillUpgradeInfo;
	public List<DefineStruct.FairyTip> vFairyTipInfo;
	public List<DefineStruct.DropItemInfo> vDropItemInfo;
	public List<DefineStruct.StoreCashInfo> vStoreCashInfo;
	public List<DefineStruct.StoreBuffInfo> vStoreBuffInfo;
	public List<DefineStruct.FairyInfo> vHealerFairyInfo;
	public List<DefineStruct.FairyInfo> vAttackerFairyInfo;
	public List<DefineStruct.HudleRewardInfo> vHudleRewardInfo;
	public List<DefineStruct.HudleRewardData> vHudleRewardData;
	public List<DefineStruct.PackageProductInfo> vPackageProductInfo;
	public List<DefineStruct.PackageProductData> vPackageProductData;
	public List<DefineStruct.FairyLevelData> vFairyLevelData;
	public List<DefineStruct.FairyLevelInfo> vFairyLevelInfo;


	/// <summary>
	/// Awake adds one key for each EquipmentType value from 0 up to but not including
	/// EquipmentType.Max, each starting at 0. Lookups by any of those types therefore succeed
	/// without a ContainsKey check.
	/// </summary>
	public Dictionary<DefineEnum.EquipmentType, int> m_vEquipStorage;
	public Dictionary<DefineEnum.AchievementConditionType, DefineStruct.AchievementInfo> m_vAchievementData;
	public List<DefineStruct.StoryInfo> m_vStoryData;
	public Dictionary<int, int> m_vMonsterDeathCountData;
	public List<DefineStruct.HeroSkillData> m_vHeroSkillData;
	public List<DefineStruct.DropItemInfo> m_vHeroItemData;
	public List<DefineStruct.PlayRewardData> m_vPlayRewardData;

	public Dictionary<DefineEnum.SpecialSkillItemType, bool> m_vSpecialSkillItemList;
	public List<ItemObject> m_vItemObjectList;
	public List<RuneObject> m_vRuneObjectList;
	public List<TicketObject> m_vTicketObjectList;
	public List<DefineStruct.StoryStepData> m_vStoryStepList;

	public Dictionary<DefineEnum.RuneType, DefineStruct.RuneInfo> m_vRuneInfoList;

	public Dictionary<int, DefineStruct.RuneData> m_vRuneSpeedDataList;
	public Dictionary<int, DefineStruct.RuneData> m_vRuneCriticalDataList;
	public Dictionary<int, DefineStruct.RuneData> m_vRuneEscapeDataList;
	public Dictionary<int, DefineStruct.RuneData> m_vRuneAttackDataList;
	public Dictionary<int, DefineStruct.RuneData> m_vRuneHealDataList;

	public Dictionary<int, DefineStruct.SpecialMissionInfo> m_vSpecialMissionList;

	/// <summary>
	/// Awake keys this 0 to 9, and each entry starts as NotUse with a wait time of 0.
	/// </summary>
	public Dictionary<int, DefineStruct.SkillUsedInfo> vSkillUsedInfo;
	public List<DefineStruct.WaveData> vGameWaveData;

	public List<DefineStruct.WorldBossMonsterInfo> vWorldBossMonsterInfo;
	public Dictionary<int, DefineStruct.WorldBossStageData> vWorldBossStageData;

	public int WaveTestValue = 1;

	public GameObject[] NewButtonObject = new GameObject[5];

	public UILabel[] CountUILabel = new UILabel[3];

	/// <summary>
	/// Awake overwrites all four entries: index 0 becomes (150, 880) and indexes 1 to 3 become
	/// (150, 900).
	/// </summary>
	public Vector2[] HeroCurrentPosition = new Vector2[4];

	public DefineEnum.GameResultType m_eGameResultType;

	public DefineEnum.GameState m_eGameState;

	/// <summary>
	/// Both arrays have five entries and are cleared by one loop in Awake bounded by
	/// m_vStoreBuffActiveFlag.Length. They must keep the same length, or that loop indexes past the
	/// end of m_vStoreBuffAddData.
	/// </summary>
	public int[] m_vStoreBuffAddData = new int[5];
	public bool[] m_vStoreBuffActiveFlag = new bool[5];

	public int m_nBuyEquipCost = 10000;

	public DefineEnum.GameTouchType m_eGameTouchType = DefineEnum.GameTouchType.Push;

	public bool m_bChangeCharacterStatRefreshFlag;
	public bool m_bEquipCharacterStatRefreshFlag;
	public bool m_bEquipStatRefreshFlag;


	public UIReuseGrid StoryGrid;
	public UIReuseGrid AchievementGrid;
	public UIReuseGrid SkillGrid;

	public bool m_bStoryShowFlag;

	public bool AutoSkillCheckFlag = false;
	public bool AutoAchievementFlag = false;
	public bool AutoCharacterStatUpgradeFlag = false;

	public bool NotSaveFlag = false;

	public int MonsterAttackNumber;
	public MonsterObject AttackMonsterTemp = null;

	public float[] MonsterZlayer = new float[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f };

	/// <summary>
	/// Four slots each, indexed by casting a FairyAbilityType to int in the accessors below. A type
	/// whose int value falls outside 0 to 3 throws IndexOutOfRangeException.
	/// </summary>
	public SecValueFloat[]  fFairyAttacker = new SecValueFloat[4];
	public SecValueFloat[] fFairyHeal = new SecValueFloat[4];
	/// <summary>
	/// The getter and setter overloads share a name and differ only by the value argument. The
	/// one-argument form returns the slot's Value, and the two-argument form replaces it.
	/// </summary>
	public float FairyAttacker(DefineEnum.FairyAbilityType type)
	{
		return fFairyAttacker[(int)type].Value;
	}
	public void FairyAttacker(DefineEnum.FairyAbilityType type, float fValue)
	{
		fFairyAttacker[(int)type].Value = fValue;
	}
	/// <summary>
	/// Adds a delta to the current value instead of replacing it. For example, a slot at 1.5 given
	/// 0.25 becomes 1.75.
	/// </summary>
	public void addFairyAttacker(DefineEnum.FairyAbilityType type, float fValue)
	{
		fFairyAttacker[(int)type].Value += fValue;
	}
	/// <summary>
	/// Same get, set and add pattern as the attacker accessors, but over fFairyHeal.
	/// </summary>
	public float FairyHealer(DefineEnum.FairyAbilityType type)
	{
		return fFairyHeal[(int)type].Value;
	}
	public void FairyHealer(DefineEnum.FairyAbilityType type, float fValue)
	{
		fFairyHeal[(int)type].Value  = fValue;
	}
	public void addFairyHealer(DefineEnum.FairyAbilityType type, float fValue)
	{
		fFairyHeal[(int)type].Value += fValue;
	}

	/// <summary>
	/// Awake creates this with five fresh StoreBuffData entries, the same count as the store buff
	/// add-data and active-flag arrays.
	/// </summary>
	public DefineStruct.StoreBuffData[] m_vStoreBuffData;

	public DefineEnum.StoreBuffType m_eNowBuffType;

	public int mFairySuperAttack = 0;

	//FirstDataSetting와 데이터 로드 간에 필요한 초기화
	private void Awake()
	{
		// Runs before any wrapped-value property is assigned below, such as LocalTime,
		// m_nMonsterCreatedIndex and m_nTotalLevel, because those setters go through the wrapper
		// fields.
		SecValueInitialize();
		// Caches the CommonHeader singleton in CH. The ad buff time further down is still set
		// through GetInstance directly.
		CH = CommonHeader.GetInstance();
		// Every collection from here on gets a new empty instance. Data loaded into these before
		// Awake would be lost, so loading must come after it.
		HeroManager = new List<HeroObject>();
		MonsterManager = new List<MonsterObject>();
		MonsterAttackList = new List<MonsterObject>();

		m_vEquipStorage = new Dictionary<DefineEnum.EquipmentType, int>();


		m_vAchievementData = new Dictionary<DefineEnum.AchievementConditionType, DefineStruct.AchievementInfo>();

		m_vSpecialSkillItemList = new Dictionary<DefineEnum.SpecialSkillItemType, bool>();
		m_vStoryData = new List<DefineStruct.StoryInfo>();
		m_vMonsterDeathCountData = new Dictionary<int, int>();
		m_vHeroSkillData = new List<DefineStruct.HeroSkillData>();
		m_vHeroItemData = new List<DefineStruct.DropItemInfo>();
		m_vPlayRewardData = new List<DefineStruct.PlayRewardData>();
		m_vItemObjectList = new List<ItemObject>();
		m_vRuneObjectList = new List<RuneObject>();
		m_vTicketObjectList = new List<TicketObject>();
		vSkillUsedInfo = new Dictionary<int, DefineStruct.SkillUsedInfo>();
		vCouponUseData = new Dictionary<int, string>();
		m_vStoryStepList = new List<DefineStruct.StoryStepData>();
		// Per-run counters start at zero here; the total level is set to 1 a few lines later.
		LocalTime = 0f;
		m_nMonsterCreatedIndex = 0;
		m_nMonsterAddCreatedCount = 0;

		HeroCurrentPosition[0] = new Vector2(150, 880);
		HeroCurrentPosition[1] = new Vector2(150, 900);
		HeroCurrentPosition[2] = new Vector2(150, 900);
		HeroCurrentPosition[3] = new Vector2(150, 900);

		vHeroStat = new List<DefineStruct.HeroStat>();
		vMonsterStat = new List<DefineStruct.MonsterStat>();
		vWaveData = new List<DefineStruct.WaveData>();
		vCharacterUpgradeData = new List<DefineStruct.CharacterUpgradeGold>();
		vEquipmentData = new List<DefineStruct.EquipmentData>();
		vAchievementInfo = new List<DefineStruct.AchievementInfo>();
		vAchievementTitleInfo = new List<DefineStruct.AchievementTitleInfo>();
		vGPAchievementInfo = new List<DefineStruct.GPAchievementInfo>();
		vStoryInfo = new List<DefineStruct.StoryInfo>();
		vHeroSkillInfo = new List<DefineStruct.HeroSkillInfo>();
		vHeroSkillUpgradeInfo = new List<DefineStruct.HeroSkillUpgradeInfo>();
		vFairyTipInfo = new List<DefineStruct.FairyTip>();
		vDropItemInfo = new List<DefineStruct.DropItemInfo>();
		vStoreCashInfo = new List<DefineStruct.StoreCashInfo>();
		vStoreBuffInfo = new List<DefineStruct.StoreBuffInfo>();
		vHealerFairyInfo = new List<DefineStruct.FairyInfo>();
		vAttackerFairyInfo = new List<DefineStruct.FairyInfo>();
		vHudleRewardInfo = new List<DefineStruct.HudleRewardInfo>();
		vHudleRewardData = new List<DefineStruct.HudleRewardData>();
		vPackageProductInfo = new List<DefineStruct.PackageProductInfo>();
		vPackageProductData = new List<DefineStruct.PackageProductData>();
		vFairyLevelData = new List<DefineStruct.FairyLevelData>();
		vFairyLevelInfo = new List<DefineStruct.FairyLevelInfo>();

		m_vRuneInfoList = new Dictionary<DefineEnum.RuneType, DefineStruct.RuneInfo>();

		m_vRuneSpeedDataList = new Dictionary<int, DefineStruct.RuneData>();
		m_vRuneCriticalDataList = new Dictionary<int, DefineStruct.RuneData>();
		m_vRuneEscapeDataList = new Dictionary<int, DefineStruct.RuneData>();
		m_vRuneAttackDataList = new Dictionary<int, DefineStruct.RuneData>();
		m_vRuneHealDataList = new Dictionary<int, DefineStruct.RuneData>();

		m_vSpecialMissionList = new Dictionary<int, DefineStruct.SpecialMissionInfo>();
		vCouponLocalData = new List<DefineStruct.couponObject>();
		vGameWaveData = new List<DefineStruct.WaveData>();

		vWorldBossMonsterInfo = new List<DefineStruct.WorldBossMonsterInfo>();
		vWorldBossStageData = new Dictionary<int, DefineStruct.WorldBossStageData>();

		m_eGameState = DefineEnum.GameState.NONE;

		m_nTotalLevel = 1;

		m_eGameResultType = DefineEnum.GameResultType.NONE;

		// Assumes EquipmentType values run contiguously from 0 to Max - 1. Add would throw on a
		// repeated key, which cannot happen here because the dictionary was created empty above.
		for(int i = 0; i < (int)DefineEnum.EquipmentType.Max; i++)
		{
			m_vEquipStorage.Add((DefineEnum.EquipmentType) i, 0);
		}

		m_nAchievementCompleteCount = 0;
		m_bStoryShowFlag = false;

		m_vStoreBuffData = new DefineStruct.StoreBuffData[5];

		for(int i = 0; i < m_vStoreBuffData.Length; i++)
		{
			m_vStoreBuffData[i] = new DefineStruct.StoreBuffData();
		}

		// StartCoroutine runs the coroutine body up to its first yield straight away. That part
		// therefore executes before the buff arrays and skill-use entries below are filled.
		StartCoroutine(StoryNewButtonTimeProcess());

		for(int i = 0; i < m_vStoreBuffActiveFlag.Length; i++)
		{
			m_vStoreBuffAddData[i] = 0;
			m_vStoreBuffActiveFlag[i] = false;
		}
		// Ten skill-use records keyed 0 to 9. Add throws on a repeated key, so this depends on
		// vSkillUsedInfo having been newly created earlier in this method.
		for(int i = 0; i < 10; i++)
		{
			DefineStruct.SkillUsedInfo skillUsedInfo = new DefineStruct.SkillUsedInfo();
			skillUsedInfo.eNowUsedState = DefineEnum.SkillUseDataSaveState.NotUse;
			skillUsedInfo.nWaitTime = 0;

			vSkillUsedInfo.Add(i, skillUsedInfo);
		}

		// The ad buff time is chosen once, from m_eCountryCode as it stands when Awake runs: KR
		// gives 180 and any other code gives 120. A later change of country code does not by
		// itself update it.
		if(m_eCountryCode == DefineEnum.HDCountryCode.KR)
			CommonHeader.GetInstance().AdBuffTime = 180;
		else
			CommonHeader.GetInstance().AdBuffTime = 120;

		// Missile and coin pools start empty. Their NowIndex fields are not reset here.
		vBonusMissileStorage = new List<BonusMissile>();
		vSwordMissile = new List<SwordEnegy>();
		vSuperMissile = new List<SuperMissile>();
		vCoinStorage = new List<GameObject>();
		vBonusCoinStorage = new List<GameObject>();
		vNGUICoinStorage = new List<GameObject>();
		NTPClient.LoadRealTime();
		PurchaseFlag = false;
	}

	/// <summary>
	/// Returns the cached manager if there is one. Otherwise it takes the first DataManager found
	/// in the loaded scenes. If there is none, it creates a GameObject named DataManager, marks it
	/// to survive scene loads and adds this component, which runs Awake inside AddComponent. A
	/// component found in the scene is not marked DontDestroyOnLoad by this getter.
	/// </summary>
	public static DataManager instance
	{
		get
		{
			if(_instance == null)
			{
				//인스턴스가 존재하지 않는다면, 하이어라키 구조에서 gameManager오브젝트를 가져온다
				_instance = FindObjectOfType<DataManager>();
				if(_instance == null)
				{
					//하이어라키 구조에 gameManager 오브젝트가 없다면 , 하이어라키 구조에 오브젝트를 생성한 후 게임매니져 에 대입
					var manager = new GameObject("DataManager");
					DontDestroyOnLoad(manager);
					_instance = manager.AddComponent<DataManager>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// Each property from here down forwards get and set to one wrapper's Value, so compound
	/// assignment works through the wrapper. For example, LocalTime += 0.5f with Value at 2 leaves
	/// it at 2.5.
	/// </summary>
	public float LocalTime
	{
		get
		{
			return fLocalTime.Value;
		}
		set
		{
			fLocalTime.Value = value;
		}
	}

	public float TotalPlayTime
	{
		get
		{
			return fTotalPlayTime.Value;
		}
		set
		{
			fTotalPlayTime.Value = value;
		}
	}
	public float PlayRewardTime
	{
		get
		{
			return fPlayRewardTime.Value;
		}
		set
		{
			fPlayRewardTime.Value = value;
		}
	}
	public int m_nNowWave
	{
		get
		{
			return nNowWave.Value;
		}
		set
		{
			nNowWave.Value = value;
		}
	}

	public int m_nLastPlayWave
	{
		get
		{
			return nLastPlayWave.Value;
		}
		set
		{
			nLastPlayWave.Value = value;
		}
	}

	public int m_nMonsterKillScore
	{
		get
		{
			return nMonsterKillScore.Value;
		}
		set
		{
			nMonsterKillScore.Value = value;
		}
	}

	public int m_nMonsterCreatedIndex
	{
		get
		{
			return nMonsterCreatedIndex.Value;
		}
		set
		{
			nMonsterCreatedIndex.Value = value;
		}
	}

	public int m_nMonsterAddCreatedCount
	{
		get
		{
			return nMonsterAddCreatedCount.Value;
		}
		set
		{
			nMonsterAddCreatedCount.Value = value;
		}
	}
	public int m_nWaveInMaxMonsterCount
	{
		get
		{
			return nWaveInMaxMonsterCount.Value;
		}

		set
		{
			nWaveInMaxMonsterCount.Value = value;
		}
	}

	public int m_nWaveinDieMonsterCount
	{
		get
		{
			return nWaveinDieMonsterCount.Value;
		}

		set
		{
			nWaveinDieMonsterCount.Value = value;
		}
	}

	public int m_nWaveInMaxGoldCount
	{
		get
		{
			return nWaveInMaxGoldCount.Value;
		}
		set
		{
			nWaveInMaxGoldCount.Value = value;
		}
	}

	public int m_nWaveInMinGoldCount
	{
		get
		{
			return nWaveInMinGoldCount.Value;
		}
		set
		{
			nWaveInMinGoldCount.Value = value;
		}
	}


	public int m_nDeathAfterLiveCount
	{
		get
		{
			return nDeathAfterLiveCount.Value;
		}
		set
		{
			nDeathAfterLiveCount.Value = value;
		}
	}
	public int m_nTouchHealCount
	{
		get
		{
			return nTouchHealCount.Value;
		}
		set
		{
			nTouchHealCount.Value = value;
		}
	}
	public int m_nDeathCount
	{
		get
		{
			return nDeathCount.Value;
		}
		set
		{
			nDeathCount.Value = value;
		}
	}
	public int m_nSkillUseCount
	{
		get
		{
			return nSkillUseCount.Value;
		}
		set
		{
			nSkillUseCount.Value = value;
		}
	}
	public int m_nCharacterUpgradeCount
	{
		get
		{
			return nCharacterUpgradeCount.Value;
		}
		set
		{
			nCharacterUpgradeCount.Value = value;
		}
	}
	public int m_nSkillUpgradeCount
	{
		get
		{
			return nSkillUpgradeCount.Value;
		}
		set
		{
			nSkillUpgradeCount.Value = value;
		}
	}

	/// <summary>
	/// Public route to the protected nMonsterKillCount wrapper.
	/// </summary>
	public int m_nMonsterKillCount
	{
		get
		{
			return nMonsterKillCount.Value;
		}
		set
		{
			nMonsterKillCount.Value = value;
		}
	}

	public int m_nGetItemCount
	{
		get
		{
			return nGetItemCount.Value;
		}
		set
		{
			nGetItemCount.Value = value;
		}
	}

	public int m_nTreasureBoxGetCount
	{
		get
		{
			return nTreasureBoxGetCount.Value;
		}
		set
		{
			nTreasureBoxGetCount.Value = value;
		}
	}
	public int m_nWatchAdCount
	{
		get
		{
			return nWatchAdCount.Value;
		}
		set
		{
			nWatchAdCount.Value = value;
		}
	}
	public int m_nEquipmentUpgradeCount
	{
		get
		{
			return nEquipmentUpgradeCount.Value;
		}
		set
		{
			nEquipmentUpgradeCount.Value = value;
		}
	}

	public int m_nAchievementCompleteCount
	{
		get
		{
			return nAchievementCompleteCount.Value;
		}
		set
		{
			nAchievementCompleteCount.Value = value;
		}
	}

	public float m_fStoryGoldBonus
	{
		get
		{
			return fStoryGoldBonus.Value;
		}
		set
		{
			fStoryGoldBonus.Value = value;
		}
	}

	public float GameSpeed
	{
		get
		{
			return fGameSpeed.Value;
		}
		set
		{
			fGameSpeed.Value = value;
		}
	}

	public float GameSpeedBackup
	{
		get
		{
			return fGameSpeedBackup.Value;
		}
		set
		{
			fGameSpeedBackup.Value = value;
		}
	}

	public int PosionUseMagicGold
	{
		get
		{
			return nPosionUseMagicGold.Value;
		}
		set
		{
			nPosionUseMagicGold.Value = value;
		}
	}

	public int BossTicket
	{
		get
		{
			return nBossTicket.Value;
		}
		set
		{
			nBossTicket.Value = value;
		}
	}
	public int BossStageStep
	{
		get
		{
			return nBossStageStep.Value;
		}
		set
		{
			nBossStageStep.Value = value;
		}
	}

	/// <summary>
	/// Backed by a 64-bit wrapper, unlike the other boss values, so the score may exceed the
	/// 2,147,483,647 limit of the int properties.
	/// </summary>
	public long BossStageScore
	{
		get
		{
			return nBossStageScore.Value;
		}
		set
		{
			nBossStageScore.Value = value;
		}
	}

	public int m_nHeroAttLevel
	{
		get
		{
			return nHeroAttLevel.Value;
		}
		set
		{
			nHeroAttLevel.Value = value;
		}
	}

	public int m_nHeroSwordLevel
	{
		get
		{
			return nHeroSwordLevel.Value;
		}
		set
		{
			nHeroSwordLevel.Value = value;
		}
	}

	public int m_nHeroHpLevel
	{
		get
		{
			return nHeroHpLevel.Value;
		}
		set
		{
			nHeroHpLevel.Value = value;
		}
	}

	public int m_nHeroDefLevel
	{
		get
		{
			return nHeroDefLevel.Value;
		}
		set
		{
			nHeroDefLevel.Value = value;
		}
	}

	public int m_nHeroCriticalLevel
	{
		get
		{
			return nHeroCriticalLevel.Value;
		}
		set
		{
			nHeroCriticalLevel.Value = value;
		}
	}

	public int m_nHeroRecoveryLevel
	{
		get
		{
			return nHeroRecoveryLevel.Value;
		}
		set
		{
			nHeroRecoveryLevel.Value = value;
		}
	}

	/// <summary>
	/// Gold and accumulated gold use 64-bit wrappers. They are not bounded by int's 2,147,483,647
	/// maximum, which does limit 32-bit values such as m_nMagicStone.
	/// </summary>
	public long m_nGold
	{
		get
		{
			return nGold.Value;
		}
		set
		{
			nGold.Value = value;
		}
	}

	public int m_nMagicStone
	{
		get
		{
			return nMagicStone.Value;
		}
		set
		{
			nMagicStone.Value = value;
		}
	}

	/// <summary>
	/// Awake sets this to 1 while the other run counters it touches start at 0.
	/// </summary>
	public int m_nTotalLevel
	{
		get
		{
			return nTotalLevel.Value;
		}
		set
		{
			nTotalLevel.Value = value;
		}
	}

	public long m_nAccGold
	{
		get
		{
			return nAccGold.Value;
		}

		set
		{
			nAccGold.Value = value;
		}
	}

	public int m_nAccMagicStone
	{
		get
		{
			return nAccMagicStone.Value;
		}
		set
		{
			nAccMagicStone.Value = value;
		}
	}

	public int m_nBuyAccMagicStone
	{
		get
		{
			return nBuyAccMagicStone.Value;
		}
		set
		{
			nBuyAccMagicStone.Value = value;
		}
	}

	public int m_nFreeRevivalCount
	{
		get
		{
			return nFreeRevivalCount.Value;
		}
		set
		{
			nFreeRevivalCount.Value = value;
		}
	}
	/// <summary>
	/// The creation timers are float properties, even though their backing fields carry an n
	/// prefix.
	/// </summary>
	public float CreateTicketTime
	{
		get
		{
			return nCreateTicketTime.Value;
		}
		set
		{
			nCreateTicketTime.Value = value;
		}
	}
	public float CreateWeaponEquipTime
	{
		get
		{
			return nCreateWeaponEquipTime.Value;
		}
		set
		{
			nCreateWeaponEquipTime.Value = value;
		}
	}
	public float CreateArmorEquipTime
	{
		get
		{
			return nCreateArmorEquipTime.Value;
		}
		set
		{
			nCreateArmorEquipTime.Value = value;
		}
	}

	public float CreateShieldEquipTime
	{
		get
		{
			return nCreateShieldEquipTime.Value;
		}
		set
		{
			nCreateShieldEquipTime.Value = value;
		}
	}
	public float CreateHelmetEquipTime
	{
		get
		{
			return nCreateHelmetEquipTime.Value;
		}
		set
		{
			nCreateHelmetEquipTime.Value = value;
		}
	}

	/// <summary>
	/// Assigned in Awake from CommonHeader.GetInstance().
	/// </summary>
	public CommonHeader CH;

	public Transform CoinParent;
	public GameMain GM;

	public DefineEnum.GameTouchState m_eGameTouchState;

	public bool m_bHeroRevivalFlag;

	public DefineEnum.ActiveTabType m_eActiveTabType;

	public bool AchievementPopFlag;

	public float fStoryNewButtonTime;

	public int nReviewPopupActiveCount;
	public bool bReviewPopupCompleteFlag;
	public bool bReviewPopupBackgroundFlag;

	public bool m_bGamePause;

	public string m_strToken;
	public bool m_GCMTokenCallbackFlag;

	/// <summary>
	/// The delegate types are declared outside this class. Subscribers attach with +=, and an event
	/// with no subscriber is null, so raising one needs a null check.
	/// </summary>
	public event SkillButtonDelegate SkillButtonRefreshCallback;

	public event WaveButtonDelegate WaveButtonCallback;

	public event SuperAttackSkillDelegate SuperAttackSkillCallback;

	public event AchievementTitleDelegate AchievementTitleCallback;

	public event SpecialMissionDelegate SpecialMissionCallback;

	//쿠폰
	///쿠폰 번호
	private Dictionary<int, string> vCouponUseData;
	private string m_strCouponDataMD5;

	static readonly string CouponPath = "Data/Coupon";
	static readonly string strCouponPassword = "YOUR_COUPON_PASSWORD";
	static readonly byte[] saltBytes = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	//쿠폰변수
	private List<DefineStruct.couponObject> vCouponLocalData;

	public int m_nFairyTipOrderIndex;
	public float m_fFiaryTipOpenTime;

	public float[] FairyTipTime = new float[15];

	public float PackagePopupActiveTimeCycle;

	public bool GaugeOnOffFlag;

	public bool m_bAttackButtonFlag;
	public bool m_bHealButtonFlag;

	/// <summary>
	/// Thirteen tutorial step flags, all false until set.
	/// </summary>
	public bool[] m_bTutorialProgress = new bool[13];

	public bool m_bBGMFlag = true;
	public bool m_bSoundFlag = true;
	public bool m_bPushNotificationFlag = true;
	public bool m_bHideFlag;
	public bool m_bFirstPlayFlag = true;
	public bool bSignFlag;
	public string marketURL;

	public int BuffPopupDepth = 7;

	public GameObject[] CharacterCellObjects = new GameObject[6];

	/// <summary>
	/// Five entries that hold DateTime.MinValue, the default for DateTime, until assigned.
	/// </summary>
	public DateTime[] AdLimitTimeDate = new DateTime[5];

	//세이브 데이터 파일 경로
	private string SaveDataBackupPath = string.Empty;

	public string UniqueID = string.Empty;

	private int m_nSaveBackupDataIndex;

	private bool m_bNowSavingFlag;

	//골드 구매 가능여부
	public bool GoldBuyCompleteFlag;

	public bool PlayRewardGetFlag;

	//세이브데이터
	private int SaveBackupDataCount;
	private bool LoadDataFileCompleteFlag;
	private long SaveDataFileVersion;

	//광고 시청여부
	public bool AdPlayFlag;

	public bool m_bPlayRewardWaitingFlag;
	public bool m_bBackupFileLoadFlag;

	//플그레디드 버전 여부
	public bool m_bPaidVersionFlag;

	/// <summary>
	/// Read once in Awake to pick the ad buff time.
	/// </summary>
	public DefineEnum.HDCountryCode m_eCountryCode;

	//마켓이동 여부
	public bool m_bMarketGoFlag;

	/// <summary>
	/// Each pool list sits beside an int NowIndex field of the same family. Awake creates the lists
	/// empty but leaves the indexes as they are.
	/// </summary>
	public List<BonusMissile> vBonusMissileStorage;
	public int BonusMissileNowIndex;

	public List<SwordEnegy> vSwordMissile;
	public int SwordMissileNowIndex;

	public List<SuperMissile> vSuperMissile;
	public int SuperMissileNowIndex;

	public List<GameObject> vCoinStorage;
	public int CoinNowIndex;

	public List<GameObject> vBonusCoinStorage;
	public int BonusCoinNowIndex;

	public List<GameObject> vNGUICoinStorage;
	public int NGUICoinNowIndex;

	public string DataPath;

	public int nNowMissionIndex;
	public int nNowMissionCompleteValue;

	public bool CompleteMessageFlag;

	public bool CompleteSpecialMission50Flag;

	public long PerfectClearHP;
	/// <summary>
	/// Starts true, while PerfectClearHP starts at 0. Both are plain fields rather than wrapped
	/// values.
	/// </summary>
	public bool PerfectClearFlag = true;

	public int[] SkillUpgradeMax = new int[10];

	/// <summary>
	/// Composite format with one placeholder for string.Format. The Korean text tells the player
	/// that 30 seconds remain and that watching an ad now adds {0} minutes.
	/// </summary>
	private string buffStringFormat = "30초 남았습니다.\n지금광고를 보면\n{0}분 추가";
	/// <summary>
	/// Formats a number with group separators and no decimals. For example, 1234567 becomes
	/// "1,234,567" under a culture that uses commas.
	/// </summary>
	private string GoldFormat = "{0:#,##0}";

	public DefineEnum.GameMode eGameMode;
	public int BossStageIndex;
	public bool BossClearFlag;

	public DefineEnum.NextEnum eNextState;

	/// <summary>
	/// Reset to false at the end of Awake.
	/// </summary>
	public bool PurchaseFlag;

	public bool mInstalledStores;

	public string mCountryCode = string.Empty;
}
