using System.Collections;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

/// <summary>
/// A monster of the wave: walks to the hero (MOVE), and once it touches the hero (isTrigger, in
/// DataManager.MonsterAttackList), or is in range of its missile, attacks on its cool-down
/// (ATTACK). After a hit it waits (ATTACKING) until SkillAttack sends it on to its next attack,
/// which DataManager does only while the hero survives. A killed monster pays its kill, coins and
/// drops, counts towards the wave's clear and leaves the lists.
/// </summary>
public class MonsterObject : MonoBehaviour
{
    // World units a second at a move factor of 1; how near the hero a monster stops: touching it,
    // or in range of its missile; and a missile's flight time.
    const float MoveSpeed = 0.2f;
    const float TouchRange = 0.15f;
    const float MissileRange = 0.45f;
    const float MissileTime = 0.5f;

    public UnitStat Stat;
    public bool isTrigger;
    public int UnitCreateNumber;
    public bool bBossMonsterFlag;
    public UIWidget GaugeForground;
    public UIWidget GaugeBakcground;
    public GameObject BossSpriteObject;
    public GameObject CrazySpriteObject;
    public UILabel GaugeLabel;
    public UILabel AttackLabel;

    MonsterStat m_StatData;
    GameObject m_HpBar;
    GameObject m_Missile;
    SkeletonAnimation m_Animation;
    bool m_bPause;
    bool m_bStop;
    bool m_bDead;
    float m_fAttackTime;
    float m_fFreezeTime;

