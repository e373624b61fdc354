/*
 * Taps the store cells, the package popup and the HUD buff buttons of a started game, then checks
 * stones, gold, buff timers and the popups that appear. Cell finds a store cell by its object
 * name. Click sets UIButton.current around a call, and Open counts active objects with a name, so
 * an error text or a package popup can be counted. A paid purchase succeeds only after
 * BillingStore.PayNextPurchase, and an ad's reward lands on the next engine step.
 */
using System.Linq;
using DefineEnum;
using HDStore;
using UnityEngine;
using Xunit;

// The store tab's cells (0-5 cash, 6 the gold chest, 10-14 buffs for gems, 15-19
// buffs for an ad, 20 materials for an ad), package popups, the buff timers and the HUD buff
// buttons, over the billing stand-in (unpaid) and the stand-in ad.
[Collection("Engine")]
public class StoreTests
{
    /// <summary>
    /// GameObject.Find returns null when no object has the name, so a missing cell throws here.
    /// </summary>
    static StoreCellObject Cell(int i) { return GameObject.Find("StoreCell" + i).GetComponent<StoreCellObject>(); }

    // As a tap does: the object's button is the one being clicked.
    static void Click(Component target, System.Action click)
    {
        UIButton.current = target.GetComponent<UIButton>();
        click();
        // Cleared afterwards, so a later call made without a tap does not see this button.
        UIButton.current = null;
    }

    /// <summary>
    /// Counts instead of testing for presence, so a duplicate popup shows up as 2.
    /// </summary>
    static int Open(string popup) { return Engine.Objects.Count(g => g.name == popup && g.activeInHierarchy); }

    [Fact]
    public void GemBuffSpendsStonesAndRunsOutWithItsTime()
    {
        GameMain main = GameRun.Start();
        DataManager dm = DataManager.instance;
        // With 30 stones, the speed buff at cell 13 takes 20 and leaves 10, which is too few for
        // cell 14.
        dm.m_nMagicStone = 30;

        Cell(13).BuyButtonClick();
        Assert.Equal(10, dm.m_nMagicStone);
        Assert.Equal(2f, dm.GameSpeed);
        Engine.Step();
        // One frame after the buy, the 30-minute buff shows 29:59.
        Assert.Equal("29:59", main.BuffButtonTimeLabel[(int)StoreBuffType.GameSpeed].text);

        Cell(14).BuyButtonClick();
        // Cell 14 costs more than the 10 stones left: no stones are taken, the gold buff does not
        // start, and a popup offers the store instead.
        Assert.Equal(10, dm.m_nMagicStone);
        Assert.False(dm.m_vStoreBuffData[(int)StoreBuffType.Gold].bUseFlag);
        Object.FindObjectOfType<GotoStorePopup>().ClickGotoStoreButton();
        Assert.Equal(ActiveTabType.Store, dm.m_eActiveTabType);

        // With its time cut to one second, the buff ends within 1.1 s of play. The label reads
        // OFF, and the speed falls back to 1.2.
        dm.m_vStoreBuffData[(int)StoreBuffType.GameSpeed].fTime = 1f;
        Engine.Run(1.1f);
        Assert.Equal("OFF", main.BuffButtonTimeLabel[(int)StoreBuffType.GameSpeed].text);
        Assert.Equal(1.2f, dm.GameSpeed, 4);
    }

    [Fact]
    public void CashPurchaseGrantsNothingUnlessPaid()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        int stones = dm.m_nMagicStone;

        // Unpaid, the purchase starts and sets m_bNowBuyFlag, then fails on the next frame. No
        // stones are added, an error text opens, and the buy flag, the indicator and the ad flag
        // are all cleared.
        Click(Cell(0), Cell(0).BuyButtonClick);
        Assert.True(StoreManager.instance.m_bNowBuyFlag);
        Engine.Step();
        Assert.Equal(stones, dm.m_nMagicStone);
        Assert.Equal(1, Open("TextPopup"));
        Assert.False(StoreManager.instance.m_bNowBuyFlag);
        Assert.False(Indicator.instance.m_bIndicatorFlag);
        Assert.False(dm.AdPlayFlag);

