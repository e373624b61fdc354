/*
 * Holds the hero-stat and stage-progress half of the shared game manager: hero damage intake, the
 * level-based formulas for each upgradeable stat and its gold price, single and bulk stat
 * purchases, monster-kill and story-mission tallies, wave and boss teleports, and skill-table
 * lookups. Stat values and prices are both worked out from a base row (vHeroStat[0],
 * vCharacterUpgradeData[0]) plus the per-stat level counters, so every purchase path raises a
 * level counter first and then rereads the formula to refresh HeroManager[0].Stat. Auto-upgrade
 * picks the cheapest affordable stat over and over through the single-step purchase, and kill
 * counting feeds the story chapters whose completion sets the gold bonus.
 */
using UnityEngine;
using System;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    /// <summary>
    /// Applies one monster missile hit to the first hero: it may miss, otherwise it subtracts
    /// defence, lowers HP, shows floating text and may move the hero into DYING.
    /// </summary>
    public void AttackHeroToMonsterMissile(float attackDamage)
    {
        // While invincible the hit is dropped before any miss roll, mission counter or effect.
        if (CommonHeader.GetInstance().HeroInvincibility == true)
        {
            return;
        }
        // Random.Range with int bounds excludes the upper bound, so the roll is 0..100 and a Dex
        // of 30 gives a miss on 30 of 101 outcomes.
        if (UnityEngine.Random.Range(0, 101) < HeroManager[0].Stat.Dex)  //Miss
        {
            EffectManager.instance.HudEffect(EffectType.HeroMissEffect, HeroManager[0].transform, 0);
        }
        else
        {
            // The hero-damage mission counter goes up only on hits that land, not on misses.
            AddSpecialMissionValue(SpecialMissionType.HeroDamage, 1);
            float fDMG = 0;
            float fDefValue = HeroManager[0].Stat.Def;
            // Only Single mode applies the defence-up skill multiplier; Boss and any other mode
            // use raw defence.
            switch (eGameMode)
            {
                case GameMode.Single:
                    if (m_vHeroSkillData[(int)SkillType.HeroDefUp].bSkillUseFlag == true)
                        fDefValue *= CommonHeader.GetInstance().SkillHeroDefUp;
                    break;
                case GameMode.Boss:
                default:
                    break;
            }
            // The flat 10 applies only when defence is at least the attack. Attack 50 against
            // defence 20 deals 30, and attack 15 against defence 20 deals 10. Attack 25 against
            // defence 20 still deals 5, because the floor is not a minimum for the subtraction
            // branch.
            if (fDefValue < attackDamage)
                fDMG = attackDamage - fDefValue;
            else
                fDMG = 10f;
            // The cast to long drops the fraction, so 29.7 damage removes 29 HP while the text
            // below shows (int)29.7 = 29.
            HeroManager[0].Stat.HP = HeroManager[0].Stat.HP - (long)fDMG;
            // Once HP drops below PerfectClearHP the perfect-clear flag stays cleared for the rest
            // of the stage. Nothing here sets it back.
            if (PerfectClearFlag == true && HeroManager[0].Stat.HP < PerfectClearHP)
            {
                PerfectClearFlag = false;
            }
            EffectManager.instance.HudEffect(EffectType.HeroDamageText, HeroManager[0].transform, (int)fDMG);
            // Hero death only starts here: the state goes to DYING and is never overwritten if it
            // is already DYING or DIE, so repeated hits at zero HP do not restart the dying
            // sequence.
            if (HeroManager[0].Stat.HP < 1)
            {
                if (HeroManager[0].Stat.CharacterState != CharacterState.DIE)
                {
                    if (HeroManager[0].Stat.CharacterState != CharacterState.DYING)
                    {
                        HeroManager[0].Stat.CharacterState = CharacterState.DYING;
                    }
                }
            }
        }
    }

    /// <summary>
    /// True only on exact equality, so a die count that skips past the wave maximum never reports a
    /// clear.
    /// </summary>
    public bool GetGameClearFlag()
    {
        if (m_nWaveinDieMonsterCount == m_nWaveInMaxMonsterCount)
            return true;

        return false;
    }

    /// <summary>
    /// Called once per monster death; the counter is raised before the check so the last kill is
    /// the one that triggers the clear.
    /// </summary>
    public void GameClearCheck()
    {
        m_nWaveinDieMonsterCount += 1;

        if (GetGameClearFlag())
        {
            // Only Single mode records a win and enters the win ceremony here. Other modes only
            // count the kill.
            if (eGameMode == GameMode.Single)
            {
                SetGameResult(DefineEnum.GameResultType.WIN);
                m_eGameState = DefineEnum.GameState.WINCEREMONY;
            }
        }
    }

    /// <summary>
    /// Brings the health widgets of the monster at the head of MonsterAttackList in front of the
    /// others. The monster is found by matching UnitCreateNumber, and the depths keep the order
    /// boss/crazy sprites 99, gauge back 100, gauge front 101, gauge label 102, attack label 103.
    /// </summary>
    public void ViewUpMonster()
    {
        // With no attacking monster there is nothing to raise, and reading MonsterAttackList[0]
        // would fail.
        if (MonsterAttackList.Count == 0)
            return;
        for (int i = 0; i < MonsterManager.Count; i++)
        {
            if (MonsterManager[i].UnitCreateNumber == MonsterAttackList[0].UnitCreateNumber)
            {
                if (MonsterManager[i].GaugeForground != null)
                    MonsterManager[i].GaugeForground.depth = 101;
                if (MonsterManager[i].GaugeBakcground != null)
                    MonsterManager[i].GaugeBakcground.depth = 100;
                if (MonsterManager[i].BossSpriteObject != null)
                    MonsterManager[i].BossSpriteObject.GetComponent<UISprite>().depth = 99;
                if (MonsterManager[i].CrazySpriteObject != null)
                    MonsterManager[i].CrazySpriteObject.GetComponent<UISprite>().depth = 99;
                if (MonsterManager[i].GaugeLabel != null)
                    MonsterManager[i].GaugeLabel.depth = 102;
                if (MonsterManager[i].AttackLabel != null)
                    MonsterManager[i].AttackLabel.depth = 103;
            }
        }
    }

    /// <summary>
    /// Calls MonsterStop on each entry in MonsterManager without checking its state.
    /// </summary>
    public void MonsterAllStop()
    {
        for (int i = 0; i < MonsterManager.Count; i++)
        {
            MonsterManager[i].MonsterStop();
        }
    }

    public void SetGameResult(DefineEnum.GameResultType type)
    {
        m_eGameResultType = type;
    }

    /// <summary>
    /// Returns the raw attack speed and cooldown from the base row. The SwordAtt case applies the
    /// level growth but not the fairy multiplier used by GetHeroStatToLevel. Unlisted types give 0.
    /// </summary>
    public float GetHeroAttTimeToLevel(DefineEnum.HeroStatType type)
    {
        switch (type)
        {
            case DefineEnum.HeroStatType.AttSpeed:
                return vHeroStat[0].fAttSpeed;
            case DefineEnum.HeroStatType.SwordAtt:
                return vHeroStat[0].nSwordEnergyAtt + ((m_nHeroSwordLevel - 1) * CH.HeroStatSwordAttackAcc);
            case DefineEnum.HeroStatType.AttCoolTime:
                return vHeroStat[0].fCoolTime;
        }
        return 0.0f;
    }

    /// <summary>
    /// Same level formula as the CtPower case of the long overload, but returned as a float so the
    /// fractional part is kept.
    /// </summary>
    public float GetHeroStatToLevel()
    {
        return vHeroStat[0].nCtPower + ((m_nHeroCriticalLevel - 1) * CH.HeroStatCriticalPowerAcc);
    }

    /// <summary>
    /// Current value of a stat: base plus (level - 1) times the per-level step, so level 1 yields
    /// the base row value. Crit percent and dex do not grow with level, and unlisted types return
    /// 0.
    /// </summary>
    public long GetHeroStatToLevel(DefineEnum.HeroStatType type)
    {
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                return vHeroStat[0].nAtt + ((m_nHeroAttLevel - 1) * CH.HeroStatAttackAcc);
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    float fSwordAtt = vHeroStat[0].nSwordEnergyAtt + ((m_nHeroSwordLevel - 1) * CH.HeroStatSwordAttackAcc);
                    // Every FairyAttackAccDamageCount levels adds one bonus step. With a count of
                    // 10, sword level 25 gives 2 steps and a multiplier of 1 + 2 ×
                    // FairyattackAccDamagePercent, rounded up.
                    int fairyAcc = (int)(instance.m_nHeroSwordLevel / (float)(CommonHeader.GetInstance().FairyAttackAccDamageCount));
                    fSwordAtt = Mathf.CeilToInt(fSwordAtt + (fSwordAtt * (fairyAcc * CommonHeader.GetInstance().FairyattackAccDamagePercent)));
                    return (long)fSwordAtt;
                }
            case DefineEnum.HeroStatType.Hp:
                return vHeroStat[0].nHp + ((m_nHeroHpLevel - 1) * CH.HeroStatHPAcc);
            case DefineEnum.HeroStatType.Def:
                return vHeroStat[0].nDef + ((m_nHeroDefLevel - 1) * CH.HeroStatDefAcc);
            case DefineEnum.HeroStatType.CtPower:
                return (long)(vHeroStat[0].nCtPower + ((m_nHeroCriticalLevel - 1) * CH.HeroStatCriticalPowerAcc));
            case DefineEnum.HeroStatType.Heal:
                {
                    float fHeal = vHeroStat[0].nHeal + ((m_nHeroRecoveryLevel - 1) * CH.HeroStatHealAcc);
                    // Heal uses the same stepped bonus as SwordAtt but reads its count and percent
                    // from CH. For example, a count of 5 at recovery level 12 gives 2 steps.
                    int fairyAcc = (int)(instance.m_nHeroRecoveryLevel / (float)(CH.FairyHealAccCount));
                    fHeal = Mathf.CeilToInt(fHeal + (fHeal * (fairyAcc * CH.FairyHealAccPercent)));
                    return (long)fHeal;
                }
            case DefineEnum.HeroStatType.CtPercent:
                return vHeroStat[0].nCtPercent;
            case DefineEnum.HeroStatType.Dex:
                return vHeroStat[0].nDex;
        }
        return 0;
    }

    /// <summary>
    /// Preview of each stat after one more level: the growth uses the level itself instead of level
    /// - 1, and the fairy step count uses level + 1. The UI can show this next to
    /// GetHeroStatToLevel. Unlisted types, including crit percent and dex, return 0.
    /// </summary>
    public float GetHeroStatToUpgradeData(DefineEnum.HeroStatType type)
    {
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                return vHeroStat[0].nAtt + ((m_nHeroAttLevel) * CH.HeroStatAttackAcc);
            case DefineEnum.HeroStatType.SwordAtt:
                {
                    float fSwordAtt = vHeroStat[0].nSwordEnergyAtt + ((m_nHeroSwordLevel) * CH.HeroStatSwordAttackAcc);
                    int fairyAcc = (int)((instance.m_nHeroSwordLevel + 1) / (float)(CommonHeader.GetInstance().FairyAttackAccDamageCount));
                    fSwordAtt = Mathf.CeilToInt(fSwordAtt + (fSwordAtt * (fairyAcc * CommonHeader.GetInstance().FairyattackAccDamagePercent)));
                    return fSwordAtt;
                }
            case DefineEnum.HeroStatType.Hp:
                return vHeroStat[0].nHp + ((m_nHeroHpLevel) * CH.HeroStatHPAcc);
            case DefineEnum.HeroStatType.Def:
                return vHeroStat[0].nDef + ((m_nHeroDefLevel) * CH.HeroStatDefAcc);
            case DefineEnum.HeroStatType.CtPower:
                return vHeroStat[0].nCtPower + ((m_nHeroCriticalLevel) * CH.HeroStatCriticalPowerAcc);
            case DefineEnum.HeroStatType.Heal:
                {
                    float fHeal = vHeroStat[0].nHeal + ((m_nHeroRecoveryLevel) * CH.HeroStatHealAcc);
                    int fairyAcc = (int)((instance.m_nHeroRecoveryLevel + 1) / (float)(CH.FairyHealAccCount));
                    fHeal = Mathf.CeilToInt(fHeal + (fHeal * (fairyAcc * CH.FairyHealAccPercent)));
                    return fHeal;
                }
        }
        return 0.0f;
    }

    /// <summary>
    /// Gold price of a stat's next level, or of the level Level steps beyond it. The price grows
    /// linearly from the base row at (current level - 1 + Level), and crit power uses a fixed
    /// tiered table instead. The FairyQueen item multiplies every price by 0.8 before the int cast
    /// truncates, so 1005 becomes 804.
    /// </summary>
    public int GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType type, int Level = 0)
    {
        float discountRate = 1;
        if (m_vSpecialSkillItemList[SpecialSkillItemType.FairyQueen] == true)
        {
            discountRate = 0.8f;
        }
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                return (int)((vCharacterUpgradeData[0].nAttValue + ((m_nHeroAttLevel - 1 + Level) * CH.HeroUpgradeAttackAcc)) * discountRate);
            case DefineEnum.HeroStatType.SwordAtt:
                return (int)((vCharacterUpgradeData[0].nSwordValue + ((m_nHeroSwordLevel - 1 + Level) * CH.HeroUpgradeSwordAttackAcc)) * discountRate);
            case DefineEnum.HeroStatType.Hp:
                return (int)((vCharacterUpgradeData[0].nHpValue + ((m_nHeroHpLevel - 1 + Level) * CH.HeroUpgradeHpAcc)) * discountRate);
            case DefineEnum.HeroStatType.Def:
                return (int)((vCharacterUpgradeData[0].nDefValue + ((m_nHeroDefLevel - 1 + Level) * CH.HeroUpgradeDefAcc)) * discountRate);
            case DefineEnum.HeroStatType.CtPower:
                {
                    // The crit-power tiers join up: level 174 costs 19070 and level 175 starts at
                    // 19180, level 674 costs 221275 and 675 starts at 221680, and level 1174 costs
                    // 773075 and 1175 starts at 774180. Each tier begins one step of the earlier
                    // rate above the previous tier's last price.
                    int cpLevel = m_nHeroCriticalLevel - 1 + Level;
                    if (cpLevel >= 675 && cpLevel <= 1174)
                    {
                        return (int)((221680 + ((cpLevel - 675) * 1105)) * discountRate);
                    }
                    else if (cpLevel >= 175 && cpLevel <= 674)
                    {
                        return (int)((19180 + ((cpLevel - 175) * 405)) * discountRate);
                    }
                    else if (cpLevel >= 1175)
                    {
                        return (int)((774180 + ((cpLevel - 1175) * 2210)) * discountRate);
                    }
                    else if (cpLevel > 2 && cpLevel <= 174)
                    {
                        return (int)((150 + ((cpLevel - 2) * 110)) * discountRate);
                    }
                    else if (cpLevel > 1)
                    {
                        return (int)((50 + ((cpLevel - 1) * 100)) * discountRate);
                    }
                    else
                    {
                        // Only cpLevel 1 and below reach here, so the table's crit-power base
                        // applies only to the first purchase or two.
                        return (int)((vCharacterUpgradeData[0].nCtPowerValue + ((cpLevel) * 25)) * discountRate);
                    }
                }
            case DefineEnum.HeroStatType.Heal:
                return (int)((vCharacterUpgradeData[0].nHealValue + ((m_nHeroRecoveryLevel - 1 + Level) * CH.HeroUpgradeHealAcc)) * discountRate);
        }
        return 0;
    }

    /// <summary>
    /// Raises a stat by a given number of levels without charging gold, then refreshes the hero's
    /// live stat from the level formula and resets that stat's fairy tip timer. No skill unlock
    /// check runs here, unlike the paid single-level overload.
    /// </summary>
    public void CharacterStatLevelUp(DefineEnum.HeroStatType type, int level)
    {
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                m_nHeroAttLevel += level;
                HeroManager[0].Stat.Att = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.AttackLevelUp);
                break;
            case DefineEnum.HeroStatType.SwordAtt:
                m_nHeroSwordLevel += level;
                HeroManager[0].Stat.SwordEnergyAtt = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.FairyAttackerLevelUp);
                break;
            case DefineEnum.HeroStatType.Hp:
                // The old maximum is read before the level changes so that only the growth is
                // added to current HP. At 900 max HP with 300 HP left, a step to 1000 max gives
                // 400 HP. A dead or dying hero gets no HP.
                int beforeHp = (int)GetHeroStatToLevel(type);
                m_nHeroHpLevel += level;
                if (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE && HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING)
                {
                    HeroManager[0].Stat.HP += GetHeroStatToLevel(type) - beforeHp;
                }
                HeroManager[0].Stat.HPMax = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.HpLevelUp);
                break;
            case DefineEnum.HeroStatType.Def:
                m_nHeroDefLevel += level;
                HeroManager[0].Stat.Def = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.DefLevelUp);
                break;
            case DefineEnum.HeroStatType.CtPower:
                m_nHeroCriticalLevel += level;
                // The crit-power stat is stored as a fraction, so a formula value of 150 becomes
                // 1.5.
                HeroManager[0].Stat.Critical = GetHeroStatToLevel(type) * 0.01f;
                FairyTipTimeReset(FairyTipType.DexLevelUp);
                break;
            case DefineEnum.HeroStatType.Heal:
                m_nHeroRecoveryLevel += level;
                HeroManager[0].Stat.Recovery = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.FairyHealerLevelUp);
                break;
        }
    }

    /// <summary>
    /// Paid single-level upgrade. The price is read and charged before the level counter is raised,
    /// because the cost formula depends on the current level. Afterwards it adds a mission count,
    /// refreshes the stat and rechecks skill unlocks. It always returns 0. Whether the gold is
    /// enough is not checked here, so callers check affordability first, as isUpgradePossible does
    /// for the auto path.
    /// </summary>
    public int CharacterStatLevelUp(DefineEnum.HeroStatType type)
    {
        UseGold(instance.GetHeroStatToUpgradeCostData(type));
        AddSpecialMissionValue(SpecialMissionType.CharUpgrade, 1);
        switch (type)
        {
            case DefineEnum.HeroStatType.Att:
                m_nHeroAttLevel += 1;
                HeroManager[0].Stat.Att = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.AttackLevelUp);
                break;
            case DefineEnum.HeroStatType.SwordAtt:
                m_nHeroSwordLevel += 1;
                HeroManager[0].Stat.SwordEnergyAtt = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.FairyAttackerLevelUp);
                break;
            case DefineEnum.HeroStatType.Hp:
                int beforeHp = (int)GetHeroStatToLevel(type);
                m_nHeroHpLevel += 1;
                if (HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DIE && HeroManager[0].Stat.CharacterState != DefineEnum.CharacterState.DYING)
                {
                    HeroManager[0].Stat.HP += GetHeroStatToLevel(type) - beforeHp;
                }
                HeroManager[0].Stat.HPMax = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.HpLevelUp);
                break;
            case DefineEnum.HeroStatType.Def:
                m_nHeroDefLevel += 1;
                HeroManager[0].Stat.Def = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.DefLevelUp);
                break;
            case DefineEnum.HeroStatType.CtPower:
                m_nHeroCriticalLevel += 1;
                HeroManager[0].Stat.Critical = GetHeroStatToLevel(type) * 0.01f;
                FairyTipTimeReset(FairyTipType.DexLevelUp);
                break;
            case DefineEnum.HeroStatType.Heal:
                m_nHeroRecoveryLevel += 1;
                HeroManager[0].Stat.Recovery = GetHeroStatToLevel(type);
                FairyTipTimeReset(FairyTipType.FairyHealerLevelUp);
                break;
        }
        CheckSkillUnlock();
        return 0;
    }

    /// <summary>
    /// Counts how many consecutive levels of one stat the given gold can pay for, using the Level
    /// offset of the cost function. With gold 500 and prices 100, 200, 300 it pays 100 (400 left),
    /// sees 400 - 200 ≥ 0, pays 200 (200 left), sees 200 - 300 &lt; 0 and returns 2. No gold is
    /// spent.
    /// </summary>
    public int GetHowManyStatUpgradeToGold(DefineEnum.HeroStatType type, int gold)
    {
        int leftGold = gold;
        int level = 0;
        // The loop checks each later step after paying the one before; the first is checked here.
        if (leftGold < GetHeroStatToUpgradeCostData(type, level))
            return 0;
        // The loop normally exits through the inner return. It only ends on leftGold reaching 0
        // when the next price is also 0 or below.
        while (leftGold > 0)
        {
            leftGold -= GetHeroStatToUpgradeCostData(type, level);
            level++;
            if (leftGold - GetHeroStatToUpgradeCostData(type, level) < 0)
            {
                return level;
            }
        }
        return level;
    }

    /// <summary>
    /// This sums the price of the next level upgrades. The cost function adds the current level - 1
    /// itself, so each step passes its offset from beginLevel.
    /// </summary>
    public int GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType type, int level)
    {
        // The three values only bound the loop; each step's price offset runs from 0 to level - 1
        // whatever the current level is.
        int allGoldSum = 0;
        int beginLevel = 0;
        int endLevel = 0;
        switch (type)
        {
            case DefineEnum.HeroStatType.Att: beginLevel = m_nHeroAttLevel - 1; break;
            case DefineEnum.HeroStatType.SwordAtt: beginLevel = m_nHeroSwordLevel - 1; break;
            case DefineEnum.HeroStatType.Hp: beginLevel = m_nHeroHpLevel - 1; break;
            case DefineEnum.HeroStatType.Def: beginLevel = m_nHeroDefLevel - 1; break;
            case DefineEnum.HeroStatType.CtPower: beginLevel = m_nHeroCriticalLevel - 1; break;
            case DefineEnum.HeroStatType.Heal: beginLevel = m_nHeroRecoveryLevel - 1; break;
        }
        endLevel = beginLevel + level;
        // A level of 0 or below runs no steps and returns 0. An unlisted type leaves beginLevel at
        // 0 and every price at 0.
        for (int i = beginLevel; i < endLevel; i++)
        {
            allGoldSum += GetHeroStatToUpgradeCostData(type, i - beginLevel);
        }
        return allGoldSum;
    }

    /// <summary>
    /// Total gold for the next 20 levels of each of the six upgradeable stats at their current
    /// levels. Nothing is bought.
    /// </summary>
    public int GetPackageStatUpgradeCost()
    {
        int purchasePrice = 0;
        purchasePrice += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Att, 20);
        purchasePrice += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.SwordAtt, 20);
        purchasePrice += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Hp, 20);
        purchasePrice += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Def, 20);
        purchasePrice += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.CtPower, 20);
        purchasePrice += GetHowManyGoldStatUpgrade(DefineEnum.HeroStatType.Heal, 20);
        return purchasePrice;
    }

    /// <summary>
    /// Spends gold greedily by buying the cheapest stat level over and over until no stat is
    /// affordable, and returns whether anything was bought. If any stat is affordable the cheapest
    /// one is too, so each purchase fits the remaining gold.
    /// </summary>
    public bool HeroStatAutoUpgrade()
    {
        bool upgradePossibleFlag = false;
        while (isUpgradePossible() == true)
        {
            DefineEnum.HeroStatType statType = GetUpgradePossibleLowCostStat();
            instance.CharacterStatLevelUp(statType);
            instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.CharacterUpgrade);
            upgradePossibleFlag = true;
        }
        // Skill unlocks, hero data refresh, the new-button state and the level logs run once after
        // the whole batch, not once per purchase.
        if (upgradePossibleFlag == true)
        {
            instance.CheckSkillUnlock();
            instance.GameHeroDataInit(true);
            // The character new-button stays lit if another stat is still affordable or any rune
            // type can level up.
            bool CanUpgrade = isUpgradePossible();
            // The character button also lights up if any rune type can level up.
            for (int i = 0; i < (int)RuneType.Max; i++)
            {
                if (instance.isPossibleRuneLevelup((RuneType)i) == true)
                {
                    CanUpgrade = true;
                    break;
                }
            }
            instance.SetNewButtonActive(GameNewButtonUIType.CHARACTER, CanUpgrade);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_ATTACK, instance.m_nHeroAttLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_DEFENCE, instance.m_nHeroDefLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HP, instance.m_nHeroHpLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_HEAL, instance.m_nHeroRecoveryLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_BREATH, instance.m_nHeroSwordLevel);
            HDLogger.Instance.Value(LogValues.CHARACTER_UPGRADE_CRITICAL, instance.m_nHeroCriticalLevel);
        }
        return upgradePossibleFlag;
    }

    /// <summary>
    /// True when current gold covers the next level of at least one of the six stats. Stats are
    /// checked in the order Att, SwordAtt, Hp, Def, CtPower, Heal, and checking stops at the first
    /// affordable one.
    /// </summary>
    public bool isUpgradePossible()
    {
        if (m_nGold >= GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Att))
            return true;
        if (m_nGold >= GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.SwordAtt))
            return true;
        if (m_nGold >= GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Hp))
            return true;
        if (m_nGold >= GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Def))
            return true;
        if (m_nGold >= GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.CtPower))
            return true;
        if (m_nGold >= GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Heal))
            return true;
        return false;
    }

    /// <summary>
    /// Returns the stat with the lowest next-level price. Comparisons are strict, so on a tie the
    /// earlier stat in the order Att, SwordAtt, Hp, Def, CtPower, Heal wins, and Att is returned
    /// when all prices are equal.
    /// </summary>
    private DefineEnum.HeroStatType GetUpgradePossibleLowCostStat()
    {
        int lowCost = GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Att);
        DefineEnum.HeroStatType resultType = DefineEnum.HeroStatType.Att;
        int checkCost = 0;
        for (int i = 0; i < 6; i++)
        {
            switch (i)
            {
                case 0:
                    checkCost = GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Att);
                    if (lowCost > checkCost)
                    {
                        resultType = DefineEnum.HeroStatType.Att;
                        lowCost = checkCost;
                    }
                    break;
                case 1:
                    checkCost = GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.SwordAtt);
                    if (lowCost > checkCost)
                    {
                        resultType = DefineEnum.HeroStatType.SwordAtt;
                        lowCost = checkCost;
                    }
                    break;
                case 2:
                    checkCost = GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Hp);
                    if (lowCost > checkCost)
                    {
                        resultType = DefineEnum.HeroStatType.Hp;
                        lowCost = checkCost;
                    }
                    break;
                case 3:
                    checkCost = GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Def);
                    if (lowCost > checkCost)
                    {
                        resultType = DefineEnum.HeroStatType.Def;
                        lowCost = checkCost;
                    }
                    break;
                case 4:
                    checkCost = GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.CtPower);
                    if (lowCost > checkCost)
                    {
                        resultType = DefineEnum.HeroStatType.CtPower;
                        lowCost = checkCost;
                    }
                    break;
                case 5:
                    checkCost = GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Heal);
                    if (lowCost > GetHeroStatToUpgradeCostData(DefineEnum.HeroStatType.Heal))
                    {
                        resultType = DefineEnum.HeroStatType.Heal;
                        lowCost = checkCost;
                    }
                    break;
            }
        }

        return resultType;
    }

    /// <summary>
    /// Records a monster kill for the per-monster death counts and the current story chapter's
    /// wanted target. Boss mode records nothing.
    /// </summary>
    public void AddMonsterKill(int index)
    {
        switch (eGameMode)
        {
            case GameMode.Boss: return;
            default:
                {
                    // Monster indexes are shifted down by 170 for each total level above the
                    // first. At total level 2, index 175 maps to slot 5.
                    int killIndex = index - ((m_nTotalLevel - 1) * 170);
                    m_vMonsterDeathCountData[killIndex]++;
                    // Story chapters cover 10 waves each: waves 1–10 map to chapter 0 and wave 11
                    // to chapter 1.
                    int storyStage = (int)((m_nNowWave - 1) / 10f);
                    for (int i = 0; i < m_vStoryData[storyStage].nWantedIndex.Length; i++)
                    {
                        // A wanted count never rises past its maximum, so extra kills of a
                        // finished target change nothing, including the button and tip updates.
                        if (m_vStoryData[storyStage].nWantedIndex[i] == killIndex && m_vStoryData[storyStage].nWantedNowCount < m_vStoryData[storyStage].nWantedMaxCount)
                        {
                            m_vStoryData[storyStage].nWantedNowCount++;
                            bool storyFlag = isStoryPossible();
                            SetNewButtonActive(DefineEnum.GameNewButtonUIType.STORY, storyFlag);
                            // The story button timer is reset on each counted kill, and the timer
                            // coroutine starts only when a story can be shown. Each qualifying
                            // kill can start another coroutine.
                            fStoryNewButtonTime = 0;
                            if (storyFlag == true)
                                StartCoroutine(StoryNewButtonTimeProcess());
                            FairyTipTimeReset(FairyTipType.Story);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Out-of-range chapter indexes return 0 instead of throwing. Negative indexes are not guarded.
    /// </summary>
    public int GetStoryMissionCount(int index)
    {
        if (index < m_vStoryData.Count)
            return m_vStoryData[index].nWantedNowCount;
        return 0;
    }

    public int GetStoryMissionPercent(int waveIndex)
    {
        // Progress is rounded up, so 1 of 3 reports 34 and any started target shows at least 1.
        if (waveIndex < m_vStoryData.Count)
            return Mathf.CeilToInt(((float)m_vStoryData[waveIndex].nWantedNowCount / (float)m_vStoryData[waveIndex].nWantedMaxCount) * 100);
        return 0;
    }

    /// <summary>
    /// Marks every chapter before the current wave's chapter as fully hunted and completed. At wave
    /// 35 that is chapters 0, 1 and 2. The bonus is recomputed after each one, and the last
    /// recompute gives the final total.
    /// </summary>
    public void CouponStoryComplete()
    {
        int storyDivideCount = (int)((m_nNowWave - 1) / 10f);
        for (int i = 0; i < storyDivideCount; i++)
        {
            if (m_vStoryData.Count > i)
            {
                m_vStoryData[i].nWantedNowCount = m_vStoryData[i].nWantedMaxCount;
                m_vStoryData[i].bCompleteFlag = true;
                SetStoryGoldBonus();
            }
        }
    }

    /// <summary>
    /// Per-monster kill count by slot, with 0 for slots past the end of the list.
    /// </summary>
    public int GetMonsterKill(int index)
    {
        if (index < m_vMonsterDeathCountData.Count)
            return m_vMonsterDeathCountData[index];
        return 0;
    }

    public int GetAllMonsterKillCount()
    {
        int allKillMonsterCount = 0;
        for (int i = 0; i < m_vMonsterDeathCountData.Count; i++)
        {
            allKillMonsterCount += m_vMonsterDeathCountData[i];
        }
        return allKillMonsterCount;
    }

    /// <summary>
    /// Sums nItemCount across all of the hero's item entries.
    /// </summary>
    public int GetAllItemGetCount()
    {
        int allItemGetCount = 0;
        for (int i = 0; i < m_vHeroItemData.Count; i++)
        {
            allItemGetCount += m_vHeroItemData[i].nItemCount;
        }
        return allItemGetCount;
    }

    /// <summary>
    /// Completing a chapter recomputes the story gold bonus and saves at once, so the flag
    /// persists.
    /// </summary>
    public void CompeleteStory(int index)
    {
        m_vStoryData[index].bCompleteFlag = true;
        SetStoryGoldBonus();
        instance.SaveDataFile();
    }

    /// <summary>
    /// Rebuilt from scratch each call: the bonus percents of all completed chapters are added as a
    /// fraction, so chapters worth 5 and 10 give 0.15.
    /// </summary>
    public void SetStoryGoldBonus()
    {
        m_fStoryGoldBonus = 0;
        for (int i = 0; i < m_vStoryData.Count; i++)
        {
            if (m_vStoryData[i].bCompleteFlag == true)
            {
                m_fStoryGoldBonus += (m_vStoryData[i].nBonusGold * 0.01f);
            }
        }
    }

    /// <summary>
    /// Converts the stored fraction back to percent, so 0.15 reads as 15.
    /// </summary>
    public float StoryGoldBonus()
    {
        return (m_fStoryGoldBonus * 100);
    }

    /// <summary>
    /// Decides whether a story scene should play at this wave. It returns a scene index and marks
    /// it played so it plays once, or returns -1. A perfect clear shifts the check wave by 2
    /// instead of 1. With StoryGap 10, wave 21 without a perfect clear passes (21 - 1) % 10 == 0
    /// and looks for chapter index 21 / 10 = 2.
    /// </summary>
    public int GetShowStoryFlag()
    {
        int revisionValue = PerfectClearFlag == true ? 2 : 1;
        if ((m_nNowWave - revisionValue) % CommonHeader.GetInstance().StoryGap == 0)
        {
            int currentStoryIndex = m_nNowWave / CommonHeader.GetInstance().StoryGap;
            if (currentStoryIndex > 100)
                return -1;
            // The search starts at 1 because the first branch reads entry i - 1.
            for (int i = 1; i < m_vStoryData.Count; i++)
            {
                // An entry with nIndex 100 and a scenario, whose previous entry has not played,
                // marks that previous entry and returns 11 ahead of the normal match. This is
                // checked for each entry before the current-index match.
                if (m_vStoryData[i].nIndex == 100 && m_vStoryData[i].nScenarioIndex != 0
                    && m_vStoryData[i - 1].bStoryScenePlayFlag == false)
                {
                    m_vStoryData[i - 1].bStoryScenePlayFlag = true;
                    return 11;
                }
                else if (m_vStoryData[i].nIndex == currentStoryIndex && m_vStoryData[i].nScenarioIndex != 0
                    && m_vStoryData[i].bStoryScenePlayFlag == false)
                {
                    m_vStoryData[i].bStoryScenePlayFlag = true;
                    // Scenario indexes in the table start at 1 and the returned value starts at 0.
                    return m_vStoryData[i].nScenarioIndex - 1;
                }
            }
        }
        return -1;
    }
    
    /// <summary>
    /// Queues a teleport to a given wave: while a teleport result is pending, further calls are
    /// ignored. Any state but WAIT is forced to END so the running wave stops. The heal and attack
    /// buttons are reset to the same sprite.
    /// </summary>
    public void GoGameWave(int index)
    {
        if (m_eGameResultType == DefineEnum.GameResultType.TELEPORT) return;
        if (m_eGameState != DefineEnum.GameState.WAIT)
            m_eGameState = DefineEnum.GameState.END;

        GM.HealButtonSprite.spriteName = "ui_skill_19";
        GM.HealButton.normalSprite = "ui_skill_19";
        GM.AttackButtonSprite.spriteName = "ui_skill_19";
        GM.AttackButton.normalSprite = "ui_skill_19";
        m_nNowWave = index;
        // Every 1000 waves form one total level: waves 1–1000 are level 1 and wave 1001 is level
        // 2. This feeds the kill-index shift in AddMonsterKill.
        m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000f);
        m_eGameResultType = DefineEnum.GameResultType.TELEPORT;
    }

    /// <summary>
    /// Only Single mode is started here, by setting the mode and opening the loading page. Boss
    /// mode is left unchanged, since GoBossWave sets it.
    /// </summary>
    public void StartGameMode(DefineEnum.GameMode eMode)
    {
        switch (eMode)
        {
            case GameMode.Boss:
                break;
            case GameMode.Single:
                {
                    eGameMode = eMode;
                    GM.LoadingPageStart();
                }
                break;
        }
    }

    /// <summary>
    /// Unlike GoGameWave, this switches to Boss mode directly and sets the loading fade-in state
    /// before starting the loading page, whatever the current state.
    /// </summary>
    public void GoBossWave(int bossWave)
    {
        eGameMode = GameMode.Boss;
        BossStageIndex = bossWave;

        m_eGameState = DefineEnum.GameState.LoadingFadeIn;
        GM.LoadingPageStart();

        GM.HealButtonSprite.spriteName = "ui_skill_19";
        GM.HealButton.normalSprite = "ui_skill_19";
        GM.AttackButtonSprite.spriteName = "ui_skill_19";
        GM.AttackButton.normalSprite = "ui_skill_19";
    }

    /// <summary>
    /// Refreshes each skill's ability, upgrade cost, cooldown and unlock data from the tables.
    /// Values are read at the next level (nSkillLevel + 1), and unlock flags are recomputed from
    /// the current stat levels, so it can be called again after stats change.
    /// </summary>
    public void SetSkillInitialize()
    {
        for (int i = 0; i < m_vHeroSkillData.Count; i++)
        {
            DefineStruct.HeroSkillUpgradeInfo info = GetSkillUpgradeInfoToLevel(i, m_vHeroSkillData[i].nSkillLevel + 1);
            switch ((SkillType)i)
            {
                case SkillType.AreaOfEffectAttack:
                case SkillType.GoldUp:
                    // These two skills keep their table ability as a fraction (25 becomes 0.25).
                    // The other listed skills keep the raw table value. Skills not listed keep
                    // their previous ability.
                    m_vHeroSkillData[i].fSkillAbility = info.nSkillAbility * 0.01f;
                    break;
                case SkillType.AttackUp:
                case SkillType.SuperAttack:
                case SkillType.AttackSpeedUp:
                case SkillType.HeroDefUp:
                case SkillType.CriticalUp:
                case SkillType.CriticalPercentUp:
                case SkillType.AreaOfEffectFreeze:
                case SkillType.SwordisAngry:
                    m_vHeroSkillData[i].fSkillAbility = info.nSkillAbility;
                    break;
            }
            m_vHeroSkillData[i].nSkillUpCost = info.nSkillUpCost;
            m_vHeroSkillData[i].nSkillCoolTime = info.nSkillCoolTime;
            m_vHeroSkillData[i].nUnlockCount = vHeroSkillInfo[i].nSkillUnlockCondition;
            m_vHeroSkillData[i].nSkillUnlockType = vHeroSkillInfo[i].nSkillUnlockType;
            switch ((HeroSkillUnlockType)m_vHeroSkillData[i].nSkillUnlockType)
            {
                // A skill unlocks once the matching stat level reaches nUnlockCount. An unknown
                // unlock type leaves the flag unchanged.
                case HeroSkillUnlockType.Att: m_vHeroSkillData[i].bSkillUnlockStateFlag = (m_vHeroSkillData[i].nUnlockCount <= m_nHeroAttLevel); break;
                case HeroSkillUnlockType.SwordAtt: m_vHeroSkillData[i].bSkillUnlockStateFlag = (m_vHeroSkillData[i].nUnlockCount <= m_nHeroSwordLevel); break;
                case HeroSkillUnlockType.Hp: m_vHeroSkillData[i].bSkillUnlockStateFlag = (m_vHeroSkillData[i].nUnlockCount <= m_nHeroHpLevel); break;
                case HeroSkillUnlockType.Def: m_vHeroSkillData[i].bSkillUnlockStateFlag = (m_vHeroSkillData[i].nUnlockCount <= m_nHeroDefLevel); break;
                case HeroSkillUnlockType.Critical: m_vHeroSkillData[i].bSkillUnlockStateFlag = (m_vHeroSkillData[i].nUnlockCount <= m_nHeroCriticalLevel); break;
                case HeroSkillUnlockType.Recovery: m_vHeroSkillData[i].bSkillUnlockStateFlag = (m_vHeroSkillData[i].nUnlockCount <= m_nHeroRecoveryLevel); break;
                default: break;
            }
        }
    }

    /// <summary>
    /// Linear search for the upgrade row matching both skill index and level. If none matches, it
    /// returns the table's first row, or a default struct when the table is empty, so callers
    /// always get a value.
    /// </summary>
    public DefineStruct.HeroSkillUpgradeInfo GetSkillUpgradeInfoToLevel(int index, int level)
    {
        DefineStruct.HeroSkillUpgradeInfo errorInfo;
        if (vHeroSkillUpgradeInfo.Count > 0)
            errorInfo = vHeroSkillUpgradeInfo[0];
        else
            errorInfo = new DefineStruct.HeroSkillUpgradeInfo();
        for (int i = 0; i < vHeroSkillUpgradeInfo.Count; i++)
        {
            if (vHeroSkillUpgradeInfo[i].nSkillIndex == index)
            {
                if (vHeroSkillUpgradeInfo[i].nSkillLevel == level)
                    return vHeroSkillUpgradeInfo[i];
            }
        }
        return errorInfo;
    }

    /// <summary>
    /// Ability value for a skill at a given level, taken straight from the table without the 0.01
    /// scaling used in SetSkillInitialize. It returns -1 when no row matches or the type is not in
    /// the listed set.
    /// </summary>
    public float GetSkillAbilityNow(int Type, int SkillLevel)
    {
        int errorInfo = -1;
        for (int i = 0; i < vHeroSkillUpgradeInfo.Count; i++)
        {
            if (vHeroSkillUpgradeInfo[i].nSkillIndex == Type)
            {
                if (vHeroSkillUpgradeInfo[i].nSkillLevel == SkillLevel)
                {
                    switch ((SkillType)Type)
                    {
                        case SkillType.AttackUp:
                        case SkillType.SuperAttack:
                        case SkillType.AttackSpeedUp:
                        case SkillType.HeroDefUp:
                        case SkillType.CriticalUp:
                        case SkillType.CriticalPercentUp:
                        case SkillType.AreaOfEffectAttack:
                        case SkillType.AreaOfEffectFreeze:
                        case SkillType.SwordisAngry:
                        case SkillType.GoldUp:
                            return vHeroSkillUpgradeInfo[i].nSkillAbility;
                    }
                }
            }
        }
        return errorInfo;
    }
}