    void Awake()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
    }

    bool HasMissile { get { return !string.IsNullOrEmpty(m_StatData.strMissilePrefabName); } }

    public void SetUpStat(MonsterStat stat)
    {
        m_StatData = stat;
        Stat = new UnitStat();
        Stat.CharacterState = CharacterState.MOVE;
        Stat.HP = stat.nHp;
        Stat.HPMax = stat.nHp;
        Stat.Att = stat.nAtt;
        Stat.Def = stat.nDef;
        Stat.Dex = stat.nDex;
        // Critical power is a percent (150 = x1.5), as the hero's.
        Stat.Critical = stat.nCtp * 0.01f;
        Stat.CriticalPercent = stat.nCt;
        Stat.AttSpeed = stat.fAttSpeed;
        Stat.CoolTime = stat.fCoolTime;
        Util.instance.PlaySpineAnimation(m_Animation, "run", true, stat.nMoveAniSpeed);
    }

    /// <summary>
    /// Takes the gauge and labels from the monster's HP bar. Gauges of later monsters lie under
    /// earlier ones; ViewUpMonster lifts the front monster's to 100..103.
    /// </summary>
    public void SetGaugeBar(GameObject hpBar, int waveMonsterCount, int index)
    {
        m_HpBar = hpBar;
        GaugeBakcground = hpBar.transform.FindChild("GaugeBakcground").GetComponent<UISprite>();
        GaugeForground = hpBar.transform.FindChild("GaugeForground").GetComponent<UISprite>();
        GaugeLabel = hpBar.transform.FindChild("GaugeLabel").GetComponent<UILabel>();
        AttackLabel = hpBar.transform.FindChild("AttackLabel").GetComponent<UILabel>();
        int depth = (waveMonsterCount - index) * 4;
        GaugeBakcground.depth = depth;
        GaugeForground.depth = depth + 1;
        GaugeLabel.depth = depth + 2;
        AttackLabel.depth = depth + 3;
    }

    /// <summary>The world boss's mark.</summary>
    public void BossSpriteOn()
    {
        BossSpriteObject.SetActive(true);
        CrazySpriteObject.SetActive(false);
    }

    /// <summary>A wave monster: a strong one (bBossMonsterFlag) shows its crazy mark.</summary>
    public void CrazySetting()
    {
        BossSpriteObject.SetActive(false);
        CrazySpriteObject.SetActive(bBossMonsterFlag);
    }

    public void DamageMonster(float damage, bool isCritical, bool oneShot)
    {
        Damage(damage, isCritical, oneShot, false);
    }

    public void MissileDamageMonster(float damage, bool isCritical, bool bonusMissile)
    {
        Damage(damage, isCritical, false, bonusMissile);
    }

    public void AllAttackDamageMonster(float damage)
    {
        Damage(damage, false, false, false);
    }

    /// <summary>Called after its hit when the hero survived: the monster goes on attacking.</summary>
    public void SkillAttack()
    {
        if (Stat.CharacterState == CharacterState.ATTACKING)
            Stat.CharacterState = CharacterState.ATTACK;
    }

    /// <summary>Frozen for the Frost skill's seconds.</summary>
    public void Freeze()
    {
        m_fFreezeTime = DataManager.instance.m_vHeroSkillData[(int)SkillType.AreaOfEffectFreeze].fSkillAbility;
    }

    public void MonsterStop()
    {
        m_bStop = true;
        if (!m_bDead)
            Util.instance.PlaySpineAnimation(m_Animation, "waiting", true);
    }

    public void Pause(bool pause)
    {
        m_bPause = pause;
        m_Animation.timeScale = pause ? 0f : 1f;
    }

    public void DeleteObject()
    {
        if (m_HpBar != null)
            Destroy(m_HpBar);
        if (m_Missile != null)
            Destroy(m_Missile);
        Destroy(gameObject);
    }

    /// <summary>The hero was revived: the monster takes up its attack again.</summary>
    public void RevivalStateReset()
    {
        m_bStop = false;
        m_fAttackTime = 0f;
        if (Stat.CharacterState == CharacterState.ATTACKING)
            Stat.CharacterState = CharacterState.ATTACK;
    }

    void Damage(float damage, bool isCritical, bool oneShot, bool bonusMissile)
    {
        if (m_bDead || Stat.CharacterState == CharacterState.DYING || Stat.CharacterState == CharacterState.DIE)
            return;
        if (UnityEngine.Random.Range(0, 101) < Stat.Dex)
        {
            AttackLabel.text = "Miss";
            return;
        }
        long dmg = Stat.Def < damage ? (long)(damage - Stat.Def) : 1;
        // The hero's one-punch was judged on its attack alone: it kills.
        if (oneShot && dmg < Stat.HP)
            dmg = Stat.HP;
        Stat.HP -= dmg;
        AttackLabel.text = isCritical ? dmg + "!" : dmg.ToString();
        if (DataManager.instance.eGameMode == GameMode.Boss)
            DataManager.instance.BossStageScore += dmg;
        if (Stat.HP <= 0)
            Die(bonusMissile);
    }

    void Die(bool bonusMissile)
    {
        DataManager DM = DataManager.instance;
        m_bDead = true;
        isTrigger = false;
        Stat.HP = 0;
        Stat.CharacterState = CharacterState.DYING;
        Util.instance.PlaySpineAnimation(m_Animation, "dead", false);

        DM.AddMonsterKill(m_StatData.nIndex);
        DM.m_nMonsterKillScore++;
        DM.UpAddAchievementCount(AchievementConditionType.MonsterKill);
        if (bBossMonsterFlag)
            DM.AddSpecialMissionValue(SpecialMissionType.BossHunt, 1);

        // Coins (bonus coins for a kill by the fairy's bonus missile), the monster's material
        // (its own cool-down gates it), a boss ticket (gated by its cool-down and wave), and a
        // rune from a strong monster.
        bool boss = DM.eGameMode == GameMode.Boss;
        Vector3 position = transform.localPosition;
        DM.CreateCoin(position, UnityEngine.Random.Range(m_StatData.nGoldMin, m_StatData.nGoldMax + 1), 1, bonusMissile);
        if (UnityEngine.Random.Range(0, 100) < m_StatData.nDropItemPercent)
            DM.CreateItem(position, m_StatData.nIndex, m_StatData.nDropItemIndex, 1, boss);
        DM.CreateTicket(position, 1, 1, boss);
        if (bBossMonsterFlag)
            DM.CreateRune(position, (RuneType)UnityEngine.Random.Range(0, (int)RuneType.Max), 1, 1, boss);

        DM.GameClearCheck();
    }

    void Update()
    {
        if (Stat == null)
            return;
        if (m_HpBar != null)
        {
            m_HpBar.transform.localPosition = Util.instance.UbpToUsp(transform.position + new Vector3(0f, 0.12f, 0f));
            GaugeForground.transform.localScale = new Vector3(Mathf.Clamp01((float)Stat.HP / Stat.HPMax), 1f, 1f);
            GaugeLabel.text = Stat.HP.ToString();
        }
        if (m_bPause || m_bDead)
            return;
        if (Stat.CharacterState == CharacterState.DYING)
        {
            // Put to death from outside (the world boss's last step).
            Stat.CharacterState = CharacterState.DIE;
            Util.instance.PlaySpineAnimation(m_Animation, "dead", false);
            return;
        }

        DataManager DM = DataManager.instance;
        float deltaTime = Time.deltaTime * DM.GameSpeed;
        if (m_fFreezeTime > 0f)
        {
            m_fFreezeTime -= deltaTime;
            return;
        }
        if (m_bStop || DM.m_eGameState != GameState.PLAY || Stat.CharacterState == CharacterState.DIE)
            return;

        HeroObject hero = DM.HeroManager[0];
        switch (Stat.CharacterState)
        {
            case CharacterState.MOVE:
                if (transform.localPosition.x - hero.transform.localPosition.x > (HasMissile ? MissileRange : TouchRange))
                {
                    transform.localPosition += new Vector3(-MoveSpeed * m_StatData.nMove * deltaTime, 0f, 0f);
                    break;
                }
                if (!HasMissile)
                {
                    isTrigger = true;
                    DM.MonsterAttackList.Add(this);
                    DM.ViewUpMonster();
                }
                Stat.CharacterState = CharacterState.ATTACK;
                m_fAttackTime = 0f;
                Util.instance.PlaySpineAnimation(m_Animation, "waiting", true);
                break;
            case CharacterState.ATTACK:
                if (hero.Stat.CharacterState == CharacterState.DYING || hero.Stat.CharacterState == CharacterState.DIE)
                    break;
                m_fAttackTime += deltaTime;
                if (m_fAttackTime < Stat.CoolTime / Stat.AttSpeed)
                    break;
                m_fAttackTime = 0f;
                Stat.CharacterState = CharacterState.ATTACKING;
                Util.instance.PlaySpineAnimation(m_Animation, "attack", false);
                float damage = Stat.Att;
                bool isCritical = UnityEngine.Random.Range(0, 100) < Stat.CriticalPercent;
                if (isCritical)
                    damage *= Stat.Critical;
                if (HasMissile)
                    StartCoroutine(MissileFly(damage));
                else
                    DM.AttackHeroToMonster(damage, this, isCritical);
                break;
        }
    }

    IEnumerator MissileFly(float damage)
    {
        DataManager DM = DataManager.instance;
        m_Missile = (GameObject)Instantiate(Resources.Load("Prefab/Object/" + m_StatData.strMissilePrefabName));
        m_Missile.transform.parent = transform.parent;
        Vector3 from = transform.localPosition;
        Vector3 to = DM.HeroManager[0].transform.localPosition;
        float time = 0f;
        while (time < MissileTime)
        {
            time += Time.deltaTime * DM.GameSpeed;
            m_Missile.transform.localPosition = Vector3.Lerp(from, to, time / MissileTime);
            yield return null;
        }
        Destroy(m_Missile);
        m_Missile = null;
        if (DM.m_eGameState != GameState.PLAY)
            yield break;
        DM.AttackHeroToMonsterMissile(damage);
        CharacterState heroState = DM.HeroManager[0].Stat.CharacterState;
        if (heroState != CharacterState.DYING && heroState != CharacterState.DIE)
            SkillAttack();
    }

    void LateUpdate()
    {
        // A killed monster leaves the lists after the frame's attacks, which loop over them.
        if (m_bDead && DataManager.instance.MonsterManager.Remove(this))
        {
            DataManager.instance.MonsterAttackList.Remove(this);
            DataManager.instance.ViewUpMonster();
            DeleteObject();
        }
    }
}