        // Once paid, cell 1 grants the stones listed in its vStoreCashInfo entry.
        BillingStore.PayNextPurchase();
        Click(Cell(1), Cell(1).BuyButtonClick);
        Engine.Step();
        Assert.Equal(stones + dm.vStoreCashInfo[1].nRewardMagicStone, dm.m_nMagicStone);
    }

    [Fact]
    public void AdBuffStartsWhenTheAdEnds()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        int items = dm.GetAllItemGetCount();
        // Cell 20's ad gives a random number of materials between the gamble bounds.
        Cell(20).BuyButtonClick();
        Engine.Step();
        Assert.InRange(dm.GetAllItemGetCount() - items, CommonHeader.BuyMaterialGambleMin, CommonHeader.BuyMaterialGambleMax);

        // An ad buff waits for its ad: AdPlayFlag stays set until the next frame, and only then
        // does auto-heal start, with the full time from vStoreBuffInfo entry 7, the entry that
        // matches cell 17.
        Cell(17).BuyButtonClick();
        Assert.True(dm.AdPlayFlag);
        Engine.Step();
        Assert.False(dm.AdPlayFlag);
        Assert.True(dm.m_vStoreBuffData[(int)StoreBuffType.AutoHeal].bUseFlag);
        Assert.Equal(dm.vStoreBuffInfo[7].nTime, dm.m_vStoreBuffData[(int)StoreBuffType.AutoHeal].fTime, 0);
    }

    [Fact]
    public void GoldChestPaysTheGoldItsCellShows()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        // 50 stones, all of which the gold chest takes.
        dm.m_nMagicStone = 50;
        long gold = dm.m_nGold;

        Cell(6).BuyButtonClick();
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Object.FindObjectOfType<GoldBuyPopup>().ClickYesButton();
        Assert.Equal(0, dm.m_nMagicStone);
        Assert.True(dm.m_nGold > gold);
        // The cell's text then shows the gold just received, formatted into the localized comment.
        Assert.Equal(string.Format(HDTextLanguage.TextManager.instance.GetText("StoreCell_GoldTreasureComment"), dm.m_nGold - gold), Cell(6).TextLabel.text);
        // The complete flag is clear again once the gold has been paid.
        Assert.False(dm.GoldBuyCompleteFlag);
    }

    [Fact]
    public void HudBuffButtonsAdAddsItsTimeAndItsExtendOfferAddsMore()
    {
        GameMain main = GameRun.Start();
        DataManager dm = DataManager.instance;
        int speed = (int)StoreBuffType.GameSpeed, ad = CommonHeader.GetInstance().AdBuffTime;

        // BuffButtonClick3 opens the ad offer for the game-speed buff, and that ad sets AdBuffTime
        // seconds.
        main.BuffButtonClick3();
        Object.FindObjectOfType<BuffAdPopup>().ClickWatchButton();
        Engine.Step();
        Assert.Equal(ad, dm.m_vStoreBuffData[speed].fTime, 0);
        Assert.Equal(2f, dm.GameSpeed);

        // Under 30 s with the tabs hidden the extend offer shows; its ad adds the bonus as well.
        main.ClickHideTab();
        // 29 s is under the 30 s threshold, so with the tabs hidden the extend offer appears for
        // this buff.
        dm.m_vStoreBuffData[speed].fTime = 29f;
        Engine.Step();
        Assert.True(main.BuffAddPopup[speed].activeSelf);
        main.BuffButtonClick3();
        Object.FindObjectOfType<BuffAdPopup>().ClickWatchButton();
        // No ad is ready while one plays.
        main.BuffButtonClick3();
        Object.FindObjectsOfType<BuffAdPopup>().Last().ClickWatchButton();
        Assert.Equal(1, Open("TextPopup"));
        Engine.Step();
        // The expected time is 29 + AdBuffTime + this buff's AddBuffTime bonus.
        Assert.Equal(29f + ad + CommonHeader.GetInstance().AddBuffTime[speed], dm.m_vStoreBuffData[speed].fTime, 0);
    }

    [Fact]
    public void PackagePurchaseGrantsNothingUnlessPaid()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        var popup = HDPopup.PopupManager.instance.CreatePopup(PopupType.PackagePopup).GetComponent<PackagePopup>();
        popup.PackageSetting(dm.vPackageProductData[(int)PackageProductType.FairyPackage2]);
        long gold = dm.m_nGold;

        // Unpaid: no gold is added, an error text opens, and the package popup stays open for
        // another try.
        Click(popup, popup.BuyPackage);
        Engine.Step();
        Assert.Equal(gold, dm.m_nGold);
        Assert.Equal(1, Open("TextPopup"));
        Assert.Equal(1, Open("PackagePopup"));

        BillingStore.PayNextPurchase();
        Click(popup, popup.BuyPackage);
        Engine.Step();
        // Once paid, FairyPackage2 gives 500,000 gold and starts the auto-sword buff.
        Assert.Equal(gold + 500000, dm.m_nGold);
        Assert.True(dm.m_vStoreBuffData[(int)StoreBuffType.AutoSword].bUseFlag);
    }


    [Fact]
    public void AdBonusTimeCountsFromTheSecondAdOfOneRun()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        int gold = (int)StoreBuffType.Gold, bonus = CommonHeader.GetInstance().AddBuffTime[gold];

        // The first ad adds 100, the second ad in the same run adds 100 plus the bonus, and the
        // gem use adds a plain 100, giving 300 + bonus.
        dm.UseBuffItem(StoreBuffType.Gold, 100, true);
        dm.UseBuffItem(StoreBuffType.Gold, 100, true);
        dm.UseBuffItem(StoreBuffType.Gold, 100, false);
        Assert.Equal(300 + bonus, dm.m_vStoreBuffData[gold].fTime, 1);

        // Letting the buff run out ends the run, so the next ad counts as a first one: 100, with
        // no bonus.
        dm.m_vStoreBuffData[gold].fTime = 0.5f;
        Engine.Run(1f);
        dm.UseBuffItem(StoreBuffType.Gold, 100, true);
        Assert.Equal(100, dm.m_vStoreBuffData[gold].fTime, 1);
    }

    [Fact]
    public void OutsideKoreaEachBuffsAdWaitsItsOwnLimit()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        // With a US country code, the per-buff ad limit applies.
        dm.m_eCountryCode = HDCountryCode.US;

        Cell(16).BuyButtonClick();
        Engine.Step();
        // Cell 16's ad buff lasts 60 s.
        Assert.Equal(60, dm.m_vStoreBuffData[(int)StoreBuffType.AutoSword].fTime, 0);

        // Tapped again at once: no ad plays, and a text gives the ten-minute wait.
        Cell(16).BuyButtonClick();
        Assert.False(dm.AdPlayFlag);
        Assert.Equal("Next ad in 10 min 0 s.", GameObject.Find("TextPopup").transform.FindChild("TextLabel").GetComponent<UILabel>().text);

        // Cell 18's buff has its own limit, so its ad still plays.
        Cell(18).BuyButtonClick();
        Assert.True(dm.AdPlayFlag);
    }

    [Fact]
    public void PackageOffersFollowEquipmentLevelAndWhatIsOwned()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;

        // Level 6 has no package (-1), and level 7 offers the first one. At level 70 the offer is
        // 3 until that package is owned, and then it drops to 2.
        Assert.Equal(-1, dm.GetPackageProduct(6));
        Assert.Equal(0, dm.GetPackageProduct(7));
        Assert.Equal(3, dm.GetPackageProduct(70));
        dm.vPackageProductData[3].bPackageBuyFlag = true;
        Assert.Equal(2, dm.GetPackageProduct(70));

        // The fairy package stays on sale while one attacker fairy is open. A healer fairy in use
        // stops it.
        Assert.True(dm.GetFairyPackageBuyPossible());
        dm.vAttackerFairyInfo[1].ePurchaseState = FairyState.Open;
        Assert.True(dm.GetFairyPackageBuyPossible());
        dm.vHealerFairyInfo[1].ePurchaseState = FairyState.Use;
        Assert.False(dm.GetFairyPackageBuyPossible());

        Assert.True(dm.GetSpecialFairyPackageBuyPossible(SpecialSkillItemType.RichCat));
        dm.m_vSpecialSkillItemList[SpecialSkillItemType.RichCat] = true;
        Assert.False(dm.GetSpecialFairyPackageBuyPossible(SpecialSkillItemType.RichCat));

        // The package popup needs 600 s of total play: 599 is refused and 600 is allowed.
        dm.TotalPlayTime = 599;
        Assert.False(dm.GetPackagePopupActivePossible());
        dm.TotalPlayTime = 600;
        Assert.True(dm.GetPackagePopupActivePossible());

        // A tier package's upgrades are priced from the stat's next level on.
        dm.CharacterStatLevelUp(HeroStatType.Att, 9);
        Assert.Equal(dm.GetHeroStatToUpgradeCostData(HeroStatType.Att) + dm.GetHeroStatToUpgradeCostData(HeroStatType.Att, 1),
            dm.GetHowManyGoldStatUpgrade(HeroStatType.Att, 2));
    }
}
