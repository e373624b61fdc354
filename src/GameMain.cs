using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

public class GameMain : MonoBehaviour {
    DataManager DM;
    public UISprite m_BlackOut;

    public UILabel m_WaveLabel;
    public UILabel m_GoldCountLabel;
    public UILabel m_MagicStoneCountLabel;
    public UILabel m_WaveCountLabel;
    public UILabel m_TotalLevelCountLabel;
    public UILabel m_WaveTitle;


	public TweenPosition m_TabObject;
    public TweenRotation m_HideButtonTween;

    public GameObject CharacterParent;
    float m_fDataSaveTime;

    public GameObject HpBar;
    public GameObject MonsterSpeechBubble;
    public GameObject heroSpeechBubble;
    public UIPanel GaugePanel;

    public GameObject[] NewButton;
    public GameObject NextWaveButton;
    public UISprite NextWaveButtonSprite;
        
    public UILabel NextWaveLabel;
    
    public UILabel NextWaveTimeLabel;
    public GameObject AutoButton;
    public GameObject AutoButton2;
    public UILabel AutoButtonLabel;
    public UILabel AutoButtonLabel2;
    public GameObject RevivalToAdButton;
    public UILabel RevivalToAdLabel;
    public GameObject RevivalToMagicStoneButton;
    public UILabel RevivalToMagicStoneLabel;
    public GameObject PrevWaveButton;
    public UILabel PreWaveButtonLebel;
    public UILabel PreWaveTimeLabel;
    public GameObject FreeRevivalButton;
    public UILabel FreeRevivalLabe;

    public UISprite HealButtonSprite;
    public UIButton HealButton;
    public UISprite AttackButtonSprite;
    public UIButton AttackButton;

    public UILabel[] AttackHealLabel;
    public GameObject AutoCheckSprite;

    
    public GameObject AutoNextWave;
    public UILabel AutoNextWaveLabel;
    public GameObject AutoNextWaveSprite;

    public UILabel NextButtonLabel;
    public UILabel NextButtonLabel2;

    public bool AutoNextFlag = false;
    
    
    public UIReuseGrid StoryGrid;
    public UIReuseGrid AchievementGrid;
    public UIReuseGrid SkillGrid;
    public UIReuseScrollView SkillScrollView;
    public SkillButton[] SkillButtonObject;


    private float AutoAttackTime = 1.0f;
    private float AutoHealTime = 1.0f;
    private float TouchAttackTime = 0;
    private float TouchHealTime = 0;

    public StoryTabScript StoryTabObject;

    public UILabel GameSpeedLabel;
    float HeroDeathAfterLiveNowTime;

    public GameObject GameTouchParent;
    public Transform MainCoinParent;
    public Transform NGUICoinParent;
    public UICamera uicameras;
    public Camera cameras;

	private bool AutoAttackFlag = false;
	private bool AutoHealFlag = false;

    public GameObject FlowHero;
    public SkeletonAnimation FlowHeroSAnimation;
    public SkeletonAnimation FlowMonsterSAnimation;
    public UISprite StandardWidget;

    private bool RevivalButtonClickFlag = false;
    private float GameWaitTime;

    public GameObject[] BuffButton;
    public UILabel[] BuffButtonLabel;
    public UILabel[] BuffButtonTimeLabel;

    public GameObject[] BuffAddPopup;
    public UILabel[] BuffAddPopupLabel;

    public Collider2D[] GroundCollider2D;
    public Transform camTransform;
    private string TimeFormat = "{0:d2}:{1:d2}";
    private string GoldFormat = "{0:#,##0}";

    public bool SwordNoToMonsterFlag = false;

    public GameObject AttackerFairy;
    public SkeletonAnimation AttackerFairyAnimation;
    public GameObject HealerFairy;
    public SkeletonAnimation HealerFairyAnimation;

    public BackgroundManager BM;

    float TickTime;
    float AIAttackHealHpPercent;
    float AutoUpgradeTickTime = 0.0f;
    float AutoAchievementTickTime = 0.0f;
    float AutoEquipemntTickTime = 0.0f;
    float AutoSkillUpgradeTickTime = 0.0f;
    float AutoBonusMissileTime;

    public Animator PlayRewardAnimator;
    public UILabel PlayRewardTimeLabel;
    public GameObject PlayRewardBackLight;

    public GameObject WaveClearObject;
    public GameObject PerfectClearObject;

    public GameObject AchievementPop;
    public UILabel AchievementPopLabel;

    int LoseBackUpNowStage;

    public GameObject AchievementAutoButton;

    public GameObject[] TabObjects;
    public GameObject TabBackgroundPanel;
    int InitTickCount;

    public UIToggle StoreToggleObject;
    public UIToggle CharcterToggleObject;
    public UIToggle AchievementToggleObject;
    public UIReuseScrollView StoreScrollView;
    public UIReuseGrid StoreScrollGrid;

    public GameObject SpeechBubble;


    public GameObject PosionButtonX;
    public GameObject PosionButton;
    public UILabel PosionLabel;

    public UILabel PosionDiscountLabel;
    public GameObject PosionDiscountObject;

    public GameObject[] WaveLimitLockObject;

    bool FirstPlayFlag = false;

    public GameObject PackageBuyButtonObject;

    public UILabel PackageBuyLabel;

    public Transform m_TransformBossSprite1;
    public Transform m_TransformBossSprite2;
    public TweenPosition m_TweenBossSprite1;
    public TweenPosition m_TweenBossSprite2;

    public GameObject[] TabButtonObjects;

    public GameObject[] LockObjects;
    public Transform TabChildBackground;
    public Transform TabChildBackground2;

    public UILabel RevivalTextLabel;
    public UILabel RevivalText2Label;
    public UILabel RevivalText3Label;
    public UILabel RevivalToMagicTextLabel1;
    public UILabel RevivalToMagicTextLabel2;
    public UILabel RevivalToMagicTextLabel3;
    public UILabel AutoButtonNextButtonLabel1_1;
    public UILabel AutoButtonNextButtonLabel2_1;
    public UILabel StoryTitleLabel;
    public UILabel CharacterTitleLabel;
    public UILabel SkillTitleLabel;
    public UILabel EquipmentTitleLabel;
    public UILabel StoreTitleLabel;
    public UILabel AchievementLabel;
    public UILabel PackageLabel;
    public UILabel BackCharacterAutoUpgradeLabel;
    public UILabel BackCharacterAutoAchievementGetLabel;
    public UILabel BackHealButtonLabel;
    public UILabel BackAttackButtonLabel;
    public UILabel BackSkillLockLabel;
    public UILabel BackAutoUpLockLabel;
    public UILabel BackPosionLockLabel;
    public UILabel BackBuffLockLabel;

    public UILabel TabStoryLockLabel;
    public UILabel TabSkillLockLabel;
    public UILabel TabEquipmentLockLabel;
    public UILabel TabStoreLockLabel;
    public UILabel TabAchievementLockLabel;

    public UILabel[] LeftTouchLabel;
    public UILabel[] RightTouchLabel;

    public GameObject[] LeftTouchObject;
    public GameObject[] RightTouchObject;

    public GameObject ContinueButton;
    public UILabel RevivalToAdLabel1;
    public UILabel RevivalToAdLabel2;
    public UILabel RevivalToMagicStoneLabel1;
    public UILabel RevivalToMagicStoneLabel2;
    public UILabel FreeRevivalLabel;
    public UILabel ContinuButtonLabel;

    //서포터 배경 이펙트
    public GameObject HealerBackgroundEffect;
    public GameObject AttackerBackgroundEffect;

    public UILabel PerfectWaveCount;

    bool ReviewPopupFlag = false;

    public GameObject BackgroundButton;
    public GameObject ComebackGoldButton;

    public GameObject BossStageButtonObject;
    public UISprite BossStageButtonSprite;
    public UIButton BossStageButton;
    public UILabel BossStageTicketLabel;
    public GameObject BossTextObject;
    public UILabel BossTextLabel;

    //로딩
    public GameObject LoadingPanel;
    public TweenPosition[] LoadingTweenPos;
    float loadingTime;

    //보스 스테이지
    public GameObject BossBottomUI;
    bool LoadingFinishFlag;
    public GameObject[] NormalUIParent;
    public UILabel BossBottomUITitleLabel;
    public UILabel BossBottomUIScoreLabel;
    public UILabel BossBottomUIScoreTitleLabel;

    long BossScore = 0;
    float bossStagePlayTime;
    int bossStageUpStepLimitTime;
    MonsterObject BossMonsterObject;
    public UILabel BossBottomUIHealLabel;
    public UILabel BossBottomUIAttackLabel;
    public UILabel BossBottomUIPercentLabel;
    public UILabel BossBottomUIBoxLabel;
    public UISprite BossBottomUIPercentSprite;
    float bossPlayBackupTime;

    public GameObject BossLockSprite;

    GameObject TreasureBackupObject;

    float PopupCreateTime = 0;
    int BannerPopupIndex = 0;

    //용 정령 스페셜 아이템 시스템
    public GameObject[] SpecialFairyObjects;
    public SkeletonAnimation[] SpecialFairySAs;

    float SpecialFiaryMagnetMoneyTime = 0;
    public GameObject SpecialBuffParent;
    public GameObject[] RichCatSprites;
    public GameObject[] FairyQueenSprites;
    public UILabel FiaryQueenLabel;
    public UILabel OfflineBuffLabel;
    int WorldNumber;

    void GameTextSetting()
    {
        NextButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("NextButtonLabel");
        HDTextLanguage.TextManager.instance.SetFont(NextButtonLabel);

        AutoButtonNextButtonLabel1_1.text = HDTextLanguage.TextManager.instance.GetText("NextChallange");
        HDTextLanguage.TextManager.instance.SetFont(AutoButtonNextButtonLabel1_1);

        AutoButtonNextButtonLabel2_1.text = HDTextLanguage.TextManager.instance.GetText("NextChallange");
        HDTextLanguage.TextManager.instance.SetFont(AutoButtonNextButtonLabel2_1);

        RevivalTextLabel.text = HDTextLanguage.TextManager.instance.GetText("RevivalText");
        HDTextLanguage.TextManager.instance.SetFont(RevivalTextLabel);

        RevivalToMagicTextLabel2.text = HDTextLanguage.TextManager.instance.GetText("RevivalText");
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicTextLabel2);

        StoryTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("TabText_Story");
        HDTextLanguage.TextManager.instance.SetFont(StoryTitleLabel);

        CharacterTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("TabText_Character");
        HDTextLanguage.TextManager.instance.SetFont(CharacterTitleLabel);

        SkillTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("TabText_Skill");
        HDTextLanguage.TextManager.instance.SetFont(SkillTitleLabel);

        EquipmentTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("TabText_Equipment");
        HDTextLanguage.TextManager.instance.SetFont(EquipmentTitleLabel);

        StoreTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("TabText_Store");
        HDTextLanguage.TextManager.instance.SetFont(StoreTitleLabel);

        AchievementLabel.text = HDTextLanguage.TextManager.instance.GetText("TabText_Achievement");
        HDTextLanguage.TextManager.instance.SetFont(AchievementLabel);

        PackageLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageBanner");
        HDTextLanguage.TextManager.instance.SetFont(PackageLabel);

        BackCharacterAutoUpgradeLabel.text = HDTextLanguage.TextManager.instance.GetText("BackCharacterAutoUpgrade");
        HDTextLanguage.TextManager.instance.SetFont(BackCharacterAutoUpgradeLabel);

        BackCharacterAutoAchievementGetLabel.text = HDTextLanguage.TextManager.instance.GetText("BackCharacterAutoAchievement");
        HDTextLanguage.TextManager.instance.SetFont(BackCharacterAutoAchievementGetLabel);

        BackHealButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Heal");
        HDTextLanguage.TextManager.instance.SetFont(BackHealButtonLabel);

        BackAttackButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Attack");
        HDTextLanguage.TextManager.instance.SetFont(BackAttackButtonLabel);

        BossBottomUIHealLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Heal");
        HDTextLanguage.TextManager.instance.SetFont(BossBottomUIHealLabel);

        BossBottomUIAttackLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Attack");
        HDTextLanguage.TextManager.instance.SetFont(BossBottomUIAttackLabel);

        BackSkillLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 9);
        HDTextLanguage.TextManager.instance.SetFont(BackSkillLockLabel);

        BackAutoUpLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 21);
        HDTextLanguage.TextManager.instance.SetFont(BackAutoUpLockLabel);

        BackPosionLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 31);
        HDTextLanguage.TextManager.instance.SetFont(BackPosionLockLabel);

        BackBuffLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 11);
        HDTextLanguage.TextManager.instance.SetFont(BackBuffLockLabel);

        TabStoryLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 6);
        HDTextLanguage.TextManager.instance.SetFont(TabStoryLockLabel);

        TabSkillLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 9);
        HDTextLanguage.TextManager.instance.SetFont(TabSkillLockLabel);

        TabEquipmentLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 15);
        HDTextLanguage.TextManager.instance.SetFont(TabEquipmentLockLabel);

        TabStoreLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 11);
        HDTextLanguage.TextManager.instance.SetFont(TabStoreLockLabel);

        TabAchievementLockLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Common_WaveOpen"), 7);
        HDTextLanguage.TextManager.instance.SetFont(TabAchievementLockLabel);

        LeftTouchLabel[0].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part2_1_1");
        HDTextLanguage.TextManager.instance.SetFont(LeftTouchLabel[0]);

        LeftTouchLabel[1].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part2_1_1");
        HDTextLanguage.TextManager.instance.SetFont(LeftTouchLabel[1]);

        RightTouchLabel[0].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part2_1_2");
        HDTextLanguage.TextManager.instance.SetFont(RightTouchLabel[0]);

        RightTouchLabel[1].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part2_1_2");
        HDTextLanguage.TextManager.instance.SetFont(RightTouchLabel[1]);

        RevivalToAdLabel1.text = HDTextLanguage.TextManager.instance.GetText("NextButton_RightNowRevivalText1");
        HDTextLanguage.TextManager.instance.SetFont(RevivalToAdLabel1);

        RevivalToAdLabel2.text = HDTextLanguage.TextManager.instance.GetText("NextButton_RightNowRevivalText2");
        HDTextLanguage.TextManager.instance.SetFont(RevivalToAdLabel2);

        RevivalToMagicStoneLabel1.text = HDTextLanguage.TextManager.instance.GetText("NextButton_RightNowRevivalText1");
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicStoneLabel1);

        RevivalToMagicStoneLabel2.text = HDTextLanguage.TextManager.instance.GetText("NextButton_RightNowRevivalText4");
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicStoneLabel2);

        FreeRevivalLabel.text = HDTextLanguage.TextManager.instance.GetText("NextButton_RightNowRevivalText3");
        HDTextLanguage.TextManager.instance.SetFont(FreeRevivalLabel);

        ContinuButtonLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Continue");
        HDTextLanguage.TextManager.instance.SetFont(ContinuButtonLabel);


    

        HDTextLanguage.TextManager.instance.SetFont(AutoNextWaveLabel);
        HDTextLanguage.TextManager.instance.SetFont(NextWaveLabel);

        HDTextLanguage.TextManager.instance.SetFont(PosionDiscountLabel);
        HDTextLanguage.TextManager.instance.SetFont(PerfectWaveCount);
        PerfectWaveCount.text = string.Format(HDTextLanguage.TextManager.instance.GetText("PerfectClear_Wave"), 2);

        HDTextLanguage.TextManager.instance.SetFont(BossStageTicketLabel);

        HDTextLanguage.TextManager.instance.SetFont(BossBottomUIScoreTitleLabel);
        BossBottomUIScoreTitleLabel.text = HDTextLanguage.TextManager.instance.GetText("BossIngame_ScoreText");

        HDTextLanguage.TextManager.instance.SetFont(FiaryQueenLabel);
        FiaryQueenLabel.text = HDTextLanguage.TextManager.instance.GetText("FiaryQueenLabel");

        HDTextLanguage.TextManager.instance.SetFont(OfflineBuffLabel);
        OfflineBuffLabel.text = HDTextLanguage.TextManager.instance.GetText("OfflineBuffLabel");

        m_WaveLabel.text = HDTextLanguage.TextManager.instance.GetText("Common_Wave");
    }

    void Awake() {
        Application.targetFrameRate = 60;
        DM = DataManager.instance;
        DM.GM = this;
        for (int i = 0; i < NewButton.Length; i++)
        {
            DM.NewButtonObject[i] = NewButton[i];
        }

        HealerBackgroundEffect.SetActive(false);
        AttackerBackgroundEffect.SetActive(false);

        ResourceManager.GetInstance().GeneralResourceLoad();

        DM.DataAllReset();
        DM.LocalDataRead();
        DM.ReadDataFile(false);
        DM.SetStoryGoldBonus();
        DM.SetSkillInitialize();
        SkillButtonInitialize();
        DM.FairyAbilityInitialize();
        DM.AchievementInitialize();

        DM.CoinParent = MainCoinParent;

        DataManager.SkillButtonDelegate skillbuttondelete = new DataManager.SkillButtonDelegate(SkillButtonInitialize);
        DataManager.instance.SkillButtonRefreshCallback += skillbuttondelete;

        DataManager.WaveButtonDelegate wavebutton = new DataManager.WaveButtonDelegate(WaveButton);
        DataManager.instance.WaveButtonCallback += wavebutton;

        GameObject Hero = (GameObject)Instantiate(Resources.Load("Prefab/Object/Hero01"));


        Hero.transform.parent = CharacterParent.transform;
        Util.instance.setPosition(Hero, DataManager.instance.HeroCurrentPosition[0]);
        Util.instance.setScale(Hero, new Vector3(1.0f, 1.0f, 1.0f));
        GameObject HpBars = (GameObject)Instantiate(HpBar, new Vector3(0, 0, 10), Quaternion.identity);
        HpBars.transform.parent = GaugePanel.transform;
        Util.instance.setScale(HpBars, new Vector3(0.3f, 0.3f, 1.0f));
        Hero.GetComponent<HeroObject>().SetGaugeBar(HpBars);

        GameObject speechbubblebar = (GameObject)Instantiate(heroSpeechBubble, new Vector3(0, 0, 10), Quaternion.identity);
        speechbubblebar.transform.parent = GaugePanel.transform;
        Util.instance.setScale(speechbubblebar, new Vector3(0.3f, 0.3f, 1.0f));
        SpeechBubble = speechbubblebar;


        Util.instance.setPosition(AttackerFairy, new Vector3(50f, 880f, -1));
        Util.instance.setPosition(HealerFairy, new Vector3(120f, 1000, 0));

        Util.instance.setPosition(SpecialFairyObjects[0], new Vector3(65f, 825f, -2));
        Util.instance.setPosition(SpecialFairyObjects[1], new Vector3(50f, 960f, 0));
        Util.instance.setPosition(SpecialFairyObjects[2], new Vector3(160f, 815f, -1));
        Util.instance.setPosition(SpecialFairyObjects[3], new Vector3(190f, 1010f, 0));


        DM.HeroManager.Clear();
        DM.HeroManager.Add(Hero.GetComponent<HeroObject>());

        DM.LocalTime = 0;
        m_GoldCountLabel.text = "0";
        m_MagicStoneCountLabel.text = "0";
        m_WaveCountLabel.text = "0";

        DM.CountUILabel[0] = m_GoldCountLabel;
        DM.CountUILabel[1] = m_MagicStoneCountLabel;
        DM.CountUILabel[2] = m_WaveCountLabel;
        

        DM.StoryGrid = StoryGrid;
        DM.AchievementGrid = AchievementGrid;
        DM.SkillGrid = SkillGrid;
        m_fDataSaveTime = Time.realtimeSinceStartup;
        HeroDeathAfterLiveNowTime = 0;

        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Coin"), LayerMask.NameToLayer("Monster"), true);
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Coin"), LayerMask.NameToLayer("Coin"), true);
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("UI"), LayerMask.NameToLayer("UI"), true);
        
        BuffButtonLabel[0].text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoSkill");
        BuffButtonLabel[1].text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyAttack");
        BuffButtonLabel[2].text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyHeal");
        BuffButtonLabel[3].text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_GameSpeed");
        BuffButtonLabel[4].text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_Gold2X");

        HDTextLanguage.TextManager.instance.SetFont(BuffButtonLabel[0]);
        HDTextLanguage.TextManager.instance.SetFont(BuffButtonLabel[1]);
        HDTextLanguage.TextManager.instance.SetFont(BuffButtonLabel[2]);
        HDTextLanguage.TextManager.instance.SetFont(BuffButtonLabel[3]);
        HDTextLanguage.TextManager.instance.SetFont(BuffButtonLabel[4]);



        Util.instance.PlaySpineAnimation(AttackerFairyAnimation, "running", true, 3f);
        Util.instance.PlaySpineAnimation(HealerFairyAnimation, "running", true, 2f);

        AttackerFairyAnimation.state.Complete += AttackerFairyAnimationCompleteListener;
        HealerFairyAnimation.state.Complete += HealerFairyAnimationCompleteListener;

        for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
        {
            Util.instance.PlaySpineAnimation(SpecialFairySAs[i], "running", true, 1f);

            SpecialFairySAs[i].state.Complete += AttackerFairyAnimationCompleteListener;
        }

        for (int i = 0; i < TabObjects.Length; i++)
        {
            TabObjects[i].SetActive(true);
        }

        if (DataManager.instance.m_nMagicStone == 0) PosionButtonX.SetActive(true);

        for (int i = 0; i < SkillButtonObject.Length; i++)
        {
            SkillButtonObject[i].InitUseSkill();
        }

        AchievementPop.SetActive(false);

        HDSound.SoundManager.instance.Initialize();
        if (DataManager.instance.m_nNowWave < 499)
        {
            HDSound.SoundManager.instance.PlayBGM(HDSound.eSound.GameBGM);
        }
        else
        {
            HDSound.SoundManager.instance.PlayBGM(HDSound.eSound.GameBGM2);
        }

        EffectManager.instance.EffectInitialize();

        HDTextLanguage.TextManager.instance.SetFont(m_WaveLabel);
        HDTextLanguage.TextManager.instance.SetFont(m_GoldCountLabel);
        HDTextLanguage.TextManager.instance.SetFont(m_MagicStoneCountLabel);
        HDTextLanguage.TextManager.instance.SetFont(m_WaveCountLabel);
        HDTextLanguage.TextManager.instance.SetFont(m_TotalLevelCountLabel);
        HDTextLanguage.TextManager.instance.SetFont(m_WaveTitle);
        HDTextLanguage.TextManager.instance.SetFont(NextWaveLabel);
        HDTextLanguage.TextManager.instance.SetFont(NextWaveTimeLabel);
        HDTextLanguage.TextManager.instance.SetFont(AutoButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(AutoButtonLabel2);
        HDTextLanguage.TextManager.instance.SetFont(RevivalToAdLabel);
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicStoneLabel);
        HDTextLanguage.TextManager.instance.SetFont(PreWaveButtonLebel);
        HDTextLanguage.TextManager.instance.SetFont(PreWaveTimeLabel);
        HDTextLanguage.TextManager.instance.SetFont(FreeRevivalLabel);

        for (int i = 0; i < AttackHealLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(AttackHealLabel[i]);
        }
        HDTextLanguage.TextManager.instance.SetFont(AutoNextWaveLabel);
        HDTextLanguage.TextManager.instance.SetFont(NextButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(NextButtonLabel2);
        HDTextLanguage.TextManager.instance.SetFont(GameSpeedLabel);

        for (int i = 0; i < BuffButtonLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(BuffButtonLabel[i]);
        }

        for (int i = 0; i < BuffButtonTimeLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(BuffButtonTimeLabel[i]);
        }
        for (int i = 0; i < BuffAddPopupLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(BuffAddPopupLabel[i]);
        }

        HDTextLanguage.TextManager.instance.SetFont(PlayRewardTimeLabel);

        HDTextLanguage.TextManager.instance.SetFont(AchievementPopLabel);

        HDTextLanguage.TextManager.instance.SetFont(PosionLabel);
        HDTextLanguage.TextManager.instance.SetFont(PosionDiscountLabel);

        HDTextLanguage.TextManager.instance.SetFont(PackageBuyLabel);

        HDTextLanguage.TextManager.instance.SetFont(RevivalTextLabel);
        HDTextLanguage.TextManager.instance.SetFont(RevivalText2Label);
        HDTextLanguage.TextManager.instance.SetFont(RevivalText3Label);

        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicTextLabel1);
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicTextLabel2);
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicTextLabel3);

        HDTextLanguage.TextManager.instance.SetFont(AutoButtonNextButtonLabel1_1);
        HDTextLanguage.TextManager.instance.SetFont(AutoButtonNextButtonLabel2_1);
        HDTextLanguage.TextManager.instance.SetFont(StoryTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(CharacterTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(SkillTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(EquipmentTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(StoreTitleLabel);
        HDTextLanguage.TextManager.instance.SetFont(AchievementLabel);
        HDTextLanguage.TextManager.instance.SetFont(PackageLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackCharacterAutoUpgradeLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackCharacterAutoAchievementGetLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackHealButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackAttackButtonLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackSkillLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackAutoUpLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackPosionLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(BackBuffLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(TabStoryLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(TabSkillLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(TabEquipmentLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(TabStoreLockLabel);
        HDTextLanguage.TextManager.instance.SetFont(TabAchievementLockLabel);

        for (int i = 0; i < LeftTouchLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(LeftTouchLabel[i]);
        }
        for (int i = 0; i < RightTouchLabel.Length; i++)
        {
            HDTextLanguage.TextManager.instance.SetFont(RightTouchLabel[i]);
        }

        HDTextLanguage.TextManager.instance.SetFont(RevivalToAdLabel1);
        HDTextLanguage.TextManager.instance.SetFont(RevivalToAdLabel2);
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicStoneLabel1);
        HDTextLanguage.TextManager.instance.SetFont(RevivalToMagicStoneLabel2);
        HDTextLanguage.TextManager.instance.SetFont(FreeRevivalLabel);
        HDTextLanguage.TextManager.instance.SetFont(ContinuButtonLabel);

        NextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("NextWaveLabel");
        
    }


    void Start()
    {
        // SDK 초기화
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");

        // Listeners
        AppLovin.SetUnityAdListener("AppLovinReceive");

        AppLovin.InitializeSdk();

        AppLovin.LoadRewardedInterstitial();


        WaveInit(true);
        DM.m_eGameState = DefineEnum.GameState.NONE;
        DM.m_eGameResultType = DefineEnum.GameResultType.WIN;

        AutoButton.SetActive(true);
        int nMissionPercent = DM.GetStoryMissionPercent(Mathf.CeilToInt(DM.m_nNowWave / 10f) - 1);
        NextButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), nMissionPercent);
        AutoButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), nMissionPercent);

        if (DataManager.instance.m_nLastPlayWave > 20)
        {
            NextWaveButton.SetActive(true);
            AutoButton2.SetActive(false);

            NextWaveButtonSprite.spriteName = "ui_hud_2";
            NextWaveButtonSprite.GetComponent<UIButton>().normalSprite = "ui_hud_2";

            AutoCheckSprite.SetActive(false);
            AutoNextWaveSprite.SetActive(false);
        }
        else
        {
            AutoButton.SetActive(false);
            AutoButton2.SetActive(true);
        }

        DM.BuffItemActiveInitialize();

        StartCoroutine("FairyMovement");

        if (!DM.PlayRewardAllCompleteFlag)
        {
            StartCoroutine("PlayReward");
        }
        else
        {
            PlayRewardTimeLabel.text = HDTextLanguage.TextManager.instance.GetText("PlayRewardText");
            HDTextLanguage.TextManager.instance.SetFont(PlayRewardTimeLabel);
            PlayRewardBackLight.SetActive(true);
        }

        FlowHeroSAnimation.skeleton.FindSlot("weapon").a = 0;
        FlowHeroSAnimation.skeleton.FindSlot("shield").a = 0;

        StartCoroutine(TabLoadProcess());

        if (DataManager.instance.m_bTutorialProgress[(int)DefineEnum.TutorialType.Part1] == false)
        {
            TutorialManager.instance.TutorialStart(DefineEnum.TutorialType.Part1);
        }

        HDStore.StoreManager.instance.SetPurchaseDelegate();
        if (DM.m_bFirstPlayFlag)
        {
            StartCoroutine(WelcomePopup(true));
            DM.m_bFirstPlayFlag = false;

            DM.StoreAndAchievAddGold(20000, false);
        }
        else
        {
            if (!DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage].bPackageBuyFlag ||
               !DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage2].bPackageBuyFlag||
               !DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage3].bPackageBuyFlag)
            {
                StartCoroutine(WelcomePopup(false));
            }
        }
        HDPopup.PopupManager.instance.PopupSetting();
        GameTextSetting();

        Indicator.instance.SetIndicator(false);

        CharcterToggleObject.Set(true);
        ClickCharacterStatButton();

        if(DataManager.instance.ComebackRewardFlag)
        {
            if ((HDModel.NTPClient.CurrentTime() - DataManager.instance.ServerRealTime).TotalMinutes >= 1)
            {
                ComebackGoldButton.SetActive(true);
            }
            else
            {
                ComebackGoldButton.SetActive(false);
                DataManager.instance.ComebackRewardFlag = false;
            }
        }
        else
        {
            ComebackGoldButton.SetActive(false);
            DataManager.instance.ComebackRewardFlag = false;
        }
        int BossTicktetIndex = Mathf.CeilToInt(DataManager.instance.m_nLastPlayWave / 100f) + 1;
        int TickCount = DataManager.instance.vWorldBossMonsterInfo[BossTicktetIndex - 2].nNeedTicketValue * 2;
        if (DM.BossTicket >= TickCount)
        {
            BossStageTicketLabel.text = "[FF0000]x" + DM.BossTicket.ToString() + "[-]";
        }
        else
        {
            BossStageTicketLabel.text = "[000000]x" + DM.BossTicket.ToString() + "[-]";
        }

        LeftTouchObject[0].SetActive(false);
        LeftTouchObject[1].SetActive(false);
        RightTouchObject[0].SetActive(false);
        RightTouchObject[1].SetActive(false);
        LoadingTweenPos[0].from = new Vector3(-LoadingTweenPos[0].gameObject.GetComponent<UISprite>().width, 0f, 0f);
        LoadingTweenPos[1].from = new Vector3(LoadingTweenPos[1].gameObject.GetComponent<UISprite>().width + 1, 0f, 0f);

        for (int i = 0; i < DataManager.instance.m_vSpecialSkillItemList.Count; i++)
        {
            SpecialFairyObjects[i].SetActive(DataManager.instance.m_vSpecialSkillItemList[(DefineEnum.SpecialSkillItemType)i]);
        }

        if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.JP)
        {
            WaveClearObject.GetComponent<UISprite>().spriteName = "ui_clear";
        }
        else
        {
            WaveClearObject.GetComponent<UISprite>().spriteName = "effect_clear_2";
        }

        CheckSpecialSkillItemUI();
    }

    IEnumerator WelcomePopup(bool isStoryPopup = false)
    {
        yield return new WaitForSeconds(1.0f);

        if (isStoryPopup == false)
        {
            // Package
            if (Purchaser.Instance.IsInitialized())
            {
                yield break;
            }

            if (!DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage3].bPackageBuyFlag
                && DM.GetFairyPackage2BuyPossible())
            {
                GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage3]);
            }
            else if (!DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage].bPackageBuyFlag
             && DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.RichCat))
            {
                GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage]);
            }
            else if (!DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage2].bPackageBuyFlag
             && DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.DogKnight))
            {
                GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage2]);
            }
            else if (!DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage2].bPackageBuyFlag
                && DM.GetFairyPackage2BuyPossible())
            {
                GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage2]);
            }
            else if (!DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage].bPackageBuyFlag
                && DM.GetFairyPackageBuyPossible())
            {
                GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage]);
            }
        }
        else
        {
            // StoryPopup
            GameObject StoryPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.StoryPopup, DefineEnum.PopupAddType.Overlap);
            StoryPopup.GetComponent<StoryPopup>().StorySetting(0);
        }
    }

    public void CheckSpecialSkillItemUI()
    {
        for (int i = 0; i < RichCatSprites.Length; i++)
        {
            RichCatSprites[i].SetActive(DM.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.RichCat]);
        }
        for (int i = 0; i < FairyQueenSprites.Length; i++)
        {
            FairyQueenSprites[i].SetActive(DM.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.FairyQueen]);
        }
        if (!DM.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.RichCat] && !DM.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.FairyQueen])
        {
            SpecialBuffParent.SetActive(false);
        }
        else
        {
            SpecialBuffParent.SetActive(true);
        }
    }

    public void WaveInit(bool FirstFlag = false) {
        DM.GameResetDataInit();
        DM.GameHeroDataInit();

        DM.GameUICountLabelInit();
        DM.Storyinitialize();
        StoryTabObject.AddList();
        DM.EquipmentInitialize();

        DM.PlayRewardInitialize();

        BM.ChangeBackground((DM.m_nNowWave - 1) % 1000 / 100 + 1);
        

        if (DM.eGameMode == DefineEnum.GameMode.Single)
        {
            DM.m_eGameState = DefineEnum.GameState.PLAY;
        }

        if (FirstFlag)
        {
            DM.AttackHealActiveSetting(false);
        }
        else
        {
            DM.AttackHealActiveSetting();
        }

        WorldNumber = (DM.m_nNowWave - 1) % 1000 / 100 + 1;
        
        DM.WaveTestValue = DM.m_nNowWave;

        DM.m_bStoryShowFlag = false;

        HeroDeathAfterLiveNowTime = 0;
        DM.m_fWaveStartTime = 0;

        int iniWave = DM.m_nNowWave % 100;
        float fWidth = 0;
        float fSize = StandardWidget.width;
        if (iniWave == 0)
        {
            fWidth = fSize;
        }
        else if (iniWave == 1)
        {
            fWidth = 0;
        }
        else
        {
            fWidth = fSize * ((DM.m_nNowWave % 100) / (CommonHeader.GetInstance().StoryGap * 10.0f));
        }
        
        Util.instance.PlaySpineAnimation(FlowHeroSAnimation, "run", true);
        
        if (FlowHero.transform.localPosition.x > fWidth)
        {
            FlowHero.transform.eulerAngles = new Vector3(0, -180, 0);
        }
        

        StartCoroutine(Util.instance.MoveToPosition(FlowHero, FlowHero.transform.localPosition, new Vector3(fWidth, -15.04f), 1.8f));
        Util.instance.WaitAfterCallback(1.8f, EndMoveAnimation);

        RevivalButtonClickFlag = false;

        if (DM.GetFairyAbility(DefineEnum.FairyType.Healer, DefineEnum.FairyAbilityType.AutoHeal) != 0)
        {
            AutoHealFlag = true;
            AutoHealTime = 0.1f;
        }

        if (DM.GetFairyAbility(DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.AutoHeal) != 0)
        {
            AutoAttackFlag = true;
            AutoAttackTime = 0.01f;
        }
        PosionDiscountObject.SetActive(false);
        PosionLabel.text = "x3";

        WaveLimitProcess(FirstFlag);

        if (DataManager.instance.m_nNowWave < 499)
        {
            HDSound.SoundManager.instance.PlayBGM(HDSound.eSound.GameBGM);
        }
        else
        {
            HDSound.SoundManager.instance.PlayBGM(HDSound.eSound.GameBGM2);
        }

        //게임 시작시 최초 생성할 몬스터 오브젝트 로딩
        ResourceManager.GetInstance().GameStartMonsterObjectInitialize();

        //게임 시작시 최초 생성할 몬스터 SkeletonDataAsset 로딩
        DataManager.instance.UseMonsterSkeletonDataLoad();

        if(DataManager.instance.m_nLastPlayWave < 6)
        {
            if (DataManager.instance.m_nLastPlayWave % 2 == 0)
            {
                RightTouchLabel[0].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part112_1_2");
                RightTouchLabel[1].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part112_1_2");
            }
            else
            {
                RightTouchLabel[0].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part2_1_2");
                RightTouchLabel[1].text = HDTextLanguage.TextManager.instance.GetText("Tutorial_Part2_1_2");
            }

            RightTouchObject[0].SetActive(true);
            RightTouchObject[1].SetActive(true);
            LeftTouchObject[0].SetActive(false);
            LeftTouchObject[1].SetActive(false);
            
        }
        
    }

    public void PlayRewardNextProcess()
    {
        if (!DM.PlayRewardAllCompleteFlag)
            StartCoroutine("PlayReward");
        else
        {
            PlayRewardTimeLabel.text = HDTextLanguage.TextManager.instance.GetText("PlayRewardText");
            PlayRewardBackLight.SetActive(true);
        }
    }

    void EndMoveAnimation()
    {
        Util.instance.PlaySpineAnimation(FlowHeroSAnimation, "waiting", true);
        if (FlowHero != null)
        {
            FlowHero.transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    void WaveLimitProcess(bool FirstFlag = false)
    {
        for (int i = 0; i < WaveLimitLockObject.Length; i++)
        {
            if (CommonHeader.GetInstance().WaveLockLimit[i] <= DM.m_nLastPlayWave)
            {
                switch (i)
                {
                    case (int)DefineEnum.GameType.TouchMode:
                        if(!WaveLimitLockObject[i].activeSelf && !FirstFlag)
                        {
                            EffectManager.instance.UIEffect(DefineEnum.EffectType.SkillUseButtonEffect, LockObjects[i].transform);
                            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1);
                        }
                        WaveLimitLockObject[i].SetActive(true);
                        break;
                    case (int)DefineEnum.GameType.StoryAndMainMenuShow:
                        break;
                    case (int)DefineEnum.GameType.Story:
                    case (int)DefineEnum.GameType.CharacterStat:
                    case (int)DefineEnum.GameType.Skill:
                    case (int)DefineEnum.GameType.Equipment:
                        if (WaveLimitLockObject[i].activeSelf && DM.m_bHideFlag && !FirstFlag)
                        {
                            EffectManager.instance.UIEffect(DefineEnum.EffectType.SkillUseButtonEffect, LockObjects[i].transform);
                            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1);
                        }                            
                        WaveLimitLockObject[i].SetActive(false);
                        break;
                    case (int)DefineEnum.GameType.Boss:
                        if (BossLockSprite.activeSelf && !FirstFlag)
                        {
                            EffectManager.instance.UIEffect(DefineEnum.EffectType.SkillUseButtonEffect, WaveLimitLockObject[i].transform);
                            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1);
                        }
                        BossLockSprite.SetActive(false);
                        break;
                    default:
                        if (WaveLimitLockObject[i].activeSelf && !FirstFlag)
                        {
                            EffectManager.instance.UIEffect(DefineEnum.EffectType.SkillUseButtonEffect, LockObjects[i].transform);
                            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1);
                        }
                        WaveLimitLockObject[i].SetActive(false);
                        break;
                }
            }
        }
    }
    IEnumerator PlayReward()
    {
        float SpareTime = 0;
        PlayRewardBackLight.SetActive(false);
        while (DM.PlayRewardTime < DM.NowPlayRewardData(0).nPlayTime)
        {
            SpareTime = DM.NowPlayRewardData(0).nPlayTime - DM.PlayRewardTime;
            TimeSpan time = TimeSpan.FromSeconds(SpareTime);
            PlayRewardTimeLabel.text = string.Format(TimeFormat, time.Minutes, time.Seconds);
            yield return null;
        }
        PlayRewardTimeLabel.text = HDTextLanguage.TextManager.instance.GetText("PlayRewardGetText");
        PlayRewardBackLight.SetActive(true);

    }

    IEnumerator WaveClearAnimationPlay(bool perfect = false)
    {
        float fTime = 0;

        DefineEnum.GameMode mode = DataManager.instance.eGameMode;

        if (perfect && DataManager.instance.m_nLastPlayWave > 20)
        {
            if ((DM.m_nNowWave % 10)== 9)
            {
                WaveClearObject.SetActive(true);
                PerfectClearObject.SetActive(false);
            }
            else
            {
                PerfectClearObject.SetActive(true);
                int nCoinCount = DM.m_nWaveInMinGoldCount * 2 / 20;
                DM.BossCreateCoin(new Vector3(DataManager.instance.HeroManager[0].transform.localPosition.x + 0.35f, DataManager.instance.HeroManager[0].transform.localPosition.y + 0.10f, 0), nCoinCount, 2);
            }
        }
        else
        {
            WaveClearObject.SetActive(true);
        }

        EffectManager.instance.PlayEffect(DefineEnum.EffectType.GameClearEffect, WaveClearObject.transform.localPosition);

        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Song_02, false, 0.6f, 1);


        while (fTime < 2.5f)
        {
            fTime += Time.deltaTime;
            yield return null;
        }
        PerfectClearObject.SetActive(false);
        WaveClearObject.SetActive(false);

        if (DataManager.instance.eGameMode == mode)
        {
            if (DataManager.instance.eGameMode == DefineEnum.GameMode.Single)
            {
                DM.m_eGameState = DefineEnum.GameState.END;
            }
            else
            {
                DM.m_eGameState = DefineEnum.GameState.Result;
            }
        }
    }

    IEnumerator FairyMovement()
    {
        float moveTime = 0;
        Vector3 StartPosition = HealerFairy.transform.localPosition;
        float percent = 0;
        while (true)
        {
            percent = moveTime / 1.0f;
            moveTime += Time.deltaTime * DM.GameSpeed;
            double sinValue = Math.Sin((180.0f * percent / 180.0 * Math.PI)) * 0.008f;
            HealerFairy.transform.localPosition = new Vector3(StartPosition.x, StartPosition.y + (float)sinValue, StartPosition.z);

            yield return null;
        }
    }

    IEnumerator TitlePlay()
    {
        float Animationtime = 0;
        Transform trans = m_WaveTitle.gameObject.transform;
        
        m_WaveTitle.text = HDTextLanguage.TextManager.instance.GetText("Common_Wave") + " " + DM.m_nNowWave;
        m_WaveTitle.alpha = 0;
        m_WaveTitle.gameObject.SetActive(true);
        while (Animationtime < 0.5f)
        {
            Animationtime += Time.deltaTime * DM.GameSpeed;
            m_WaveTitle.alpha = Animationtime / 0.5f;
            trans.localScale = new Vector3(1.0f + (0.5f * m_WaveTitle.alpha), 1.0f + (0.5f * m_WaveTitle.alpha), 0);
            yield return null;
        }
        m_WaveTitle.alpha = 1;
        trans.localScale = new Vector3(1.5f, 1.5f, 0);
        Animationtime = 0;
        while (Animationtime < 2.0f)
        {
            Animationtime += Time.deltaTime * DM.GameSpeed;
            yield return null;
        }
        Animationtime = 0;
        while (Animationtime < 0.1f)
        {
            Animationtime += Time.deltaTime * DM.GameSpeed;
            m_WaveTitle.alpha = 1 - Animationtime / 0.1f;
            trans.localScale = new Vector3(1.5f - (0.5f * Animationtime / 0.1f), 1.5f - (0.5f * Animationtime / 0.1f), 0);
            yield return null;
        }
        trans.localScale = new Vector3(1.0f, 1.0f, 0);
        m_WaveTitle.alpha = 0;
        m_WaveTitle.gameObject.SetActive(false);

    }

    IEnumerator TabLoadProcess()
    {
        if(InitTickCount == 0)
        {
            InitTickCount = 1;
            for (int i = 0; i < TabObjects.Length; i++)
            {
                TabObjects[i].SetActive(true);
            }
            yield return null;
        }
        else if(InitTickCount == 1)
        {
            InitTickCount++;
            for (int i = 1; i < TabObjects.Length; i++)
            {
                TabObjects[i].SetActive(false);
            }
        }

        TabBackgroundPanel.SetActive(false);
    }

    void FixedUpdate() {
        TickTime = Time.fixedDeltaTime * DM.GameSpeed;
        DM.LocalTime += TickTime;
        DM.TotalPlayTime += TickTime;
        DM.PlayRewardTime += TickTime;
        DM.m_fWaveStartTime += TickTime;
        TouchAttackTime += TickTime;
        TouchHealTime += TickTime;
        bossStagePlayTime += TickTime;
        PopupCreateTime += TickTime;

        SpecialFiaryMagnetMoneyTime += TickTime;
        if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.JP)
        {
            DM.m_fFiaryTipOpenTime += TickTime;
            for (int i = 0; i < DM.FairyTipTime.Length; i++)
            {
                DM.FairyTipTime[i] += TickTime;
            }
        }
        AutoBonusMissileTime += Time.deltaTime * DM.GameSpeed;
        if (AutoAttackFlag)
        {
            AttackTouchProcess();
            if (AutoBonusMissileTime > CommonHeader.GetInstance().AIAutoBonusMissileTime)
            {
                if (DataManager.instance.MonsterManager.Count > 0 &&
               DM.m_eGameState == DefineEnum.GameState.PLAY && DataManager.instance.HeroManager[0].Stat.HP > 0 && DataManager.instance.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING && DataManager.instance.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE)
                {

                    DataManager.instance.CreateBonusMissile(new Vector3(DataManager.instance.GM.AttackerFairy.transform.localPosition.x + 0.01f, DataManager.instance.GM.AttackerFairy.transform.localPosition.y + 0.04f, 0), DataManager.instance.GetNearMonsterPosition());
                    AutoBonusMissileTime = 0;
                    DM.mFairySuperAttack++;
                }
            }
        }

        if (AutoHealFlag)
        {
            HealTouchProcess();
        }
    }

    IEnumerator FadeOutLoadingPage()
    {
        yield return new WaitForSeconds(1f);

        LoadingTweenPos[0].from = new Vector3(-LoadingTweenPos[0].gameObject.GetComponent<UISprite>().width, 0f, 0f);
        LoadingTweenPos[1].from = new Vector3(LoadingTweenPos[1].gameObject.GetComponent<UISprite>().width + 1, 0f, 0f);

        LoadingTweenPos[0].Play(false);
        LoadingTweenPos[1].Play(false);
    }

    public void SingleUpdate()
    {
        if(DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.JP)
        {
            if (DM.m_fFiaryTipOpenTime > CommonHeader.GetInstance().FairyTipRepeatTime && DM.m_nLastPlayWave > 5)
            {
                DM.m_fFiaryTipOpenTime = 0;
                if (SpeechBubble != null)
                {
                    SpeechBubble.GetComponentInChildren<UILabel>().text = DM.GetFairyTipText();
                }
                StartCoroutine(SpeechBubbleProcess());
            }
            if (DM.m_eGameState == DefineEnum.GameState.PLAY)
            {
                if ((float)DM.HeroManager[0].Stat.HP / (float)DM.HeroManager[0].Stat.HPMax < CommonHeader.GetInstance().DeathAfterLiveAchievementPercentMin)
                {
                    HeroDeathAfterLiveNowTime += Time.deltaTime * DM.GameSpeed;
                }
                else if ((float)DM.HeroManager[0].Stat.HP / (float)DM.HeroManager[0].Stat.HPMax > CommonHeader.GetInstance().DeathAfterLiveAchievementPercentMax
                    && HeroDeathAfterLiveNowTime >= CommonHeader.GetInstance().DeathAfterLiveAchievementTime)
                {
                    DM.UpAddAchievementCount(DefineEnum.AchievementConditionType.DeathAfterLive);
                    HeroDeathAfterLiveNowTime = 0;
                }
            }
        }
        

        switch (DM.m_eGameState)
        {
            case DefineEnum.GameState.LoadingFadeIn:
                if (Time.realtimeSinceStartup - loadingTime > LoadingTweenPos[0].duration + 1f)
                {
                    DM.m_eGameState = DefineEnum.GameState.INIT;
                }
                break;
            case DefineEnum.GameState.LoadingFadeOut:
                Debug.Log("LoadingFadeOut");
                break;
            case DefineEnum.GameState.INIT:
                for (int i = 0; i < NormalUIParent.Length; i++)
                {
                    NormalUIParent[i].gameObject.SetActive(true);

                    if(i == (int)DefineEnum.NormalGameMainUiParentType.Comeback)
                    {
                        if(DataManager.instance.ComebackRewardFlag == false)
                        {
                            NormalUIParent[i].gameObject.SetActive(false);
                        }
                    }
                }
                    
                BossBottomUI.SetActive(false);
                DataManager.instance.GoGameWave(DataManager.instance.m_nLastPlayWave);
                if (Time.realtimeSinceStartup - loadingTime > LoadingTweenPos[0].duration + 1f)
                {
                    loadingTime = Time.realtimeSinceStartup;
                }
                break;
            case DefineEnum.GameState.PLAY:
                if (LoadingFinishFlag)
                {
                    LoadingTweenPos[0].from = new Vector3(-LoadingTweenPos[0].gameObject.GetComponent<UISprite>().width, 0f, 0f);
                    LoadingTweenPos[1].from = new Vector3(LoadingTweenPos[1].gameObject.GetComponent<UISprite>().width + 1, 0f, 0f);

                    LoadingTweenPos[0].Play(false);
                    LoadingTweenPos[1].Play(false);
                    LoadingFinishFlag = false;
                }
                MonsterCreateProcess();
                if(DM.m_nLastPlayWave <= 5)
                {
                    AIAttackHealHpPercent = (float)DM.HeroManager[0].Stat.HP / DM.HeroManager[0].Stat.HPMax;
                    if (AIAttackHealHpPercent < CommonHeader.GetInstance().AIHealMinPercent)
                    {
                        LeftTouchObject[0].SetActive(true);
                        LeftTouchObject[1].SetActive(true);
                        RightTouchObject[0].SetActive(false);
                        RightTouchObject[1].SetActive(false);
                    }
                    else if (AIAttackHealHpPercent > CommonHeader.GetInstance().AIAttackMaxPercent)
                    {
                        RightTouchObject[0].SetActive(true);
                        RightTouchObject[1].SetActive(true);
                        LeftTouchObject[0].SetActive(false);
                        LeftTouchObject[1].SetActive(false);
                    }
                }

                if (SpecialFiaryMagnetMoneyTime >= 2f &&
                    DM.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.RichFairy])
                {
                    SpecialFiaryMagnetMoneyTime = 0;
                    DataManager.instance.CoinFastPetGetAll();
                }
                break;
            case DefineEnum.GameState.END:
                DM.m_eGameState = DefineEnum.GameState.WAIT;
                StartCoroutine(GameReset());
                break;
            case DefineEnum.GameState.WINCEREMONY:
                DM.AttackHealActiveSetting(false);
                DM.m_eGameState = DefineEnum.GameState.WINCEREMONING;
                StartCoroutine(WaveClearAnimationPlay(DM.PerfectClearFlag));
                RightTouchObject[0].SetActive(false);
                RightTouchObject[1].SetActive(false);
                LeftTouchObject[0].SetActive(false);
                LeftTouchObject[1].SetActive(false);
                break;
            case DefineEnum.GameState.LOSECEREMONY:
                DM.AttackHealActiveSetting(false);
                DM.m_eGameState = DefineEnum.GameState.END;
                RightTouchObject[0].SetActive(false);
                RightTouchObject[1].SetActive(false);
                LeftTouchObject[0].SetActive(false);
                LeftTouchObject[1].SetActive(false);
                break;
            default:
                break;
        }

        if (!DM.GetAchievementCompleteFlag(DefineEnum.AchievementConditionType.TotalPlayTime))
        {
            DM.UpAddAchievementCount(DefineEnum.AchievementConditionType.TotalPlayTime);
        }

        if (DM.m_eGameTouchType == DefineEnum.GameTouchType.Push)
        {
            switch (DM.m_eGameTouchState)
            {
                case DefineEnum.GameTouchState.Heal:
                    HealTouchProcess();
                    break;
                case DefineEnum.GameTouchState.Attack:
                    AttackTouchProcess();
                    break;
                default:
                    break;
            }
        }
        if (CommonHeader.GetInstance().AiSystemFlag)
        {
            AIProcess();
        }
    }

    public void LoadingPageStart()
    {
        LoadingTweenPos[0].from = new Vector3(-LoadingTweenPos[0].gameObject.GetComponent<UISprite>().width, 0f, 0f);
        LoadingTweenPos[1].from = new Vector3(LoadingTweenPos[1].gameObject.GetComponent<UISprite>().width + 1, 0f, 0f);

        LoadingTweenPos[0].Play(true);
        LoadingTweenPos[1].Play(true);
        loadingTime = Time.realtimeSinceStartup;
        DM.m_eGameState = DefineEnum.GameState.LoadingFadeIn;
    }

    public void BossUpdate()
    {
        switch (DM.m_eGameState)
        {
            case DefineEnum.GameState.LoadingFadeIn:
                if (Time.realtimeSinceStartup - loadingTime > LoadingTweenPos[0].duration + 1f)
                {
                    DM.m_eGameState = DefineEnum.GameState.INIT;
                }
                break;
            case DefineEnum.GameState.LoadingFadeOut:
                LoadingTweenPos[0].from = new Vector3(-LoadingTweenPos[0].gameObject.GetComponent<UISprite>().width, 0f, 0f);
                LoadingTweenPos[1].from = new Vector3(LoadingTweenPos[1].gameObject.GetComponent<UISprite>().width + 1, 0f, 0f);

                LoadingTweenPos[0].Play(false);
                LoadingTweenPos[1].Play(false);
                DM.m_eGameState = DefineEnum.GameState.PLAY;
                loadingTime = Time.realtimeSinceStartup;

                RevivalToAdButton.SetActive(false);
                RevivalToMagicStoneButton.SetActive(false);
                FreeRevivalButton.SetActive(false);
                PrevWaveButton.SetActive(false);
                AutoButton.SetActive(false);
                AutoButton2.SetActive(false);
                NextWaveButton.SetActive(false);
                AutoNextWave.SetActive(false);
                PackageBuyButtonObject.SetActive(false);
                BossBottomUI.SetActive(true);
                BossStageButtonObject.SetActive(false);

                SpecialBuffParent.SetActive(false);

                break;
            case DefineEnum.GameState.INIT:
                if (Time.realtimeSinceStartup - loadingTime > LoadingTweenPos[0].duration + 1f)
                {


                    DM.GameResetDataInit();

                    BM.ChangeBackground(DM.BossStageIndex);

                    BossModeMonsterCreate();
                    DM.CoinAllDelete();
                    DM.ItemAllDelete();


                    for (int i = 0; i < NormalUIParent.Length; i++)
                    {
                        NormalUIParent[i].gameObject.SetActive(false);
                    }

                    StopCoroutine("TitlePlay");
                    m_WaveTitle.gameObject.SetActive(false);

                    DM.BossClearFlag = false;
                    DM.m_eGameState = DefineEnum.GameState.LoadingFadeOut;
                    loadingTime = Time.realtimeSinceStartup;

                    BossScore = 0;
                    BossBottomUIScoreLabel.text = "0";

                    bossStagePlayTime = 0;
                    DM.BossStageStep = 0;
                    bossPlayBackupTime = 0;

                    BossBottomUITitleLabel.text = "Boss Lv." + (DM.BossStageStep + 1);
                    bossStageUpStepLimitTime = DM.GetBossStageUpStepTime();

                    BossBottomUIBoxLabel.text = "+1";

                    if (TreasureBackupObject != null)
                    {
                        Destroy(TreasureBackupObject);
                    }
                }
                break;
            case DefineEnum.GameState.PLAY:
                if(BossScore != DM.BossStageScore)
                {
                    BossScore = DM.BossStageScore;
                    BossBottomUIScoreLabel.text = string.Format(GoldFormat, BossScore);
                }

                if (DM.HeroManager[0].Stat.HP > 0)
                {
                    BossBottomUIPercentLabel.text = string.Format("{0:#,##0.00}%", ((bossStagePlayTime - bossPlayBackupTime) / (bossStageUpStepLimitTime - bossPlayBackupTime) * 100));
                    BossBottomUIPercentSprite.gameObject.transform.localScale = new Vector3((bossStagePlayTime - bossPlayBackupTime) / (bossStageUpStepLimitTime - bossPlayBackupTime), 1f, 1f);
                }

                if (DM.HeroManager[0].Stat.HP > 0 && bossStagePlayTime >= bossStageUpStepLimitTime)
                {
                    DM.BossStageStep++;
                    BossBottomUIBoxLabel.text = "+" + (DM.BossStageStep + 1);

                    bossPlayBackupTime = bossStagePlayTime;
                    if (DM.BossStageStep >= CommonHeader.BossClearWave)
                    {
                        DataManager.instance.MonsterManager[0].Stat.CharacterState = DefineEnum.CharacterState.DYING;
                        DM.m_eGameState = DefineEnum.GameState.WINCEREMONY;
                        return;
                    }

                    bossStageUpStepLimitTime = DM.GetBossStageUpStepTime();
                    BossBottomUITitleLabel.text = "Boss Lv." + (DM.BossStageStep + 1);
                    HDPopup.PopupManager.instance.CreateBossToast("[i]Boss Level Up!![-]", "[i]보상 증가![-]");
                    if (BossMonsterObject != null)
                    {
                        BossMonsterObject.Stat.Att += (long)(BossMonsterObject.Stat.Att * DM.GetBossStageUpStepAttack());
                    }
                }
                if (DM.m_eGameTouchType == DefineEnum.GameTouchType.Push)
                {
                    switch (DM.m_eGameTouchState)
                    {
                        case DefineEnum.GameTouchState.Heal:
                            HealTouchProcess();
                            break;
                        case DefineEnum.GameTouchState.Attack:
                            AttackTouchProcess();
                            break;
                        default:
                            break;
                    }
                }
                break;
            case DefineEnum.GameState.END:
                DM.m_eGameState = DefineEnum.GameState.PLAY;
                break;
            case DefineEnum.GameState.WINCEREMONY:
                DM.m_eGameState = DefineEnum.GameState.WINCEREMONING;
                DM.BossClearFlag = true;
                StartCoroutine(WaveClearAnimationPlay());
                break;
            case DefineEnum.GameState.LOSECEREMONY:
                DM.m_eGameState = DefineEnum.GameState.Result;
                break;
            case DefineEnum.GameState.Result:
                DM.m_eGameState = DefineEnum.GameState.NONE;
                if(!HDPopup.PopupManager.instance.IsActivePopup(DefineEnum.PopupType.BossResultPopup))
                {
                    HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.BossResultPopup, DefineEnum.PopupAddType.Overlap);
                }
                break;
        }

    }
    void Update() {

        switch (DataManager.instance.eGameMode)
        {
            case DefineEnum.GameMode.Single:
                SingleUpdate();
                break;
            case DefineEnum.GameMode.Boss:
                BossUpdate();
                break;
            default:
                break;
        }

        if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
        {
            if (Indicator.instance.m_bIndicatorFlag || DataManager.instance.GoldBuyCompleteFlag || DataManager.instance.m_bPlayRewardWaitingFlag)
            {
                return;
            }
            else if(ContinueButton.activeSelf)
            {
                ContinueButton.SetActive(false);

                DataManager.instance.GamePause(false);
                return;
            }
            else
            {
                bool bCheck = HDPopup.PopupManager.instance.AndroidBackKeyPopupCheck();
                if (!bCheck)
                {
                    DataManager.instance.GamePause(true);
                    HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.ExitPopup, DefineEnum.PopupAddType.Overlap);
                }
                else
                {
                    DataManager.instance.GamePause(false);
                }
            }
        }
        if (DM.AutoSkillCheckFlag && DM.m_eGameState == DefineEnum.GameState.PLAY)
        {
            for (int i = SkillButtonObject.Length - 1; i >= 0; i--)
            {
                if (SkillButtonObject[i].isComplete())
                {
                    SkillButtonObject[i].UseSkill();
                }
            }
        }
        if (Time.realtimeSinceStartup - m_fDataSaveTime > 10f)
        {
            DM.SaveDataFile();
            m_fDataSaveTime = Time.realtimeSinceStartup;
        }
        
    }

    public void HealTouchProcess()
    {
        if (DM.m_eGameState == DefineEnum.GameState.PLAY
            && DM.HeroManager[0].Stat.HP < DM.HeroManager[0].Stat.HPMax
            && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING
            && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE
            && TouchHealTime >= CommonHeader.GetInstance().TouchHealPossibleTickTime)
        {
            DM.AddSpecialMissionValue(DefineEnum.SpecialMissionType.TouchHeal, 1);

            float fValue = DM.GetHeroStatToLevel(DefineEnum.HeroStatType.Heal);
            fValue += Mathf.Round(fValue * DM.GetFairyAbility(DefineEnum.FairyType.Healer, DefineEnum.FairyAbilityType.AddHeal10Percent));
            fValue += fValue * DM.GetRuneAbillityValue(DefineEnum.RuneType.Heal, 0) * 0.01f;

            if (TouchHealTime - CommonHeader.GetInstance().TouchHealPossibleTickTime > 0.1f)
            {
                TouchHealTime = 0;
            }
            else
            {
                TouchHealTime = TouchHealTime - CommonHeader.GetInstance().TouchHealPossibleTickTime;
            }

            DM.HeroManager[0].Stat.HP += (long)fValue;
            if (DM.HeroManager[0].Stat.HP > DM.HeroManager[0].Stat.HPMax)
            {
                DM.HeroManager[0].Stat.HP = DM.HeroManager[0].Stat.HPMax;
            }
            else
            {
                DM.UpAddAchievementCount(DefineEnum.AchievementConditionType.TouchHeal);
            }

            EffectManager.instance.PlayEffect(DefineEnum.EffectType.HealEffect, DM.HeroManager[0].transform.localPosition);
            HealerFairyAnimation.AnimationName = "attack";


        }
        else
        {
            if (DM.m_eGameState != DefineEnum.GameState.PLAY)
            {
                HealerFairyAnimation.AnimationName = "running";
            }
            else if (DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.DYING 
                || DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.DIE)
            {
                HealerFairyAnimation.AnimationName = "dead";
            }

        }
    }

    IEnumerator Heal()
    {
        float TotalTime = 0f;
        float HealTime = 0f;


        while (TotalTime <= 1f)
        {
            if (HealTime > 0.1f)
            {
                HealTime = 0f;
                if (DM.m_eGameState == DefineEnum.GameState.PLAY && DM.HeroManager[0].Stat.HP < DM.HeroManager[0].Stat.HPMax 
                    && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING 
                    && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE)
                {
                    int Heal = (int)DM.GetHeroStatToLevel(DefineEnum.HeroStatType.Heal);
                    DM.HeroManager[0].Stat.HP += Heal;

                    if (DM.HeroManager[0].Stat.HP > DM.HeroManager[0].Stat.HPMax)
                    {
                        DM.HeroManager[0].Stat.HP = DM.HeroManager[0].Stat.HPMax;
                    } else
                    {
                        DM.UpAddAchievementCount(DefineEnum.AchievementConditionType.TouchHeal);
                    }
                }
            }

            TotalTime += Time.deltaTime;
            HealTime += Time.deltaTime;
            yield return null;
        }

    }




    public void AttackTouchProcess()
    {
        if (SwordNoToMonsterFlag)
        {
            return;
        }

        if (DM.mFairySuperAttack >= CommonHeader.FairySuperAttackMaxCount && DM.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.DogKnight])
        {
            DM.mFairySuperAttack = 0;
            StartCoroutine(FairySuperAttackAnimation());
        }


        if (DM.m_eGameState == DefineEnum.GameState.PLAY && DM.HeroManager[0].Stat.HP > 0 
            && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING 
            && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE
            && TouchAttackTime >= CommonHeader.GetInstance().TouchAttackPossibleTickTime)
        {
            SwordEnegy SwordEnergy = DM.GetNowSwordMissile();
            DM.AddSpecialMissionValue(DefineEnum.SpecialMissionType.TouchAttack, 1);
            SwordEnergy.transform.parent = CharacterParent.transform;
            SwordEnergy.transform.localPosition = new Vector3(DM.HeroManager[0].transform.localPosition.x, DM.HeroManager[0].transform.localPosition.y + 0.02f, -50);
            Util.instance.setScale(SwordEnergy.gameObject, new Vector3(0.2f, 0.2f, 1.0f));

            SwordEnergy.gameObject.SetActive(true);

            if(WorldNumber <= 3)
            {
                SwordEnergy.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.4f);
            }
            else
            {
                SwordEnergy.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.2f);
            }
            
            if (TouchAttackTime - CommonHeader.GetInstance().TouchAttackPossibleTickTime > 0.1f)
            {
                TouchAttackTime = 0;

            }
            else
            {
                TouchAttackTime = TouchAttackTime - CommonHeader.GetInstance().TouchAttackPossibleTickTime;
            }

            if (DM.HeroManager[0].isMoving() || DM.HeroManager[0].OnePunchRunningFlag())
            {
                AttackerFairyAnimation.AnimationName = "attack2";
            }
            else
            {
                AttackerFairyAnimation.AnimationName = "attack";
            }

            for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
            {
                SpecialFairySAs[i].AnimationName = "attack";
            }
        }
        else
        {
            if (DM.m_eGameState != DefineEnum.GameState.PLAY)
            {
                AttackerFairyAnimation.AnimationName = "running";

                for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
                {
                    SpecialFairySAs[i].AnimationName = "running";
                }
            }
            else if (DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.DYING 
                || DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.DIE)
            {
                AttackerFairyAnimation.AnimationName = "dead";

                for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
                {
                    SpecialFairySAs[i].AnimationName = "dead";
                }
            }
        }
    }

    IEnumerator GameReset(bool First=false)
    {
        if (!First)
        {
            yield return new WaitForSeconds(0.5f);
        }
        StopCoroutine("TitlePlay");
        m_WaveTitle.gameObject.SetActive(false);

        float fadeTime;
        float percent;

        int StoryPlay = -1;
        bool StageUpFlag = false;
        bool Hudleflag = false;
        bool PackagePopupFlag = false;
        bool LoseTimeEnd = false;

        int WaitTimeBackup = 0;

        LoadingFinishFlag = false;

        DM.MonsterAllStop();

        HDSocial.SocialManager.instance.SetLeaderBoardScore("YOUR_LEADERBOARD_ID_MONSTER_KILL", DM.m_nMonsterKillScore);
        GameWaitTime = Time.realtimeSinceStartup;
        LoseBackUpNowStage = DM.m_nNowWave;
        int MoveWave = 0;
        if((DM.m_nNowWave % 10) == 1)
        {
            MoveWave = DM.m_nNowWave;
        }
        else
        {
            MoveWave = DM.m_nNowWave - 1;
        }
        
        int WaveMissionPercent = DM.GetStoryMissionPercent(Mathf.CeilToInt(DM.m_nNowWave / 10f) - 1);

        GC.Collect();

        LeftTouchObject[0].SetActive(false);
        LeftTouchObject[1].SetActive(false);
        RightTouchObject[0].SetActive(false);
        RightTouchObject[1].SetActive(false);
        while (DM.m_eGameState == DefineEnum.GameState.WAIT)
        {
            if (DM.eGameMode == DefineEnum.GameMode.Boss)
            {
                yield break;
            }

            if (DM.m_eGameResultType == DefineEnum.GameResultType.WIN)
            {
                if (!DM.bReviewPopupCompleteFlag && !ReviewPopupFlag && !StageUpFlag
                    && DataManager.instance.m_nLastPlayWave > 19)
                {
                    if (DataManager.instance.m_eCountryCode != DefineEnum.HDCountryCode.CN)
                    {
                        HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.ReviewPopup, DefineEnum.PopupAddType.Overlap);
                        ReviewPopupFlag = true;
                        DM.bReviewPopupCompleteFlag = true;
                    }
                }

                while (HDPopup.PopupManager.instance.PopupOpenCount() != 0)
                {
                    yield return null;
                }

                AutoButton.SetActive(true);
                if (DataManager.instance.m_nLastPlayWave > 20)
                {
                    NextWaveButton.SetActive(true);
                    AutoButton2.SetActive(false);
                }
                else
                {
                    AutoButton.SetActive(false);
                    AutoButton2.SetActive(true);
                }
                BossStageButtonObject.SetActive(true);
                CheckSpecialSkillItemUI();
                AutoNextWave.SetActive(true);

                if (DataManager.instance.m_nLastPlayWave > 20)
                {
                    if (PackageBuyPossible())
                    {
                        PackageBuyButtonObject.SetActive(true);
                    }
                    else
                    {
                        PackageBuyButtonObject.SetActive(false);
                    }
                }

                if (AutoNextFlag)
                {
                    int times = 3 - (int)(Time.realtimeSinceStartup - GameWaitTime);
                    if (WaitTimeBackup != times)
                    {
                        WaitTimeBackup = times;
                        NextWaveTimeLabel.text = times.ToString();
                        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.Count, false, 0.6f, 1);
                    }
                    if (Time.realtimeSinceStartup - GameWaitTime > 3f)
                    {
                        TutorialManager.instance.TutorialEnd(DefineEnum.TutorialType.Part1, false);
                        if (DataManager.instance.m_bTutorialProgress[(int)DefineEnum.TutorialType.Part2_2] == false 
                            && DataManager.instance.m_nLastPlayWave >= 5)
                        {
                            TutorialManager.instance.TutorialStart(DefineEnum.TutorialType.Part2_2);
                        }
                        if (DM.eGameMode == DefineEnum.GameMode.Single)
                        {
                            
                            DM.m_eGameState = DefineEnum.GameState.RESTART;
                        }
                        
                    }
                    NextButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);
                    AutoButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);

                    NextWaveButtonSprite.spriteName = "ui_hud_3";
                    NextWaveButtonSprite.GetComponent<UIButton>().normalSprite = "ui_hud_3";
                    AutoCheckSprite.SetActive(true);
                    AutoNextWaveSprite.SetActive(true);
                    AutoNextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("AutoNextWaveLabel");
                    NextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("NextWaveLabel");
                }
                else
                {
                    NextButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);
                    AutoButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);

                    NextWaveButtonSprite.spriteName = "ui_hud_2";
                    NextWaveButtonSprite.GetComponent<UIButton>().normalSprite = "ui_hud_2";
                    AutoCheckSprite.SetActive(false);
                    AutoNextWaveSprite.SetActive(false);
                    AutoNextWaveLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("AutoNextWave"), DM.m_nNowWave);
                    NextWaveTimeLabel.text = string.Empty;
                    NextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("NextWaveLabel");
                }
                if (!StageUpFlag && FirstPlayFlag)
                {
                    DM.HudleReward();
                    if (DataManager.instance.m_nLastPlayWave > 20)
                    {

                        if ((DM.m_nNowWave % 10)!= 9 && DM.PerfectClearFlag)
                        {
                            DM.m_nNowWave += 2;
                        }
                        else
                        {
                            DM.m_nNowWave += 1;
                        }
                    }
                    else
                    {
                        DM.m_nNowWave += 1;
                    }
                    
                    if (DM.m_nLastPlayWave < DM.m_nNowWave)
                    {
                        DM.m_nLastPlayWave = DM.m_nNowWave;
                        HDSocial.SocialManager.instance.SetLeaderBoardScore("YOUR_LEADERBOARD_ID_MAX_WAVE", DM.m_nLastPlayWave);
                        HDLogger.Instance.Value(LogValues.MAX_WAVE, DM.m_nLastPlayWave);

                        //특수 미션 마다 카운트 늘릴수 있도록
                        if (DataManager.instance.m_nLastPlayWave > 20 && (DM.m_nNowWave % 10) != 9 && DM.PerfectClearFlag)
                        {
                            DM.AddSpecialMissionValue(DefineEnum.SpecialMissionType.WaveClear, 2);
                        }
                        else
                        {
                            DM.AddSpecialMissionValue(DefineEnum.SpecialMissionType.WaveClear, 1);
                        }
                    }
                    
                    if (!DM.GetAchievementCompleteFlag(DefineEnum.AchievementConditionType.WaveClear))
                    {
                        DM.UpAddAchievementCount(DefineEnum.AchievementConditionType.WaveClear);
                    }
                    WaveLimitProcess();

                    GameClearAfterTutorial();

                    StageUpFlag = true;
                }
            }
            else if (DM.m_eGameResultType == DefineEnum.GameResultType.LOSE)
            {
                if (!Hudleflag)
                {
                    Hudleflag = DM.HudleReward();
                }
                
                if (!Hudleflag && !PackagePopupFlag 
                    && DM.GetPackagePopupActivePossible() 
                    && Purchaser.Instance.IsInitialized())
                {
                    DM.PackagePopupActiveTimeCycle = DM.TotalPlayTime;
                    int level = DM.GetHighEquipmentLevel();
                    int ProductIndex = DM.GetPackageProduct(level);

                    if (ProductIndex != -1)
                    {
                        int randseed = UnityEngine.Random.Range(0, 5);
                        if (randseed == 0 && !DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage3].bPackageBuyFlag
                            && DM.GetFairyPackage2BuyPossible())
                        {
                            GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                            DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage3]);
                        }
                        else if (randseed == 1 && !DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage].bPackageBuyFlag
                            && DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.RichCat))
                        {
                            GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                            DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage]);
                        }
                        else if (randseed == 2 && !DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage2].bPackageBuyFlag
                            && DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.DogKnight))
                        {
                            GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                            DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.SpecialFairyPackage2]);
                        }
                        else if (randseed == 3 && !DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage2].bPackageBuyFlag
                            && DM.GetFairyPackage2BuyPossible())
                        {
                            GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                            DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[(int)DefineEnum.PackageProductType.FairyPackage2]);
                        }
                        else if (DM.m_nLastPlayWave > 15)
                        {
                            int randseeds = UnityEngine.Random.Range(0, (int)DefineEnum.PackageProductType.FairyPackage);
                            GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
                            DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[randseeds]);
                        }
                        PackagePopupFlag = true;
                    }
                }

                if (DataManager.instance.m_nLastPlayWave > 20)
                {
                    if (PackageBuyPossible())
                    {
                        PackageBuyButtonObject.SetActive(true);
                    }
                    else
                    {
                        PackageBuyButtonObject.SetActive(false);
                    }
                }



                DM.m_nNowWave = MoveWave;
                if (!RevivalButtonClickFlag)
                {
                    if (!LoseTimeEnd)
                    {
                        if (Time.realtimeSinceStartup - GameWaitTime > 9f)
                        {
                            RevivalToAdButton.SetActive(false);
                            RevivalToMagicStoneButton.SetActive(false);
                            PrevWaveButton.SetActive(false);
                            FreeRevivalButton.SetActive(false);
                            AutoButton.SetActive(true);
                            if (DataManager.instance.m_nLastPlayWave > 20)
                            {
                                NextWaveButton.SetActive(true);
                                AutoButton2.SetActive(false);
                            }
                            else
                            {
                                AutoButton.SetActive(false);
                                AutoButton2.SetActive(true);
                            }
                            BossStageButtonObject.SetActive(true);
                            BossStageButtonObject.SetActive(true);
                            AutoNextWave.SetActive(true);
                            LoseTimeEnd = true;

                            GameWaitTime = Time.realtimeSinceStartup;

                        }
                        else
                        {
                            if (DM.m_nFreeRevivalCount == 0)
                            {
                                RevivalToAdButton.SetActive(true);
                                RevivalToMagicStoneButton.SetActive(false);
                                PrevWaveButton.SetActive(true);
                                FreeRevivalButton.SetActive(true);
                            }
                            else
                            {
                                RevivalToAdButton.SetActive(true);
                                RevivalToMagicStoneButton.SetActive(true);
                                PrevWaveButton.SetActive(true);
                                FreeRevivalButton.SetActive(false);
                            }
                            int times = 9 - (int)(Time.realtimeSinceStartup - GameWaitTime);
                            if (WaitTimeBackup != times)
                            {
                                WaitTimeBackup = times;
                                PreWaveTimeLabel.text = times.ToString();
                                HDSound.SoundManager.instance.PlaySound(HDSound.eSound.Count, false, 0.6f, 1);
                            }
                            PreWaveTimeLabel.text = times.ToString();
                        }
                    }
                    else if (AutoNextFlag)
                    {
                        int times = 3 - (int)(Time.realtimeSinceStartup - GameWaitTime);
                        if (WaitTimeBackup != times)
                        {
                            WaitTimeBackup = times;
                            NextWaveTimeLabel.text = times.ToString();
                            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.Count, false, 0.6f, 1);
                        }
                        if (Time.realtimeSinceStartup - GameWaitTime > 3f)
                        {
                            TutorialManager.instance.TutorialEnd(DefineEnum.TutorialType.Part1, false);
                            if (DataManager.instance.m_bTutorialProgress[(int)DefineEnum.TutorialType.Part2_2] == false 
                                && DataManager.instance.m_nLastPlayWave >= 5)
                            {
                                TutorialManager.instance.TutorialStart(DefineEnum.TutorialType.Part2_2);
                            }
                            if (DM.eGameMode == DefineEnum.GameMode.Single)
                            {
                                DM.m_eGameState = DefineEnum.GameState.RESTART;
                            }
                        }

                        NextButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);
                        AutoButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);

                        NextWaveButtonSprite.spriteName = "ui_hud_3";
                        NextWaveButtonSprite.GetComponent<UIButton>().normalSprite = "ui_hud_3";
                        AutoCheckSprite.SetActive(true);
                        AutoNextWaveSprite.SetActive(true);
                        AutoNextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("AutoNextWaveLabel");
                        NextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("NextWaveLabel");
                    }
                    else
                    {
                        NextButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);
                        AutoButtonLabel2.text = string.Format(HDTextLanguage.TextManager.instance.GetText("NextButtonLabel2"), WaveMissionPercent);

                        NextWaveButtonSprite.spriteName = "ui_hud_3";
                        NextWaveButtonSprite.GetComponent<UIButton>().normalSprite = "ui_hud_3";
                        AutoCheckSprite.SetActive(false);
                        AutoNextWaveSprite.SetActive(false);
                        AutoNextWaveLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("AutoNextWave"), DM.m_nNowWave);
                        NextWaveTimeLabel.text = string.Empty;
                        NextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("NextWaveLabel");
                    }

                    PreWaveButtonLebel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("PrevWaveMove"), MoveWave);
                }
                else
                {
                    PreWaveTimeLabel.text = string.Empty;
                    PreWaveButtonLebel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("PrevWaveMove"), MoveWave);
                }
                DM.GameLoseTreasureBoxFlag = true;
            } else {
                break;
            }
            yield return null;
        }

        RevivalToAdButton.SetActive(false);
        RevivalToMagicStoneButton.SetActive(false);
        FreeRevivalButton.SetActive(false);
        PrevWaveButton.SetActive(false);
        AutoButton.SetActive(false);
        AutoButton2.SetActive(false);
        NextWaveButton.SetActive(false);
        AutoNextWave.SetActive(false);
        PackageBuyButtonObject.SetActive(false);
        SpecialBuffParent.SetActive(false);

        BossStageButtonObject.SetActive(false);

        if (DM.m_eGameState == DefineEnum.GameState.PLAY)
        {
            DM.m_eGameResultType = DefineEnum.GameResultType.NONE;
            yield break;
        }

        fadeTime = Time.realtimeSinceStartup;
        percent = 0;

        if (DM.m_eGameResultType == DefineEnum.GameResultType.WIN)
        {
            DM.Storyinitialize();
            StoryTabObject.AddList();
            StoryPlay = DM.GetShowStoryFlag();
            if (!DM.m_bStoryShowFlag && StoryPlay != -1)
            {
                while (!DM.AllCoinGotFlag())
                {
                    yield return null;
                }

                DM.m_bStoryShowFlag = true;
                GameObject StoryPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.StoryPopup, DefineEnum.PopupAddType.Overlap);
                StoryPopup.GetComponent<StoryPopup>().StorySetting(StoryPlay);
                DM.GamePause(true);
            }
            if((DM.m_nNowWave % 10) == 1 && FirstPlayFlag)
            {
                DM.ItemFastGetAll(0f);
                DM.CoinFastGetAll(0f);
                while (!DM.AllCoinGotFlag())
                {
                    yield return null;
                }
                fadeTime = Time.realtimeSinceStartup;
                while(percent < 0.5f)
                {
                    percent = Util.instance.GetTimePercent(fadeTime, 0.5f);
                    m_BlackOut.alpha = 1.0f * percent;

                    yield return null;
                }
                m_BlackOut.alpha = 1.0f;
            }
        }
        else
        {
            DM.CoinAllDelete();
            DM.ItemAllDelete();

            if (DM.m_eGameResultType == DefineEnum.GameResultType.LOSE)
            {
                DM.UpAddAchievementCount(DefineEnum.AchievementConditionType.Death);
            }
            
            while (percent < 0.5f)
            {
                percent = Util.instance.GetTimePercent(fadeTime, 0.5f);
                m_BlackOut.alpha = 1.0f * percent;
                yield return null;
            }
            m_BlackOut.alpha = 1.0f;
        }

        WaveInit();

        if (DM.eGameMode == DefineEnum.GameMode.Single)
        {
            DM.m_eGameState = DefineEnum.GameState.NONE;
        }
        if (DM.m_eGameResultType == DefineEnum.GameResultType.LOSE 
            || DM.m_eGameResultType == DefineEnum.GameResultType.TELEPORT 
            || ((DM.m_nNowWave % 10) == 1 && FirstPlayFlag))
        {
            percent = 0;
            fadeTime = Time.realtimeSinceStartup;
            while (percent < 0.5f)
            {
                percent = Util.instance.GetTimePercent(fadeTime, 0.5f);
                m_BlackOut.alpha = 1 - (1.0f * percent);
                yield return null;
            }
            m_BlackOut.alpha = 0;
        }
        if (m_BlackOut.alpha != 0)
            m_BlackOut.alpha = 0;
        
        DM.m_fWaveStartTime = 0;

        if (DM.eGameMode == DefineEnum.GameMode.Single)
        {
            DM.m_eGameState = DefineEnum.GameState.PLAY;
        }
        DM.AttackHealActiveSetting();
        DM.m_eGameResultType = DefineEnum.GameResultType.NONE;

        FirstPlayFlag = true;


        if (FirstPlayFlag)
        {
            StartCoroutine("TitlePlay");
        }
        DM.PerfectClearFlag = true;
        LoadingFinishFlag = true;
        DM.SaveDataFile();

    }

    public void NextWaveButtonProcess()
    {
        GameWaitTime = Time.realtimeSinceStartup;
        AutoNextFlag = AutoNextFlag == true ? false : true;
        if (AutoNextFlag)
        {
            NextWaveButtonSprite.spriteName = "ui_hud_3";
            NextWaveButtonSprite.GetComponent<UIButton>().normalSprite = "ui_hud_3";
            AutoCheckSprite.SetActive(true);
            AutoNextWaveSprite.SetActive(true);
            AutoNextWaveLabel.text = HDTextLanguage.TextManager.instance.GetText("AutoNextWaveLabel");
        }
        else
        {
            NextWaveButtonSprite.spriteName = "ui_hud_2";
            NextWaveButtonSprite.GetComponent<UIButton>().normalSprite = "ui_hud_2";
            AutoCheckSprite.SetActive(false);
            AutoNextWaveSprite.SetActive(false);
            AutoNextWaveLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("AutoNextWave"), DM.m_nNowWave);
            NextWaveTimeLabel.text = string.Empty;
        }
    }

    public void ReTryButtonProcess()
    {
        TutorialManager.instance.TutorialEnd(DefineEnum.TutorialType.Part1, false);

        if (DataManager.instance.m_bTutorialProgress[(int)DefineEnum.TutorialType.Part2_2] == false 
            && DataManager.instance.m_nLastPlayWave >= 5)
        {
            TutorialManager.instance.TutorialStart(DefineEnum.TutorialType.Part2_2);
        }

        if(DM.m_nLastPlayWave < 6)
        {
            if(DataManager.instance.m_bHideFlag == false)
            {
                DataManager.instance.GM.ClickHideTab();
            }
            TutorialManager.instance.TutorialEnd(DefineEnum.TutorialType.NextStage, false);
        }

        NextWaveButton.SetActive(false);
        if (DM.m_eGameState == DefineEnum.GameState.NONE)
        {
            DM.m_eGameState = DefineEnum.GameState.RESTART;
            StartCoroutine(GameReset(true));
        }
        else
        {
            DM.m_eGameState = DefineEnum.GameState.RESTART;
        }
    }

    public void PrevButtonProcess()
    {
        NextWaveButton.SetActive(false);
        DM.m_eGameState = DefineEnum.GameState.RESTART;
        RevivalToAdButton.SetActive(false);
        RevivalToMagicStoneButton.SetActive(false);
        PrevWaveButton.SetActive(false);
        FreeRevivalButton.SetActive(false);
    }

    public void WaveButton()
    {
        NextWaveButton.SetActive(false);
    }

    void BossModeMonsterCreate()
    {
        if (DM.m_fWaveStartTime > 2f)
        {
            DefineStruct.MonsterStat mStatData = DM.GetBossMonsterBasicStat();
            DefineStruct.WorldBossMonsterInfo mBossData = DM.GetBossMonsterStat();
            mStatData.strPrefabName = mBossData.strPrefabName;
            mStatData.strPrefabSkinName = mBossData.strPrefabSkinName;
            mStatData.nHp = 5000000;
            mStatData.nAtt += (long)(mStatData.nAtt * (mBossData.nAtt * 0.01f));
            mStatData.fAttSpeed = mBossData.fAttSpeed;
            mStatData.fCoolTime = mBossData.fCoolTime;
            mStatData.nCtp = mBossData.nCtp;
            mStatData.nCt = mBossData.nCt;
            mStatData.nDex = mBossData.nDex;
            mStatData.nMove = mBossData.nMove;
            mStatData.nMoveAniSpeed = mBossData.nMoveAniSpeed;
            mStatData.fMonsterScale = mBossData.fMonsterScale;
            mStatData.strMissilePrefabName = mBossData.strMissilePrefabName;

            ResourceManager.GetInstance().BossGameStartLoadMonsterObject(mStatData.nIndex, mStatData.strPrefabName);
            GameObject Monster = (GameObject)Instantiate(ResourceManager.GetInstance().GetMonsterObject(mStatData.nIndex), new Vector3(0, 0, 5.0f), transform.rotation);
            MonsterObject MonsterObject = Monster.GetComponent<MonsterObject>();
            BossMonsterObject = MonsterObject;
            Monster.transform.parent = CharacterParent.transform;
            MonsterObject.UnitCreateNumber = DM.m_nMonsterCreatedIndex;
            Util.instance.setPosition(Monster, new Vector3(800, 700, Monster.transform.localPosition.z));
            MonsterObject.bBossMonsterFlag = true;

            StartCoroutine(BossSpriteReset());
            MonsterObject.BossSpriteOn();

            Util.instance.setScale(Monster, new Vector3(1.0f * mStatData.fMonsterScale, 1.0f * mStatData.fMonsterScale, 1.0f));
            
            MonsterObject.SetUpStat(mStatData);

            DM.MonsterManager.Add(MonsterObject);
            DM.m_nMonsterCreatedIndex++;
            DM.m_nWaveInMaxMonsterCount++;
        }
    }

    void MonsterCreateProcess()
    {
        for (int i = DM.m_nMonsterCreatedIndex; i < DM.vGameWaveData.Count; i++)
        {
            if (DM.m_fWaveStartTime > DM.vGameWaveData[i].fCreateTime)
            {
                if (DM.m_nMonsterCreatedIndex == CommonHeader.GetInstance().TreasureActiveMonsterNumber)
                {
                    if (DM.HeroManager[0].Stat.HP > 0
                        && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE
                        && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING 
                        && DM.m_nLastPlayWave > 2)
                    {
                        TreasureBackupObject = null;
                        if (DM.GameLoseTreasureBoxFlag)
                        {
                            CreateTreasureBox();
                            DM.FairyTipTimeReset(DefineEnum.FairyTipType.TreasureOpen);
                        }
                        else
                        {
                            if (UnityEngine.Random.Range(0, 100) < CommonHeader.GetInstance().TreasureMakePercent)
                            {
                                CreateTreasureBox();
                                DM.FairyTipTimeReset(DefineEnum.FairyTipType.TreasureOpen);
                            }
                        }
                    }
                }


                DefineStruct.MonsterStat mStatData = DM.vMonsterStat[((DM.m_nTotalLevel - 1) * 170) + DM.vGameWaveData[i].nMonsterIndex];
                GameObject Monster = (GameObject)Instantiate(ResourceManager.GetInstance().GetMonsterObject(DM.vGameWaveData[i].nMonsterIndex), new Vector3(0, 0, 5.0f + (i * 0.01f)), transform.rotation);
                MonsterObject MonsterObject = Monster.GetComponent<MonsterObject>();
                Monster.transform.parent = CharacterParent.transform;
                MonsterObject.UnitCreateNumber = DM.m_nMonsterCreatedIndex;

                GameObject MonsterHpBar = (GameObject)Instantiate(HpBar, new Vector3(0, 0, 10), Quaternion.identity);
                MonsterHpBar.transform.parent = GaugePanel.transform;
                Util.instance.setPosition(Monster, new Vector3(800, 700, Monster.transform.localPosition.z));

                if (DM.vGameWaveData[i].eStrongType != DefineEnum.MonsterStrongType.Normal)
                {
                    MonsterObject.bBossMonsterFlag = true;
                    StartCoroutine(BossSpriteReset());
                    Util.instance.setScale(MonsterHpBar, new Vector3(0.7f * mStatData.fMonsterScale, 0.7f * mStatData.fMonsterScale, 1.0f));
                }
                else
                {
                    Util.instance.setScale(MonsterHpBar, new Vector3(0.55f * mStatData.fMonsterScale, 0.55f * mStatData.fMonsterScale, 1.0f));
                }

                MonsterObject.CrazySetting();

                MonsterObject.SetGaugeBar(MonsterHpBar, DM.vGameWaveData.Count, i);

                switch (DM.vGameWaveData[i].eStrongType) {
                    case DefineEnum.MonsterStrongType.Normal:
                        Util.instance.setScale(Monster, new Vector3(1.0f * mStatData.fMonsterScale, 1.0f * mStatData.fMonsterScale, 1.0f));
                        break;
                    case DefineEnum.MonsterStrongType.Good:
                        mStatData.nAtt = (long)(mStatData.nAtt * CommonHeader.GetInstance().BossMonsterAttackAcc[0]);
                        mStatData.nHp = (long)(mStatData.nHp * CommonHeader.GetInstance().BossMonsterHpAcc[0]);
                        Util.instance.setScale(Monster, new Vector3(1.0f * mStatData.fMonsterScale * CommonHeader.GetInstance().BossMonstserScaleAcc[0], 1.0f * mStatData.fMonsterScale * CommonHeader.GetInstance().BossMonstserScaleAcc[0], 1.0f));
                        break;
                    case DefineEnum.MonsterStrongType.Better:
                        mStatData.nAtt = (long)(mStatData.nAtt * CommonHeader.GetInstance().BossMonsterAttackAcc[1]);
                        mStatData.nHp = (long)(mStatData.nHp * CommonHeader.GetInstance().BossMonsterHpAcc[1]);
                        Util.instance.setScale(Monster, new Vector3(1.0f * mStatData.fMonsterScale * CommonHeader.GetInstance().BossMonstserScaleAcc[1], 1.0f * mStatData.fMonsterScale * CommonHeader.GetInstance().BossMonstserScaleAcc[1], 1.0f));
                        break;
                    case DefineEnum.MonsterStrongType.Best:
                        mStatData.nAtt = (long)(mStatData.nAtt * CommonHeader.GetInstance().BossMonsterAttackAcc[2]);
                        mStatData.nHp = (long)(mStatData.nHp * CommonHeader.GetInstance().BossMonsterHpAcc[2]);
                        Util.instance.setScale(Monster, new Vector3(1.0f * mStatData.fMonsterScale * CommonHeader.GetInstance().BossMonstserScaleAcc[2], 1.0f * mStatData.fMonsterScale * CommonHeader.GetInstance().BossMonstserScaleAcc[2], 1.0f));
                        break;
                    default:
                        break;
                }
                MonsterObject.SetUpStat(mStatData);

                DM.MonsterManager.Add(MonsterObject);
                DM.m_nMonsterCreatedIndex++;
            }
        }
    }

    public void CompleteListener()
    {
        Util.instance.PlaySpineAnimation(DM.HeroManager[0].GetComponent<SkeletonAnimation>(), "attack1", false);
    }


    public void AttackerFairyAnimationCompleteListener(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        switch (state.ToString())
        {
            case "attack":
                if (DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.ATTACK || DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.ATTACKING)
                {
                    AttackerFairyAnimation.AnimationName = "waiting";

                    for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
                    {
                        SpecialFairySAs[i].AnimationName = "waiting";
                    }
                }
                break;
            case "attack2":
                if (DM.HeroManager[0].isMoving() || DM.HeroManager[0].OnePunchRunningFlag())
                {
                    if (!AutoAttackFlag && TouchAttackTime > CommonHeader.GetInstance().TouchAttackPossibleTickTime * 2)
                    {
                        AttackerFairyAnimation.AnimationName = "running";

                        for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
                        {
                            SpecialFairySAs[i].AnimationName = "running";
                        }
                    }
                    
                }
                break;
        }
    }

    public void HealerFairyAnimationCompleteListener(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        if (AutoHealFlag && DM.m_eGameState == DefineEnum.GameState.PLAY)
        {
            return;
        }

        switch (state.ToString())
        {
            case "attack":
                if (DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.ATTACK || DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.ATTACKING)
                {
                    HealerFairyAnimation.AnimationName = "waiting";
                }

                if (DM.HeroManager[0].isMoving() || DM.HeroManager[0].OnePunchRunningFlag())
                {
                    if(!AutoHealFlag && TouchHealTime > CommonHeader.GetInstance().TouchHealPossibleTickTime * 2)
                        HealerFairyAnimation.AnimationName = "running";
                }
                break;
        }
    }

    public void ClickStoryButton()
    {
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.ButtonClick, false, 0.6f, 1);
        if (DM.m_bHideFlag)
        {
			DM.m_bHideFlag = false;
            m_TabObject.PlayReverse();
            m_HideButtonTween.PlayReverse();
        }
		DM.m_eActiveTabType = DefineEnum.ActiveTabType.Story;
        HDLogger.Instance.Screen("Story");

        BannerProcess();
    }

    public void ClickCharacterStatButton()
    {
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.ButtonClick, false, 0.6f, 1);
        if (DM.m_bHideFlag)
        {
            DM.m_bHideFlag = false;
            m_TabObject.PlayReverse();
            m_HideButtonTween.PlayReverse();
        }
        else
        {
            if (DataManager.instance.m_bTutorialProgress[(int)DefineEnum.TutorialType.Part3] == false)
            {
                TutorialManager.instance.TutorialStart(DefineEnum.TutorialType.Part3);
            }
        }
        
        DM.m_eActiveTabType = DefineEnum.ActiveTabType.Character;
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
        HDLogger.Instance.Screen("Character");

        BannerProcess();
    }

    public void ClickSkillStatButton()
    {
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.ButtonClick, false, 0.6f, 1);
        if (DM.m_bHideFlag)
        {
            DM.m_bHideFlag = false;
            m_TabObject.PlayReverse();
            m_HideButtonTween.PlayReverse();
        }
        DM.m_eActiveTabType = DefineEnum.ActiveTabType.Skill;
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillGoldCheck);
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillUnlockCheck);
        HDLogger.Instance.Screen("Skill");

        BannerProcess();
    }

    public void ClickEquipmentButton()
    {
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.ButtonClick, false, 0.6f, 1);
        if (DM.m_bHideFlag)
        {
            DM.m_bHideFlag = false;
            m_TabObject.PlayReverse();
            m_HideButtonTween.PlayReverse();
        }
        else
        {
            if (DataManager.instance.m_bTutorialProgress[(int)DefineEnum.TutorialType.Part4] == false)
            {
                TutorialManager.instance.TutorialStart(DefineEnum.TutorialType.Part4);
            }
        }
        DM.m_eActiveTabType = DefineEnum.ActiveTabType.Equipment;
        ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.EquipmentAll);
        HDLogger.Instance.Screen("Equipment");

        BannerProcess();
    }

    public void ClickStoreButton()
    {
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.ButtonClick, false, 0.6f, 1);
        if (DM.m_bHideFlag)
        {
            DM.m_bHideFlag = false;
            m_TabObject.PlayReverse();
            m_HideButtonTween.PlayReverse();
        }
        StoreScrollView.ResetPosition();
        StoreScrollGrid.UpdateAllCellData();
        DM.FairyTipTimeReset(DefineEnum.FairyTipType.StoreVisit);
        
        DM.m_eActiveTabType = DefineEnum.ActiveTabType.Store;

        if (DM.GetPackagePopupActivePossible() && Purchaser.Instance.IsInitialized())
        {
            DM.PackagePopupActiveTimeCycle = DM.TotalPlayTime;

            int randPackageType = 0;
            bool packageSecltFlag = true;
            while (packageSecltFlag)
            {
                randPackageType = UnityEngine.Random.Range(0, (int)DefineEnum.PackageProductType.PackageProductTypeMax);

                switch ((DefineEnum.PackageProductType)randPackageType)
                {
                    case DefineEnum.PackageProductType.FairyPackage:
                        if (DM.GetFairyPackageBuyPossible())
                        {
                            packageSecltFlag = false;
                        }
                        break;
                    case DefineEnum.PackageProductType.FairyPackage2:
                    case DefineEnum.PackageProductType.FairyPackage3:
                        if (DM.GetFairyPackage2BuyPossible())
                        {
                            packageSecltFlag = false;
                        }
                        break;
                    case DefineEnum.PackageProductType.SpecialFairyPackage:
                        if (DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.RichCat))
                        {
                            packageSecltFlag = false;
                        }
                        break;
                    case DefineEnum.PackageProductType.SpecialFairyPackage2:
                        if (DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.DogKnight))
                        {
                            packageSecltFlag = false;
                        }
                        break;
                    default:
                        packageSecltFlag = false;
                        break;
                }
            }
            GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
            DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[randPackageType]);
        }

        HDLogger.Instance.Screen("Store");

        BannerProcess();
    }

    public void ClickAchievementButton()
    {
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.ButtonClick, false, 0.6f, 1);
        if (DM.m_bHideFlag)
        {
            DM.m_bHideFlag = false;
            m_TabObject.PlayReverse();
            m_HideButtonTween.PlayReverse();
        }
        DM.m_eActiveTabType = DefineEnum.ActiveTabType.Achievement;
        ListManager.GetInstance().UpgradeAllCellAchievement(DefineEnum.ListViewType.AchievementRefresh, DefineEnum.AchievementConditionType.WaveClear);
        HDLogger.Instance.Screen("Achievement");

        BannerProcess();
    }

    void HideAfterMethod()
    {
    }

    public void ClickHideTab()
    {
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.ButtonClick, false, 0.6f, 1);
        if (DM.m_bHideFlag)
        {
            Util.instance.WaitAfterCallback(0.4f, HideAfterMethod);
            DM.m_bHideFlag = false;
            m_TabObject.PlayReverse();
            m_HideButtonTween.PlayReverse();

            switch (DM.m_eActiveTabType)
            {
                case DefineEnum.ActiveTabType.Story:
                    HDLogger.Instance.Screen("Story");
                    break;
                case DefineEnum.ActiveTabType.Character:
                    HDLogger.Instance.Screen("Character");
                    break;
                case DefineEnum.ActiveTabType.Skill:
                    HDLogger.Instance.Screen("Skill");
                    break;
                case DefineEnum.ActiveTabType.Equipment:
                    HDLogger.Instance.Screen("Equipment");
                    break;
                case DefineEnum.ActiveTabType.Store:
                    HDLogger.Instance.Screen("Store");
                    break;
                case DefineEnum.ActiveTabType.Achievement:
                    HDLogger.Instance.Screen("Achievement");
                    break;
            }
        }
        else
        {
            DM.m_bHideFlag = true;
            m_TabObject.PlayForward();
            m_HideButtonTween.PlayForward();

            if (DataManager.instance.m_bTutorialProgress[(int)DefineEnum.TutorialType.Part2_2] == false
                && DataManager.instance.m_nLastPlayWave >= 5)
            {
                TutorialManager.instance.TutorialEnd(DefineEnum.TutorialType.Part2_2, false);
            }

            HDLogger.Instance.Screen("HideTrue");
        }

    }
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            DataManager.instance.GamePause(true);
            if (DM.ComebackRewardFlag == false && ComebackGoldButton.activeSelf == false)
            {
                DM.ServerRealTime = HDModel.NTPClient.CurrentTime();
            }
        }
        else
        {
#if UNITY_ANDROID
            ContinueButton.SetActive(true);
#endif

            if(HDStore.StoreManager.instance.m_bNowBuyFlag == true)
            {
                Indicator.instance.SetIndicator(false);
            }

            if ((HDModel.NTPClient.CurrentTime() - DataManager.instance.ServerRealTime).TotalSeconds > 60f)
            {
                ComebackGoldButton.SetActive(true);
            }
            else
            {
                DataManager.instance.ComebackRewardFlag = false;
            }

            if (DataManager.instance.m_bMarketGoFlag)
            {
                DataManager.instance.m_bMarketGoFlag = false;
                HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Review_q4"), DefineEnum.PopupAddType.Overlap);
            }
        }
    }
    void OnApplicationQuit()
    {
        DM.SaveDataFile();

    }
    public void GameMoneyResetButton()
    {
        DM.UseGold(DM.m_nGold);
    }
    public void GameMoney1000Button()
    {
        DM.AddGold(50000000);
    }
    public void GameSpeedResetButton()
    {
        DM.GameSpeed++;

        if (DM.GameSpeed > 10)
        {
            DM.GameSpeed = 1.2f;
        }

        GameSpeedLabel.text = "게임속도 " + DM.GameSpeed + "X";
    }

    public void AutoAttackButton() {

        if (!AutoAttackFlag)
        {
            AutoAttackFlag = true;
            AutoAttackTime = 1.0f;
        }
        else
        {
            AutoAttackTime -= 0.1f;
            if (AutoAttackTime <= 0)
            {
                AutoAttackFlag = false;
                AutoAttackTime = 0;
            }
        }
    }

    public void AutoAttackBuff(bool flag)
    {
        if (DM.GetFairyAbility(DefineEnum.FairyType.Attaker, DefineEnum.FairyAbilityType.AutoHeal) != 0)
        {
            AutoAttackFlag = true;
            AutoAttackTime = 0.01f;
        }
        else
        {
            if (!AutoAttackFlag && flag)
            {
                AutoAttackFlag = true;
                AutoAttackTime = 0.1f;
            } else if(!flag)
            {
                AutoAttackFlag = false;
                AutoAttackTime = 0;
                if(DM.HeroManager[0].isMoving())
                {
                    AttackerFairyAnimation.AnimationName = "running";

                    for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
                    {
                        SpecialFairySAs[i].AnimationName = "running";
                    }
                }
                else if (DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.DYING 
                    || DM.HeroManager[0].Stat.CharacterState == DefineEnum.CharacterState.DIE)
                {
                    for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
                    {
                        SpecialFairySAs[i].AnimationName = "dead";
                    }

                    AttackerFairyAnimation.AnimationName = "dead";
                }
                else
                {
                    AttackerFairyAnimation.AnimationName = "waiting";

                    for (int i = 0; i < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; i++)
                    {
                        SpecialFairySAs[i].AnimationName = "waiting";
                    }
                }
            }
        }
    }

    public void AutoHealBuff(bool flag)
    {
        if(DM.GetFairyAbility(DefineEnum.FairyType.Healer, DefineEnum.FairyAbilityType.AutoHeal) != 0)
        {
            AutoHealFlag = true;
            AutoHealTime = 0.1f;
        }
        else
        {
            if (!AutoHealFlag && flag)
            {
                AutoHealFlag = flag;
                AutoHealTime = 0.1f;
            }
            else if (!flag)
            {
                AutoHealFlag = flag;
                AutoHealTime = 0;
            }
        }
    }

    public void AccSpeedBuff(bool flag)
    {
        if (flag)
        {
            DM.GameSpeed = 2f;
            DM.GameSpeedBackup = 2f;
        }
        else
        {
            DM.GameSpeed = 1.2f;
            DM.GameSpeedBackup = 1.2f;
        }
    }

    public void AutoHealButton()
    {
        if (!AutoHealFlag)
        {
            AutoHealFlag = true;
            AutoHealTime = 1.0f;
        }
        else
        {
            AutoHealTime -= 0.1f;
            if (AutoHealTime <= 0)
            {
                AutoHealFlag = false;
                AutoHealTime = 0;
            }
        }
    }

    public void GameWaveResetButton()
    {
        DM.AddMagicStone(1000, true);
    }

    //스킬 버튼 활성화 체크
    public void SkillButtonInitialize()
    {
        for (int i = 0; i < SkillButtonObject.Length; i++)
        {
            if (DM.m_vHeroSkillData[i] != null)
            {
                SkillButtonObject[i].SkillNameLabel.text = HDTextLanguage.TextManager.instance.GetText(DM.vHeroSkillInfo[i].strSkillName);
                HDTextLanguage.TextManager.instance.SetFont(SkillButtonObject[i].SkillNameLabel);
                SkillButtonObject[i].m_nSkillIndex = i;
                SkillButtonObject[i].gameObject.SetActive(true);
                SkillButtonObject[i].SkillButtonLockCheck();
            }
        }
    }

    public void AutoSkillCheck()
    {
        if (DM.AutoSkillCheckFlag)
        {
            DM.AutoSkillCheckFlag = false;

            if(SkillButtonObject[1] != null && SkillButtonObject[1].gameObject.activeSelf)
            {
                SkillButtonObject[1].StopSkill();
            }

        }
        else
        {
            DM.AutoSkillCheckFlag = true;
        }
    }

    public void AutoAchievementCheck()
    {
        if (CommonHeader.GetInstance().AiSystemFlag)
        {
            CommonHeader.GetInstance().AiSystemFlag = false;
        }
        else
        {
            CommonHeader.GetInstance().AiSystemFlag = true;
        }
    }

    public void AutoStatUpgradeCheck()
    {
        if (DM.AutoCharacterStatUpgradeFlag)
        {
            DM.AutoCharacterStatUpgradeFlag = false;
        }
        else
        {
            DM.AutoCharacterStatUpgradeFlag = true;
        }
    }
    #region Hudle
    void MapInitialize()
    {

    }
    #endregion
    void CreateTreasureBox()
    {
        GameObject Treasure = (GameObject)Instantiate(Resources.Load("Prefab/Object/Treasure"), Vector3.zero, transform.rotation);
        Treasure.transform.parent = GameTouchParent.transform;
        Treasure.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        Treasure.GetComponent<UISprite>().depth = 11;
        TreasureBackupObject = Treasure;
    }

    public void CheetButtonClick()
    {
        HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.CheetPopup, DefineEnum.PopupAddType.Overlap);
    }

    public void PreferencesOpen()
    {
        HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PreferencesPopup2, DefineEnum.PopupAddType.Overlap);
    }


    public void RevivalToAdWatchButtonClick()
    {
        RevivalButtonClickFlag = true;
        AdsManager mgr = AdsManager.Instance;
        bool result = mgr.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack);
        if (!result)
        {
            Indicator.instance.SetIndicator(false);
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADImpossible"), DefineEnum.PopupAddType.Overlap);
        }
        else
        {
            DataManager.instance.AdPlayFlag = true;
            Indicator.instance.SetIndicator(true);
        }

    }

    public void RevivalToMagicStoneButtonClick()
    {
        RevivalButtonClickFlag = true;
        if (DM.m_nMagicStone >= CommonHeader.GetInstance().RevivalMagicStoneCost)
        {
            DM.UseMagicStone(CommonHeader.GetInstance().RevivalMagicStoneCost);
            DM.m_nNowWave = LoseBackUpNowStage;
            DM.GameHeroDataInit();

            DM.m_eGameState = DefineEnum.GameState.PLAY;
            DM.AttackHealActiveSetting();
            DM.HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.ATTACK;
            for (int i = 0; i < DM.MonsterManager.Count; i++)
            {
                DM.MonsterManager[i].RevivalStateReset();
            }
            RevivalButtonClickFlag = false;
            DM.GameLoseTreasureBoxFlag = false;

            Vector3 TouchEffectPos = new Vector3(DataManager.instance.HeroManager[0].transform.localPosition.x, DataManager.instance.HeroManager[0].transform.localPosition.y, 0);
            EffectManager.instance.PlayEffect(DefineEnum.EffectType.HeroRevival, TouchEffectPos);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Buff_02, false, 0.6f, 1);

            HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.REVIVE, LogEventDetail.NONE, 0);
        }
        else
        {
            HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.GotoStorePopup, DefineEnum.PopupAddType.Overlap);
        }
    }

    private void OnAdsShowResultCallBack(bool finished)
    {

        if (finished == true)
        {
            DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.WatchAD);
            Vector3 TouchEffectPos = new Vector3(DataManager.instance.HeroManager[0].transform.localPosition.x, DataManager.instance.HeroManager[0].transform.localPosition.y+0.1f, 0);
            EffectManager.instance.PlayEffect(DefineEnum.EffectType.HeroRevival, TouchEffectPos);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Buff_02, false, 0.6f, 1);

            DM.m_nNowWave = LoseBackUpNowStage;
            DM.GameHeroDataInit();
            DM.m_eGameState = DefineEnum.GameState.PLAY;
            DM.AttackHealActiveSetting();
            DM.HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.ATTACK;
            for (int i = 0; i < DM.MonsterManager.Count; i++)
            {
                DM.MonsterManager[i].RevivalStateReset();
            }
            RevivalButtonClickFlag = false;
            DM.GameLoseTreasureBoxFlag = false;

        }
        else
        {
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("ADFail"), DefineEnum.PopupAddType.Overlap);
        }
        Indicator.instance.SetIndicator(false);
        DataManager.instance.AdPlayFlag = false;
    }

    public void BuffButtonClick0()
    {
        BuffButtonProcess(DefineEnum.StoreBuffType.AutoSkill);
    }


    public void BuffButtonClick1()
    {
        BuffButtonProcess(DefineEnum.StoreBuffType.AutoSword);
    }


    public void BuffButtonClick2()
    {
        BuffButtonProcess(DefineEnum.StoreBuffType.AutoHeal);
    }


    public void BuffButtonClick3()
    {
        BuffButtonProcess(DefineEnum.StoreBuffType.GameSpeed);
    }
    public void BuffButtonClick4()
    {
        BuffButtonProcess(DefineEnum.StoreBuffType.Gold);
    }

    private void BuffButtonProcess(DefineEnum.StoreBuffType type)
    {
        DM.m_eNowBuffType = type;
        HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.BuffAdPopup, DefineEnum.PopupAddType.Overlap);
        BuffAddPopup[(int)type].SetActive(false);
    }

    public void ChangeTouchType()
    {
        if (((int)DM.m_eGameTouchType + 1) == (int)DefineEnum.GameTouchType.Count)
        {
            DM.m_eGameTouchType = DefineEnum.GameTouchType.Normal;
        }
        else
        {
            DM.m_eGameTouchType++;
        }
    }

    public void AIProcess()
    {
        AutoNextFlag = true;
        DM.AutoSkillCheckFlag = true;
        bool BufferFlag = false;

        AutoUpgradeTickTime += Time.deltaTime * DM.GameSpeed;
        AutoAchievementTickTime += Time.deltaTime * DM.GameSpeed;
        AutoEquipemntTickTime += Time.deltaTime * DM.GameSpeed;
        AutoSkillUpgradeTickTime += Time.deltaTime * DM.GameSpeed;
        
        if (AutoUpgradeTickTime > CommonHeader.GetInstance().AIAutoStatUpgradeTime)
        {
            BufferFlag = DM.HeroStatAutoUpgrade();
            AutoUpgradeTickTime = 0;
            if (!BufferFlag)
            {
                DM.SkillAutoUpgrade();
                AutoSkillUpgradeTickTime = 0;
            }
        }
        if(AutoAchievementTickTime > CommonHeader.GetInstance().AIAutoAchievementTime)
        {
            DM.GetCompleteAchievement(null, false);
            AutoAchievementTickTime = 0;
        }

		AIAttackHealHpPercent = (float)DM.HeroManager[0].Stat.HP / (float)DM.HeroManager[0].Stat.HPMax;
		if (AIAttackHealHpPercent < CommonHeader.GetInstance().AIHealMinPercent)
		{
            AutoHealBuff(true);
            AutoAttackBuff(false);
		}
		else if(AIAttackHealHpPercent > CommonHeader.GetInstance().AIAttackMaxPercent)
        {
            AutoHealBuff(false);
            AutoAttackBuff(true);
        }
        

        //자동 강화
        if (AutoEquipemntTickTime > CommonHeader.GetInstance().AIAutoEquipmenetUpgradeTime)
        {
            DM.EquipmentAutoUpgrade();
            AutoEquipemntTickTime = 0;
        }

        if(CommonHeader.GetInstance().AIBonusMissileFlag && AutoBonusMissileTime > CommonHeader.GetInstance().AIAutoBonusMissileTime)
        {
            if (DataManager.instance.MonsterManager.Count > 0 && DataManager.instance.m_eGameState == DefineEnum.GameState.PLAY 
                && DataManager.instance.HeroManager[0].Stat.HP > 0 && DataManager.instance.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING && DataManager.instance.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE)
            {

                DataManager.instance.CreateBonusMissile(new Vector3(DataManager.instance.GM.AttackerFairy.transform.localPosition.x + 0.01f, DataManager.instance.GM.AttackerFairy.transform.localPosition.y + 0.04f, 0), DataManager.instance.GetNearMonsterPosition());
                AutoBonusMissileTime = 0;
            }
        }
        
    }

    public void PlayRewardButtonClick()
    {
        if (!DM.PlayRewardAllCompleteFlag)
        {
            HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PlayRewardPopup, DefineEnum.PopupAddType.Overlap);
        }
    }

    public IEnumerator StartAchievementPop(string comment)
    {
        DM.AchievementPopFlag = true;
        float time = 0;
        float percent = 0;
        float fadetime = 0.3f;
        AchievementPopLabel.text = comment;
        AchievementPop.SetActive(true);
        UISprite achievementSprite = AchievementPop.GetComponent<UISprite>();
        while(time < fadetime)
        {
            percent = time / fadetime;
            time += Time.deltaTime * DM.GameSpeed;
            achievementSprite.alpha = percent;
            yield return null;
        }
        achievementSprite.alpha = 1;
        time = 0;
        while (time < 2.0f)
        {
            time += Time.deltaTime * DM.GameSpeed;
            yield return null;
        }
        time = 0;
        while (time < 0.2f)
        {
            percent = time / 0.2f;
            time += Time.deltaTime * DM.GameSpeed;
            achievementSprite.alpha = 1 - percent;
            yield return null;
        }
        achievementSprite.alpha = 0;
        DM.AchievementPopFlag = false;
        AchievementPop.SetActive(false);
    }

    public void MagicPosionClick()
    {
        if (
            DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE
            && DM.HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING 
            && DM.HeroManager[0].Stat.HP > 0 && DM.HeroManager[0].Stat.HP != DM.HeroManager[0].Stat.HPMax
            && DM.m_nMagicStone >= DM.PosionUseMagicGold)
        {
            HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_POTION, LogEventDetail.NONE, 0);
            DM.UseMagicStone(DM.PosionUseMagicGold);
            DM.HeroManager[0].Stat.HP = DM.HeroManager[0].Stat.HPMax;
            EffectManager.instance.UIEffect(DefineEnum.EffectType.PotionButtonEffect, PosionButton.transform);
            EffectManager.instance.PlayEffect(DefineEnum.EffectType.PotionHeroEffect, new Vector3(DM.HeroManager[0].transform.localPosition.x, DM.HeroManager[0].transform.localPosition.y- 0.1f, 0));
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Buff_01, false, 0.6f, 1);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_PickItem_03, false, 0.6f, 1);

            if (DM.PosionUseMagicGold >= 2)
            {
                PosionDiscountObject.SetActive(true);
                DM.PosionUseMagicGold--;
                switch (DM.PosionUseMagicGold)
                {
                    case 2:
                        PosionLabel.text = "x2";
                        PosionDiscountLabel.text = HDTextLanguage.TextManager.instance.GetText("PosionSale1");
                        break;
                    case 1:
                        PosionLabel.text = "x1";
                        PosionDiscountLabel.text = HDTextLanguage.TextManager.instance.GetText("PosionSale2");
                        break;
                    default:
                        break;
                }
            }
        }
    }
    public void AutoUpgradeButtonClick()
    {
        bool upgradeFlag = DM.HeroStatAutoUpgrade();
        
        if(upgradeFlag)
        {
            EffectManager.instance.PlayEffect(DefineEnum.EffectType.LevelUpEffect, DataManager.instance.HeroManager[0].transform.localPosition);
            EffectManager.instance.HudEffect(DefineEnum.EffectType.LevelUpEffect, DataManager.instance.HeroManager[0].transform, 0, false);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Recovery_02, false, 0.6f, 1);
            HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1);

        }
    }

    public void AutoAchievementButtonClick()
    {
        DM.GetCompleteAchievement(AchievementAutoButton, true);
        ListManager.GetInstance().UpgradeAllCellAchievement(DefineEnum.ListViewType.AchievementRefresh, DefineEnum.AchievementConditionType.WaveClear);
        HDSound.SoundManager.instance.PlaySound(HDSound.eSound.SFX_Button_Press, false, 0.6f, 1);
    }

    IEnumerator SpeechBubbleProcess()
    {
        float time = 0;
        float percent = 0;
        if (SpeechBubble != null)
        {
            SpeechBubble.transform.localPosition = Util.instance.UbpToUsp(new Vector3(HealerFairy.transform.position.x + 0.05f, HealerFairy.transform.position.y + 0.15f, HealerFairy.transform.position.z));
            SpeechBubble.SetActive(true);
        }
        while (time < 0.1f)
        {
            time += Time.deltaTime * DM.GameSpeed;
            percent = time / 0.1f;

            SpeechBubble.transform.localPosition = Util.instance.UbpToUsp(new Vector3(HealerFairy.transform.position.x + 0.05f, HealerFairy.transform.position.y + 0.11f, HealerFairy.transform.position.z));
            if (percent >= 1)
                percent = 1;
            SpeechBubble.transform.localScale = new Vector3(percent, percent, 0);
            yield return null;
        }
        SpeechBubble.transform.localScale = new Vector3(1, 1, 0);
        time = 0;
        while(time < 6f)
        {
            time += Time.deltaTime * DM.GameSpeed;
            SpeechBubble.transform.localPosition = Util.instance.UbpToUsp(new Vector3(HealerFairy.transform.position.x + 0.05f, HealerFairy.transform.position.y + 0.11f, HealerFairy.transform.position.z));
            yield return null;
        }
        time = 0;
        while (time < 0.1f)
        {
            time += Time.deltaTime * DM.GameSpeed;
            percent = time / 0.1f;
            SpeechBubble.transform.localPosition = Util.instance.UbpToUsp(new Vector3(HealerFairy.transform.position.x + 0.05f, HealerFairy.transform.position.y + 0.11f, HealerFairy.transform.position.z));
            if (percent >= 1)
                percent = 1;
            SpeechBubble.transform.localScale = new Vector3(1 - percent, 1 - percent, 0);
            yield return null;
        }
        SpeechBubble.transform.localScale = new Vector3(0, 0, 0);
    }

    public void PackageBuyClick()
    {
        int randPackageType = 0;
        bool packageSecltFlag = true;
        while (packageSecltFlag)
        {
            randPackageType = UnityEngine.Random.Range(0, (int)DefineEnum.PackageProductType.PackageProductTypeMax);

            switch ((DefineEnum.PackageProductType)randPackageType)
            {
                case DefineEnum.PackageProductType.FairyPackage:
                    if (DM.GetFairyPackageBuyPossible())
                    {
                        packageSecltFlag = false;
                    }
                    break;
                case DefineEnum.PackageProductType.FairyPackage2:
                case DefineEnum.PackageProductType.FairyPackage3:
                    if (DM.GetFairyPackage2BuyPossible())
                    {
                        packageSecltFlag = false;
                    }
                    break;
                case DefineEnum.PackageProductType.SpecialFairyPackage:
                    if (DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.RichCat))
                    {
                        packageSecltFlag = false;
                    }
                    break;
                case DefineEnum.PackageProductType.SpecialFairyPackage2:
                    if (DM.GetSpecialFairyPackageBuyPossible(DefineEnum.SpecialSkillItemType.DogKnight))
                    {
                        packageSecltFlag = false;
                    }
                    break;
                default:
                    packageSecltFlag = false;
                    break;
            }
        }

        GameObject DPopup = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.PackagePopup, DefineEnum.PopupAddType.Overlap);
        DPopup.GetComponent<PackagePopup>().PackageSetting(DM.vPackageProductData[randPackageType]);
    }

    public bool PackageBuyPossible()
    {
        return true;
    }

    IEnumerator BossSpriteReset()
    {
        float SpeedBackup = DM.GameSpeed;
        float startTime = Time.realtimeSinceStartup;
        while (true)
        {
            if (Time.realtimeSinceStartup - startTime > 0.5f / DM.GameSpeed)
            {
                DM.GamePause(false);
                break;
            }
            yield return null;
        }
        DM.GamePause(true);

        m_TweenBossSprite1.from = new Vector3(m_TransformBossSprite1.localPosition.x, m_TransformBossSprite1.localPosition.y);
        m_TweenBossSprite1.to = new Vector3(-m_TransformBossSprite1.localPosition.x, m_TransformBossSprite1.localPosition.y);
        m_TweenBossSprite1.duration = m_TweenBossSprite1.duration;
        m_TweenBossSprite1.Play(true);

        m_TweenBossSprite2.from = new Vector3(m_TransformBossSprite2.localPosition.x, m_TransformBossSprite2.localPosition.y);
        m_TweenBossSprite2.to = new Vector3(-m_TransformBossSprite2.localPosition.x, m_TransformBossSprite2.localPosition.y);
        m_TweenBossSprite2.duration = m_TweenBossSprite1.duration;
        m_TweenBossSprite2.Play(true);
        startTime = Time.realtimeSinceStartup;
        while (true)
        {
            if(Time.realtimeSinceStartup - startTime > 1f)
            {
                DM.GamePause(false);
                break;
            }
            yield return null;
        }
        startTime = Time.realtimeSinceStartup;
        while (true)
        {
            if (Time.realtimeSinceStartup - startTime > 0.5f)
            {
                BossReset();
                break;
            }
            yield return null;
        }
    }

    public void BossReset()
    {
        m_TweenBossSprite1.ResetToBeginning();
        m_TweenBossSprite2.ResetToBeginning();
    }

    public void SkillTimeReset()
    {
        for (int i = 0; i < SkillButtonObject.Length; i++)
        {
            DataManager.instance.vSkillUsedInfo[i].eNowUsedState = DefineEnum.SkillUseDataSaveState.NotUse;
            DataManager.instance.vSkillUsedInfo[i].nWaitTime = 0;
            DataManager.instance.m_vHeroSkillData[i].bSkillUseFlag = false;
            SkillButtonObject[i].SkillReset();
        }
    }

    public void GotoStore()
    {
        StoreToggleObject.Set(true);
        StoreScrollView.ResetPosition();
        StoreScrollGrid.UpdateAllCellData();
        DataManager.instance.m_eActiveTabType = DefineEnum.ActiveTabType.Store;

        if (DataManager.instance.m_bHideFlag)
        {
            DataManager.instance.GM.ClickHideTab();
        }
    }

    public void GotoAchievement()
    {
        AchievementToggleObject.Set(true);
        DataManager.instance.m_eActiveTabType = DefineEnum.ActiveTabType.Achievement;

        if (DataManager.instance.m_bHideFlag)
        {
            DataManager.instance.GM.ClickHideTab();
        }
    }

    public void FreeRevival()
    {
        if(DM.m_nFreeRevivalCount == 0)
        {
            DM.m_nFreeRevivalCount++;
            DM.m_nNowWave = LoseBackUpNowStage;
            DM.GameHeroDataInit();

            DM.m_eGameState = DefineEnum.GameState.PLAY;
            DM.AttackHealActiveSetting();
            DM.HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.ATTACK;
            for (int i = 0; i < DM.MonsterManager.Count; i++)
            {
                DM.MonsterManager[i].RevivalStateReset();
            }
            RevivalButtonClickFlag = false;
            DM.GameLoseTreasureBoxFlag = false;
        }
    }

    public void GameClearAfterTutorial()
    {
        switch (DM.m_nLastPlayWave)
        {
            case 2:
            case 3:
            case 4:
            case 5:
                if(DM.m_bTutorialProgress[(int)(DefineEnum.TutorialType.Wave1LevelUp + (DM.m_nLastPlayWave - 2))] == false)
                {
                    if (DataManager.instance.GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Att) <= DataManager.instance.m_nGold)
                    {
                        TutorialManager.instance.TutorialStart(DefineEnum.TutorialType.Wave1LevelUp);
                    }
                    else
                    {
                        TutorialManager.instance.CharacterUpgradeType = DefineEnum.TutorialType.Wave4LevelUp;
                    }

                    DataManager.instance.m_bTutorialProgress[(int)(DefineEnum.TutorialType.Wave1LevelUp + (DM.m_nLastPlayWave - 2))] = true;
                    AutoNextFlag = false;
                }
                break;
            default:
                break;
        }
    }

    public void ContinueEndProcess()
    {
        ContinueButton.SetActive(false);
        DataManager.instance.GamePause(false);
    }

    public void ClickComebackGoldButton()
    {
        HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.ComebackMoneyPopup, DefineEnum.PopupAddType.Overlap);
    }

    public void ClickBossStageButton()
    {
        if(DM.m_nLastPlayWave < 21)
        {
            //잠금
            HDPopup.PopupManager.instance.CreateToast(HDTextLanguage.TextManager.instance.GetText("BossLockText"));
        }
        else
        {
            HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.BossStagePopup, DefineEnum.PopupAddType.Overlap);
        }
    }

    public void BannerProcess()
    {
    }
    IEnumerator FairySuperAttackAnimation()
    {
        float time = 0f;
        float percent = 0f;

        while (true)
        {
            time += Time.deltaTime;
            percent = time / 0.2f;

            if (percent >= 1f)
            {
                break;
            }
            float Scale = 1.0f + (1.0f * percent);

            SpecialFairyObjects[(int)DefineEnum.SpecialSkillItemType.DogKnight].transform.localScale = new Vector3(Scale, Scale);
            yield return null;
        }

        Util.instance.PlaySpineAnimation(SpecialFairySAs[(int)DefineEnum.SpecialSkillItemType.DogKnight], "attack", false);
        SpecialFairyObjects[(int)DefineEnum.SpecialSkillItemType.DogKnight].transform.localScale = new Vector3(2f, 2f);

        time = 0f;
        percent = 0f;

        while (true)
        {
            time += Time.deltaTime;
            percent = time / 0.2f;

            if (percent >= 1f)
            {
                break;
            }
            yield return null;
        }

        StartCoroutine(DataManager.instance.CameraShake(0.7f, 0.005f));
        SuperMissile SwordEnergy = DM.GetSuperMissile();
        SwordEnergy.transform.parent = CharacterParent.transform;
        SwordEnergy.transform.localPosition = new Vector3(DM.HeroManager[0].transform.localPosition.x - 0.05f, DM.HeroManager[0].transform.localPosition.y + 0.02f, 0);
        Util.instance.setScale(SwordEnergy.gameObject, new Vector3(0.3f, 0.3f, 1.0f));
        SwordEnergy.gameObject.SetActive(true);

        time = 0f;
        percent = 0f;

        while (true)
        {
            time += Time.deltaTime;
            percent = time / 0.2f;

            if (percent >= 1f)
            {
                break;
            }
            float Scale = 2.0f - (1.0f * percent);

            SpecialFairyObjects[(int)DefineEnum.SpecialSkillItemType.DogKnight].transform.localScale = new Vector3(Scale, Scale);
            yield return null;
        }

        SpecialFairyObjects[(int)DefineEnum.SpecialSkillItemType.DogKnight].transform.localScale = new Vector3(1f, 1f);
        Util.instance.PlaySpineAnimation(SpecialFairySAs[(int)DefineEnum.SpecialSkillItemType.DogKnight], "running", true);
    }
}
