/*
 * Starts the whole game through GameRun.Start for each test, then calls DataManager, dm.GM and the
 * popups as the list cells and HUD buttons would, checking gold, levels, abilities and the hero's
 * stats. Effects that play out over frames, such as cool-downs and the super attack, are advanced
 * with Engine.Run and Engine.Step, while purely numeric rules are checked with no frames run. Most
 * tests read a cost or stat before acting, because the action changes it, and compare it
 * afterwards. The Engine collection keeps these tests from running in parallel with the others in
 * that collection, which share the game's static state.
 */
using System.Linq;
using DefineEnum;
using HDPopup;
using UnityEngine;
using Xunit;

// Growing the hero, driven as the list cells and the HUD buttons drive DataManager.
[Collection("Engine")]
public class GrowthTests
{
    /// <summary>
    /// Each test gets its DataManager from DataManager.instance, the one the started game set up,
    /// rather than building its own as the badge test does.
    /// </summary>
    static DataManager Game()
    {
        GameRun.Start();
        return DataManager.instance;
    }

    [Fact]
    public void StatLevelUpSpendsItsCostAndRaisesAttack()
    {
        DataManager dm = Game();
        long gold = dm.m_nGold, att = dm.HeroManager[0].Stat.Att;
        // The cost is read before the level-up because, as the last assertion shows, the next
        // level costs more.
        int cost = dm.GetHeroStatToUpgradeCostData(HeroStatType.Att);
        dm.CharacterStatLevelUp(HeroStatType.Att);
        Assert.Equal(2, dm.m_nHeroAttLevel);
        Assert.Equal(gold - cost, dm.m_nGold);
        // One level adds exactly HeroStatAttackAcc to the first hero's attack.
        Assert.Equal(att + CommonHeader.GetInstance().HeroStatAttackAcc, dm.HeroManager[0].Stat.Att);
        Assert.True(dm.GetHeroStatToUpgradeCostData(HeroStatType.Att) > cost);
    }

    [Fact]
    public void SkillUnlocksAtItsStatLevelThenUsesAndCoolsDown()
    {
        DataManager dm = Game();
        SkillButton golden = dm.GM.SkillButtonObject[(int)SkillType.GoldUp];
        // After three Heal raises GoldUp is still locked, so UseSkill leaves it unused. The fourth
        // raise below is the one that unlocks it.
        for (int i = 0; i < 3; i++) dm.CharacterStatLevelUp(HeroStatType.Heal);
        golden.UseSkill();
        Assert.False(dm.m_vHeroSkillData[(int)SkillType.GoldUp].bSkillUseFlag);
        dm.CharacterStatLevelUp(HeroStatType.Heal);
        Assert.False(golden.LockObject.activeSelf);
        Assert.True(golden.isComplete());

        golden.UseSkill();
        long gold = dm.m_nGold;
        // While GoldUp is in use, adding 100 gold yields more than 100.
        dm.AddGold(100);
        Assert.True(dm.m_nGold - gold > 100);
        // One unit short of the cool-down the skill still counts as in use, while its saved use
        // state already reads NotUse. Two more units carry it past the end, and the button is
        // ready again.
        Engine.Run(dm.m_vHeroSkillData[(int)SkillType.GoldUp].nSkillCoolTime - 1);
        Assert.True(dm.m_vHeroSkillData[(int)SkillType.GoldUp].bSkillUseFlag);
        Assert.Equal(SkillUseDataSaveState.NotUse, dm.vSkillUsedInfo[(int)SkillType.GoldUp].eNowUsedState);
        Engine.Run(2);
        Assert.False(dm.m_vHeroSkillData[(int)SkillType.GoldUp].bSkillUseFlag);
        Assert.True(golden.isComplete());
    }

    [Fact]
    public void BoughtFairiesGiveTheirAbilitiesAndLevelsRaiseThem()
    {
        DataManager dm = Game();
        // Buying Attaker fairy 2 puts it in use at once. Its AutoHeal ability of 1 is then read
        // through GetFairyAbility.
        dm.FairyBuy(FairyType.Attaker, 2);
        Assert.Equal(FairyState.Use, dm.vAttackerFairyInfo[2].ePurchaseState);
        Assert.Equal(1f, dm.GetFairyAbility(FairyType.Attaker, FairyAbilityType.AutoHeal));
        dm.FairyBuy(FairyType.Healer, 1);
        dm.LevelupFairy(FairyType.Healer, 1);
        // After one level-up, Healer fairy 1 gives 0.1 for AddHeal10Percent, compared to four
        // decimal places because it is a float.
        Assert.Equal(0.1f, dm.GetFairyAbility(FairyType.Healer, FairyAbilityType.AddHeal10Percent), 4);
    }

