using UnityEngine;
using Spine.Unity;
using DefineEnum;

/// <summary>The stats of the hero or of a monster.</summary>
public class UnitStat
{
    public CharacterState CharacterState;
    public long HP;
    public long HPMax;
    public long Att;
    public long SwordEnergyAtt;
    public float Def;
    public float Dex;
    public long Recovery;
    public float Critical;
    public float CriticalPercent;
    public float AttSpeed;
    public float CoolTime;
}

/// <summary>
/// The hero: its stats come from DataManager; it runs (MOVE) until a monster reaches it, then hits
/// the front monster of DataManager.MonsterAttackList once each cool-down. A hit that kills while
/// the hero runs is a one-punch: the hero keeps running. DYING turns to DIE and loses the wave.
/// </summary>
public class HeroObject : MonoBehaviour
{
    public UnitStat Stat = new UnitStat();
    public bool m_bPoisonFlag;
    // Shown while the piece of equipment is at its top level, one per EquipmentType.
    public GameObject[] EquipmentEffectObjects = new GameObject[(int)EquipmentType.Max];

    GameObject m_HpBar;
    Transform m_HpGauge;
    UILabel m_HpLabel;
    SkeletonAnimation m_Animation;
    bool m_bPause;
    bool m_bOnePunch;
    // Game time since the last hit.
    float m_fAttackTime;

    void Awake()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
    }

    public void AnimationPlayRun()
    {
        Util.instance.PlaySpineAnimation(m_Animation, "run", true);
    }

    public void EquipmentEffect(EquipmentType type, bool on)
    {
        EquipmentEffectObjects[(int)type].SetActive(on);
    }

    public void Pause(bool pause)
    {
        m_bPause = pause;
        m_Animation.timeScale = pause ? 0f : 1f;
    }

    public bool isMoving()
    {
        return Stat.CharacterState == CharacterState.MOVE;
    }

    public bool OnePunchRunningFlag()
    {
        return m_bOnePunch;
    }

    /// <summary>The HP bar over the hero: its foreground's width follows HP / HPMax, its label
    /// shows both.</summary>
    public void SetGaugeBar(GameObject hpBar)
    {
        m_HpBar = hpBar;
        m_HpGauge = hpBar.transform.FindChild("GaugeForground");
        m_HpLabel = hpBar.transform.FindChild("GaugeLabel").GetComponent<UILabel>();
    }

    void Update()
    {
        if (m_HpBar != null)
        {
            m_HpBar.transform.localPosition = Util.instance.UbpToUsp(transform.position + new Vector3(0f, 0.15f, 0f));
            float percent = Stat.HPMax > 0 ? Mathf.Clamp01((float)Stat.HP / Stat.HPMax) : 0f;
            m_HpGauge.localScale = new Vector3(percent, 1f, 1f);
            m_HpLabel.text = Stat.HP + "/" + Stat.HPMax;
        }
        if (m_bPause)
            return;

        DataManager DM = DataManager.instance;
        if (Stat.CharacterState == CharacterState.DYING)
        {
            Stat.CharacterState = CharacterState.DIE;
            m_bOnePunch = false;
            Util.instance.PlaySpineAnimation(m_Animation, "dead", false);
            if (DM.m_eGameState == GameState.PLAY)
            {
                DM.SetGameResult(GameResultType.LOSE);
                DM.m_eGameState = GameState.LOSECEREMONY;
            }
            return;
        }
        if (Stat.CharacterState == CharacterState.DIE || DM.m_eGameState != GameState.PLAY)
            return;

        m_fAttackTime += Time.deltaTime * DM.GameSpeed;
        if (!DM.GetAttackPossibleMonster())
        {
            m_bOnePunch = false;
            if (Stat.CharacterState != CharacterState.MOVE)
            {
                Stat.CharacterState = CharacterState.MOVE;
                AnimationPlayRun();
            }
            return;
        }

        // AttSpeed (with the speed rune) and the Quick Hands skill shorten the cool-down.
        float coolTime = Stat.CoolTime / Stat.AttSpeed;
        if (DM.m_vHeroSkillData[(int)SkillType.AttackSpeedUp].bSkillUseFlag)
            coolTime /= 1f + DM.m_vHeroSkillData[(int)SkillType.AttackSpeedUp].fSkillAbility * 0.01f;
        if (DM.MonsterAttackList.Count == 0 || m_fAttackTime < coolTime)
        {
            if (Stat.CharacterState == CharacterState.MOVE && !m_bOnePunch)
                Util.instance.PlaySpineAnimation(m_Animation, "waiting", true);
            if (!m_bOnePunch)
                Stat.CharacterState = CharacterState.ATTACK;
            return;
        }
        m_fAttackTime = 0f;

        float damage = Stat.Att;
        if (DM.m_vHeroSkillData[(int)SkillType.AttackUp].bSkillUseFlag)
            damage += damage * DM.m_vHeroSkillData[(int)SkillType.AttackUp].fSkillAbility * 0.01f;
        float criticalPercent = Stat.CriticalPercent;
        if (DM.m_vHeroSkillData[(int)SkillType.CriticalPercentUp].bSkillUseFlag)
            criticalPercent += DM.m_vHeroSkillData[(int)SkillType.CriticalPercentUp].fSkillAbility;
        bool isCritical = UnityEngine.Random.Range(0, 100) < criticalPercent;
        if (isCritical)
        {
            float critical = Stat.Critical;
            if (DM.m_vHeroSkillData[(int)SkillType.CriticalUp].bSkillUseFlag)
                critical += critical * DM.m_vHeroSkillData[(int)SkillType.CriticalUp].fSkillAbility * 0.01f;
            damage *= critical;
        }
        // The super attack skill makes this blow its own and ends (SkillButton.StopSkill).
        if (DM.m_vHeroSkillData[(int)SkillType.SuperAttack].bSkillUseFlag)
        {
            damage *= DM.m_vHeroSkillData[(int)SkillType.SuperAttack].fSkillAbility;
            DM.SuperSkillAttack();
        }

        bool onePunch = DM.AttackOnePunchMonster(damage);
        if (onePunch && Stat.CharacterState == CharacterState.MOVE)
        {
            m_bOnePunch = true;
            Util.instance.PlaySpineAnimation(m_Animation, "attack2", false);
        }
        else
        {
            m_bOnePunch = false;
            Stat.CharacterState = CharacterState.ATTACKING;
            Util.instance.PlaySpineAnimation(m_Animation, "attack1", false);
        }
        DM.AddSpecialMissionValue(SpecialMissionType.HeroAttack, 1);
        DM.AttackOneMonster(damage, isCritical, onePunch);
    }
}