    [Fact]
    public void MaterialsUpgradeEquipmentIntoTheHerosStats()
    {
        DataManager dm = Game();
        long att = dm.HeroManager[0].Stat.Att;
        // Ten of material 0 raise the weapon from tier 0 to 1, use three materials (10 to 7) and
        // leave the armor at 0. Attack then grows by att times the weapon's ability, truncated to
        // long.
        dm.AddDropItem(0, 10);
        dm.EquipmentAutoUpgrade();
        Assert.Equal(1, dm.m_vEquipStorage[EquipmentType.Weapon]);
        Assert.Equal(0, dm.m_vEquipStorage[EquipmentType.Armor]);
        Assert.Equal(7, dm.GetDroptItemCount(0));
        Assert.Equal(att + (long)(att * dm.GetEquipAbility(0)), dm.HeroManager[0].Stat.Att);
        // At its last tier the weapon goes no further and keeps its materials.
        int last = dm.GetEquipDataCount(EquipmentType.Weapon) - 1;
        // The weapon is set straight to its last tier. A thousand more materials then bring the
        // count from 7 to 1007, and none are spent.
        dm.m_vEquipStorage[EquipmentType.Weapon] = last;
        dm.AddDropItem(0, 1000);
        dm.EquipmentAutoUpgrade();
        Assert.Equal(last, dm.m_vEquipStorage[EquipmentType.Weapon]);
        Assert.Equal(1007, dm.GetDroptItemCount(0));

        int items = dm.GetAllItemGetCount();
        // The material gamble adds a total between the two CommonHeader bounds, inclusive, since
        // Assert.InRange includes both ends.
        PopupManager.instance.CreatePopup(PopupType.EquipmentMaterialPopup).GetComponent<EquipmentMaterialPopup>()
            .GambleMaterial(CommonHeader.BuyMaterialGambleMin, CommonHeader.BuyMaterialGambleMax);
        Assert.InRange(dm.GetAllItemGetCount() - items, CommonHeader.BuyMaterialGambleMin, CommonHeader.BuyMaterialGambleMax);
    }

    [Fact]
    public void RunesLevelUpIntoTheHerosStats()
    {
        DataManager dm = Game();
        float speed = dm.HeroManager[0].Stat.AttSpeed;
        // Fifteen Speed runes and three RuneLevelup calls end at level 2 with no runes left, so
        // the calls between them spend all fifteen.
        dm.AddRune(RuneType.Speed, 15);
        for (int i = 0; i < 3; i++) dm.RuneLevelup(RuneType.Speed);
        Assert.Equal(2, dm.m_vRuneInfoList[RuneType.Speed].nRuneLevel);
        Assert.Equal(0, dm.m_vRuneInfoList[RuneType.Speed].nRuneValue);
        Assert.Equal(speed + dm.GetRuneAbillityValue(RuneType.Speed, 0), dm.HeroManager[0].Stat.AttSpeed);
        Assert.True(dm.GetRuneAbillityValue(RuneType.Speed, 0) > 0);

        PopupManager.instance.CreatePopup(PopupType.RuneBuyPopup).GetComponent<RuneBuyPopup>().GambleMaterial();
        // Only Speed ever received runes, and its count is back at 0, so the sum over all rune
        // types is exactly what the gamble gave.
        Assert.InRange(dm.m_vRuneInfoList.Values.Sum(r => r.nRuneValue), CommonHeader.BuyMaterialGambleMin, CommonHeader.BuyMaterialGambleMax);
    }

    // The auto upgrade buys the cheapest stat (Att on a tie) until none is affordable.
    [Fact]
    public void AutoUpgradeBuysTheCheapestStatsUntilGoldRunsShort()
    {
        DataManager dm = Game();
        // The gold covers exactly two CtPower levels and one Att level, with 10 left over that
        // buys nothing. The levels asserted below show the two CtPower buys on the critical level
        // (1 to 3) and Att at 2, with every other stat unchanged at 1.
        dm.m_nGold = dm.GetHeroStatToUpgradeCostData(HeroStatType.CtPower) + dm.GetHeroStatToUpgradeCostData(HeroStatType.CtPower, 1)
            + dm.GetHeroStatToUpgradeCostData(HeroStatType.Att) + 10;
        dm.GM.AutoUpgradeButtonClick();
        Assert.Equal(new[] { 2, 1, 1, 1, 3, 1 }, new[] { dm.m_nHeroAttLevel, dm.m_nHeroSwordLevel, dm.m_nHeroHpLevel,
            dm.m_nHeroDefLevel, dm.m_nHeroCriticalLevel, dm.m_nHeroRecoveryLevel });
        Assert.Equal(10, dm.m_nGold);
        // Once nothing is affordable, HeroStatAutoUpgrade returns false and spends nothing.
        Assert.False(dm.HeroStatAutoUpgrade());
        Assert.Equal(10, dm.m_nGold);
        Assert.Equal(2, dm.m_nHeroAttLevel);
    }

    [Fact]
    public void FairyQueenCutsUpgradeCostsToEightyPercent()
    {
        DataManager dm = Game();
        // Both costs are read before FairyQueen is owned, then compared with the same levels
        // after. The cut truncates: a cost of 13 becomes (int)10.4, which is 10.
        int att = dm.GetHeroStatToUpgradeCostData(HeroStatType.Att, 3), ct = dm.GetHeroStatToUpgradeCostData(HeroStatType.CtPower, 1);
        dm.m_vSpecialSkillItemList[SpecialSkillItemType.FairyQueen] = true;
        Assert.Equal((int)(att * 0.8f), dm.GetHeroStatToUpgradeCostData(HeroStatType.Att, 3));
        Assert.Equal((int)(ct * 0.8f), dm.GetHeroStatToUpgradeCostData(HeroStatType.CtPower, 1));
    }

    // A skill rises, and its ability with it, to one below its table's top level; upgrades need
    // it unlocked and affordable.
    [Fact]
    public void SkillUpgradeStopsBelowItsTopLevel()
    {
        DataManager dm = Game();
        dm.m_nGold = 1000000;
        float ability = dm.m_vHeroSkillData[9].fSkillAbility;
        Assert.False(dm.isSkillUpgradePossible());
        dm.CharacterStatLevelUp(HeroStatType.Heal, 4);
        dm.CheckSkillUnlock();
        Assert.True(dm.isSkillUpgradePossible());
        // The calls with levels 1 to SkillUpgradeMax[9] - 2 all succeed. With SkillUpgradeMax[9]
        // at 5, the calls with 1, 2 and 3 leave skill 9 at level 4, and the call with 4 is
        // refused.
        for (int level = 1; level < dm.SkillUpgradeMax[9] - 1; level++) Assert.True(dm.SkillUpgrade(9, level));
        Assert.True(dm.m_vHeroSkillData[9].fSkillAbility > ability);
        Assert.False(dm.SkillUpgrade(9, dm.SkillUpgradeMax[9] - 1));
        Assert.Equal(dm.SkillUpgradeMax[9] - 1, dm.m_vHeroSkillData[9].nSkillLevel);
        Assert.False(dm.isSkillUpgradePossible());

        // The auto upgrade passes over the topped skill even where it is the cheapest: with Power
        // Up's table costs twenty times higher, it buys one Power Up level.
        for (int k = 0; k < dm.vHeroSkillUpgradeInfo.Count; k++)
        {
            DefineStruct.HeroSkillUpgradeInfo row = dm.vHeroSkillUpgradeInfo[k];
            if (row.nSkillIndex == 0) row.nSkillUpCost *= 20;
            dm.vHeroSkillUpgradeInfo[k] = row;
        }
        // Four Att raises and CheckSkillUnlock unlock Power Up. SetSkillInitialize comes before
        // the gold is set from m_vHeroSkillData[0].nSkillUpCost.
        dm.CharacterStatLevelUp(HeroStatType.Att, 4);
        dm.CheckSkillUnlock();
        dm.SetSkillInitialize();
        dm.m_nGold = dm.m_vHeroSkillData[0].nSkillUpCost + 1000;
        dm.SkillAutoUpgrade();
        Assert.Equal(1, dm.m_vHeroSkillData[0].nSkillLevel);
        Assert.Equal(dm.SkillUpgradeMax[9] - 1, dm.m_vHeroSkillData[9].nSkillLevel);
        // Exactly one Power Up cost was spent and the 1000 over bought nothing, so the auto
        // upgrade passed over skill 9 although it was cheaper.
        Assert.Equal(1000, dm.m_nGold);
    }

    // The super attack stays in use until the hero's next blow or until the auto skill is turned
    // off; its cool-down goes on either way, and SkillTimeReset ends every cool-down.
    [Fact]
    public void SuperAttackEndsWithItsBlowOrWhenAutoSkillStops()
    {
        DataManager dm = Game();
        SkillButton super = dm.GM.SkillButtonObject[(int)SkillType.SuperAttack];
        // Four SwordAtt raises followed by CheckSkillUnlock unlock the super attack, which is used
        // before play goes on.
        dm.CharacterStatLevelUp(HeroStatType.SwordAtt, 4);
        dm.CheckSkillUnlock();
        super.UseSkill();
        Engine.Run(5);
        // After five units a StoryPopup is open. Closing it and pressing retry lets play resume,
        // so the super attack is still in use two units later.
        Object.FindObjectOfType<StoryPopup>().ClickCloseButton();
        dm.GM.ReTryButtonProcess();
        Engine.Run(2);
        Assert.True(dm.m_vHeroSkillData[(int)SkillType.SuperAttack].bSkillUseFlag);
        Engine.Run(6);
        // By the later run the hero's blow has ended the super attack, but its cool-down is still
        // running, so the button is not ready.
        Assert.False(dm.m_vHeroSkillData[(int)SkillType.SuperAttack].bSkillUseFlag);
        Assert.False(super.isComplete());

        dm.GM.SkillTimeReset();
        // One frame after SkillTimeReset the button is ready again.
        Engine.Step();
        Assert.True(super.isComplete());
        dm.GM.AutoSkillCheck();
        super.UseSkill();
        // This second AutoSkillCheck turns the auto skill off, which ends the super attack at once
        // with no blow landed.
        dm.GM.AutoSkillCheck();
        Assert.False(dm.m_vHeroSkillData[(int)SkillType.SuperAttack].bSkillUseFlag);
    }
}
