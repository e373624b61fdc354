/*
 * Drives one reusable row of the store list. StoreCellData says which kind of product a row is and
 * carries its buff or cash record. UpdateData paints labels and sprites for that kind, and
 * BuyButtonClick runs the matching purchase. Every path reads the m_nCellData set by the last
 * UpdateData, so UpdateData must run before any click, LateUpdate or callback. Magic-stone
 * purchases are checked and spent through DataManager at once, while real-money buys and rewarded
 * ads finish later in PurchaseDelegator or OnAdsShowResultCallBack. Gold rows also rebuild their
 * text each frame when the last played wave changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameDataEncoding;
using System.Text;
using LitJson;
using HDTextLanguage;
using HDStore;
using HDPopup;

/// <summary>
/// Payload handed to a reused cell. eType picks which of the two records UpdateData and
/// BuyButtonClick read: Cash rows use only CashInfo, and every other type reads BuffInfo, so the
/// other record is left unset.
/// </summary>
public class StoreCellData : IReuseCellData
{
    public DefineEnum.StoreType eType;
    public DefineStruct.StoreBuffInfo BuffInfo;
    public DefineStruct.StoreCashInfo CashInfo;
}

public class StoreCellObject : UIReuseScrollViewCell
{
    /// <summary>
    /// Data of the row currently shown. It is replaced on each UpdateData because the grid reuses
    /// this object for different rows, so handlers always act on the latest row.
    /// </summary>
    StoreCellData m_nCellData;

    public UILabel PriceLabel;
    public UILabel TextLabel;
    public UILabel ProductLabel;
    public UISprite ProductSprite;
    public UISprite BackgroundSprite;
    public UISprite ProductBackgroundSprite;

    public UISprite BonusSprite;
    public UILabel BonusPercentLabel;

    string Korean = "₩1,000";

    //refreshValue
    int LastWaveRefresh;
    /// <summary>
    /// Gold cached for the Gold row. It is recomputed only when m_nLastPlayWave differs from
    /// LastWaveRefresh, so the product of last-wave gold and StoreBuyGoldAcc is not rebuilt every
    /// frame.
    /// </summary>
    int Gold;
    /// <summary>
    /// Reused buffer for the Buff row text, cleared before each use in UpdateData.
    /// </summary>
    StringBuilder sb;

    /// <summary>
    /// Creates the buffer and applies the TextManager font to the labels once, before any
    /// UpdateData can write text into them.
    /// </summary>
    void Awake()
    {
        sb = new StringBuilder();
        TextManager.instance.SetFont(PriceLabel);
        TextManager.instance.SetFont(TextLabel);
        TextManager.instance.SetFont(ProductLabel);
        TextManager.instance.SetFont(BonusPercentLabel);
    }

    /// <summary>
    /// Keeps the Gold row text current while the cell stays on screen. When the last played wave
    /// changes, Gold is recomputed and the text is rebuilt without waiting for another UpdateData.
    /// Other row types do nothing here.
    /// </summary>
    void LateUpdate()
    {
        if (m_nCellData.eType == DefineEnum.StoreType.Gold)
        {
            if(LastWaveRefresh != DataManager.instance.m_nLastPlayWave)
            {
                LastWaveRefresh = DataManager.instance.m_nLastPlayWave;
                // The multiplier is cast to int before multiplying, so any fractional part is
                // dropped. For example, 300 gold with StoreBuyGoldAcc 2.0 gives 600, and with 2.5
                // it also gives 600.
                Gold = DataManager.instance.GetLastWaveTotalGold() * (int)CommonHeader.GetInstance().StoreBuyGoldAcc;
                TextLabel.text = string.Format(TextManager.instance.GetText("StoreCell_GoldTreasureComment"), Gold);
            }
        }
        
    }

    /// <summary>
    /// Repaints this cell for the row it now shows. Because the object is reused, each branch sets
    /// the labels, sprites and bonus badge visibility it needs rather than relying on what a
    /// previous row left behind.
    /// </summary>
    public override void UpdateData( IReuseCellData CellData )
    {
        StoreCellData Item = CellData as StoreCellData;
        // Anything other than StoreCellData, including null, is ignored, and m_nCellData keeps its
        // previous row.
        if( Item == null ) return;
        m_nCellData = Item;

        switch (m_nCellData.eType)
        {
            case DefineEnum.StoreType.Cash:
                ProductLabel.text = TextManager.instance.GetText("Common_MagicStone");
                // The placeholders get base stones, bonus stones and their sum. For example, base
                // 100 with reward 20 fills in 100, 20 and 120.
                TextLabel.text = string.Format(TextManager.instance.GetText("StoreCell_MagicStoneBonusText"), m_nCellData.CashInfo.nCashBase, m_nCellData.CashInfo.nRewardMagicStone, m_nCellData.CashInfo.nRewardMagicStone + m_nCellData.CashInfo.nCashBase);
                // Cash rows are the only ones that show the bonus badge; every other branch hides
                // it again.
                BonusSprite.gameObject.SetActive(true);
                BonusPercentLabel.text = string.Format(TextManager.instance.GetText("StoreCell_AccGetText"));
                // Price text follows the same order in every region. It uses the store's localized
                // price when Purchaser is initialized and returns a non-empty string, and
                // otherwise a value from the table data. Only the fallback differs by region.
                if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.KR)
                {
                    if (Purchaser.Instance.IsInitialized())
                    {
                        // nIndex is cast straight to Purchaser.IAPProduct, so the cash table order
                        // has to line up with that enum.
                        if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)m_nCellData.CashInfo.nIndex)))
                        {
                            PriceLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)m_nCellData.CashInfo.nIndex);
                        }
                        else
                        {
                            // Korean fallback: the integer price followed by the localized
                            // currency text.
                            PriceLabel.text = m_nCellData.CashInfo.nPriceToAndroid + TextManager.instance.GetText("Common_Money");
                        }
                    }
                    else
                    {
                        PriceLabel.text = m_nCellData.CashInfo.nPriceToAndroid + TextManager.instance.GetText("Common_Money");
                    }
                }
                else
                {                    
                    if (Purchaser.Instance.IsInitialized())
                    {
                        if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)m_nCellData.CashInfo.nIndex)))
                        {
                            PriceLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)m_nCellData.CashInfo.nIndex);
                        }
                        else
                        {
                            // Two decimals are always shown, so 0.99 stays 0.99 and 1.5 becomes
                            // 1.50.
                            PriceLabel.text = string.Format("{0:0.00}", m_nCellData.CashInfo.fPriceToAndroidUS) + TextManager.instance.GetText("Common_Money");
                        }
                    }
                    else
                    {
                        //fallback 
                        PriceLabel.text = "￥" + CommonHeader.ShopCost[m_nCellData.CashInfo.nIndex];
                    }
                }

                ProductSprite.spriteName = "ui_store_8";
                // Sprite names are written only when they differ from the current ones. The same
                // check appears in every branch.
                if (!BackgroundSprite.spriteName.Equals("ui_hud_9"))
                {
                    BackgroundSprite.spriteName = "ui_hud_9";
                }
                if (!ProductBackgroundSprite.spriteName.Equals("ui_store_2"))
                {
                    ProductBackgroundSprite.spriteName = "ui_store_2";
                }

                break;

            case DefineEnum.StoreType.Equipment:
                // Equipment appears twice in the list. With the Cash type it is bought for nPrice
                // magic stones; otherwise the price label shows the ad button text. Both rows
                // share the icon and backgrounds and differ only in price and comment text.
                if (m_nCellData.BuffInfo.nType == DefineEnum.BuffBuyType.Cash)
                {
                    ProductLabel.text = TextManager.instance.GetText("StoreCell_BuyEquipMaterialText");
                    PriceLabel.text = m_nCellData.BuffInfo.nPrice + TextManager.instance.GetText("Common_MagicStone");
                    ProductSprite.spriteName = "ui_store_13";
                    if (!BackgroundSprite.spriteName.Equals("ui_store_12"))
                    {
                        BackgroundSprite.spriteName = "ui_store_12";
                    }
                    if (!ProductBackgroundSprite.spriteName.Equals("ui_store_9"))
                    {
                        ProductBackgroundSprite.spriteName = "ui_store_9";
                    }
                    TextLabel.text = TextManager.instance.GetText("StoreCellEquipmentmaterial");
                    BonusSprite.gameObject.SetActive(false);
                }
                else
                {
                    ProductLabel.text = TextManager.instance.GetText("StoreCell_BuyEquipMaterialText");
                    PriceLabel.text = TextManager.instance.GetText("TreasurePopup_ButtonText2");
                    ProductSprite.spriteName = "ui_store_13";
                    if (!BackgroundSprite.spriteName.Equals("ui_store_12"))
                    {
                        BackgroundSprite.spriteName = "ui_store_12";
                    }
                    if (!ProductBackgroundSprite.spriteName.Equals("ui_store_9"))
                    {
                        ProductBackgroundSprite.spriteName = "ui_store_9";
                    }
                    TextLabel.text = TextManager.instance.GetText("StoreCellEquipmentmaterialAD");
                    BonusSprite.gameObject.SetActive(false);
                }                
                break;
            case DefineEnum.StoreType.Ticket:
                ProductLabel.text = TextManager.instance.GetText("Store_TicketTitle");
                PriceLabel.text = CommonHeader.GetInstance().TicketMagicStone + TextManager.instance.GetText("Common_MagicStone");
                ProductSprite.spriteName = "ui_store_15";
                if (!BackgroundSprite.spriteName.Equals("ui_store_12"))
                {
                    BackgroundSprite.spriteName = "ui_store_12";
                }
                if (!ProductBackgroundSprite.spriteName.Equals("ui_store_9"))
                {
                    ProductBackgroundSprite.spriteName = "ui_store_9";
                }

                // Picks the world-boss record from the last played wave, giving an index of
                // ceil(wave / 100) - 1. Wave 250 gives ceil(2.5) + 1 = 4 and index 2; wave 100
                // gives 2 and index 0. The index is non-negative only from wave 1 up.
                // BuyButtonClick repeats this formula, so the shown amount matches what is
                // granted.
                int WorldBossCountOffset = Mathf.CeilToInt(DataManager.instance.m_nLastPlayWave / 100f) + 1;
                // The offered tickets are twice that boss's nNeedTicketValue.
                int TicketValue = DataManager.instance.vWorldBossMonsterInfo[WorldBossCountOffset - 2].nNeedTicketValue * 2;

                TextLabel.text = string.Format(TextManager.instance.GetText("Store_TicketComment"), TicketValue);
                BonusSprite.gameObject.SetActive(false);
                break;
            case DefineEnum.StoreType.Rune:
                ProductLabel.text = TextManager.instance.GetText("Store_RuneTitle");
                PriceLabel.text = CommonHeader.GetInstance().RuneMagicStone + TextManager.instance.GetText("Common_MagicStone");
                ProductSprite.spriteName = "ui_store_14";
                if (!BackgroundSprite.spriteName.Equals("ui_store_12"))
                {
                    BackgroundSprite.spriteName = "ui_store_12";
                }
                if (!ProductBackgroundSprite.spriteName.Equals("ui_store_9"))
                {
                    ProductBackgroundSprite.spriteName = "ui_store_9";
                }
                TextLabel.text = TextManager.instance.GetText("Store_RuneComment");
                BonusSprite.gameObject.SetActive(false);
                break;
            case DefineEnum.StoreType.Gold:
                // The Gold price comes from BuffInfo.nPrice, unlike Ticket and Rune, whose prices
                // come from CommonHeader.
                ProductLabel.text = TextManager.instance.GetText("StoreCell_GoldTreasureOpenText");
                PriceLabel.text = m_nCellData.BuffInfo.nPrice + TextManager.instance.GetText("Common_MagicStone");
                ProductSprite.spriteName = "ui_store_10";
                if (!BackgroundSprite.spriteName.Equals("ui_hud_9"))
                {
                    BackgroundSprite.spriteName = "ui_hud_9";
                }
                if (!ProductBackgroundSprite.spriteName.Equals("ui_store_2"))
                {
                    ProductBackgroundSprite.spriteName = "ui_store_2";
                }

                // Same wave check as LateUpdate. The text is written here either way, so a reused
                // cell never keeps another row's comment.
                if (LastWaveRefresh != DataManager.instance.m_nLastPlayWave)
                {
                    LastWaveRefresh = DataManager.instance.m_nLastPlayWave;
                    Gold = DataManager.instance.GetLastWaveTotalGold() * (int)CommonHeader.GetInstance().StoreBuyGoldAcc;
                }
                TextLabel.text = string.Format(TextManager.instance.GetText("StoreCell_GoldTreasureComment"), Gold);

                BonusSprite.gameObject.SetActive(false);

                break;
            case DefineEnum.StoreType.Buff:
                // strBuffName and strBuffText are text keys resolved by TextManager, not display
                // text.
                ProductLabel.text = TextManager.instance.GetText(m_nCellData.BuffInfo.strBuffName);

                // Clears the shared builder so text from the previous row does not carry over.
                sb.Remove(0, sb.Length);
                // The comment is wrapped in an NGUI colour tag, which is closed by [-] after the
                // text.
                sb.Append("[683024]");
                // The value placed into the buff text is 3 in Korea and 1 elsewhere.
                if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.KR)
                {
                    sb.Append(string.Format(TextManager.instance.GetText(m_nCellData.BuffInfo.strBuffText), 3));
                }
                else
                {
                    sb.Append(string.Format(TextManager.instance.GetText(m_nCellData.BuffInfo.strBuffText), 1));
                }
                sb.Append("[-]");
                TextLabel.text = sb.ToString();

                // nIndex modulo 5 picks the icon, so an index and that index plus 5 share one
                // icon. The ad paths in this class use nIndex - 5 as the buff type, while paid
                // buys cast nIndex directly. An index that maps to no case keeps the previous
                // row's icon.
                switch ((DefineEnum.StoreBuffType)(m_nCellData.BuffInfo.nIndex % 5))  
                {
                    case DefineEnum.StoreBuffType.AutoSword:
                        ProductSprite.spriteName = "ui_store_4";
                        break;
                    case DefineEnum.StoreBuffType.AutoHeal:
                        ProductSprite.spriteName = "ui_store_5";
                        break;
                    case DefineEnum.StoreBuffType.AutoSkill:
                        ProductSprite.spriteName = "ui_store_3";
                        break;
                    case DefineEnum.StoreBuffType.GameSpeed:
                        ProductSprite.spriteName = "ui_store_6";
                        break;
                    case DefineEnum.StoreBuffType.Gold:
                        ProductSprite.spriteName = "ui_store_7";
                        break;
                }

                // Ad buffs show the ad button text instead of a stone price.
                if (m_nCellData.BuffInfo.nType == DefineEnum.BuffBuyType.Ad)
                {
                    PriceLabel.text = TextManager.instance.GetText("TreasurePopup_ButtonText2");
                }
                else
                {
                    PriceLabel.text = m_nCellData.BuffInfo.nPrice + TextManager.instance.GetText("Common_MagicStone");
                }

                if (!BackgroundSprite.spriteName.Equals("ui_hud_9"))
                {
                    BackgroundSprite.spriteName = "ui_hud_9";
                }
                if (!ProductBackgroundSprite.spriteName.Equals("ui_store_2"))
                {
                    ProductBackgroundSprite.spriteName = "ui_store_2";
                }

                BonusSprite.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Result handler for a real-money purchase. The reward comes from the CashInfo of the row this
    /// cell shows when the result arrives. Success credits nRewardMagicStone through DataManager;
    /// failure shows a text popup.
    /// </summary>
    public void PurchaseDelegator( Purchaser.IAPProduct product, bool succeed )
    {
        if (succeed)
        {
            DataManager.instance.AddMagicStone(m_nCellData.CashInfo.nRewardMagicStone, true);
        }
        else
        {
           PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("StoreCell_FailedText"));
        }
    }

    /// <summary>
    /// Runs the purchase for the row type. Magic-stone items check the balance, spend it and grant
    /// the item within this call. Real-money and ad purchases only start here and complete in a
    /// callback.
    /// </summary>
    public void BuyButtonClick()
    {
        switch (m_nCellData.eType)
        {
            case DefineEnum.StoreType.Cash:

                // Without an initialized store, no purchase is started and the user gets a popup.
                if (!Purchaser.Instance.IsInitialized())
                {
                    PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("Popup_StorePurchasingUnavailableText"));
                    return;
                }

                // State is set in this order before BuyProduct: busy indicator, StoreManager buy
                // flag and purchase delegate, then AdPlayFlag. All of it is in place before the
                // store is asked to buy.
                Indicator.instance.SetIndicator(true);
                StoreManager.instance.m_bNowBuyFlag = true;
                StoreManager.instance.SetPurchaseDelegate();
                DataManager.instance.AdPlayFlag = true;
                Purchaser.Instance.BuyProduct((Purchaser.IAPProduct)m_nCellData.CashInfo.nIndex);
                break;
            case DefineEnum.StoreType.Buff: 
                if (m_nCellData.BuffInfo.nType == DefineEnum.BuffBuyType.Ad)
                {
                    // Korea shows the ad at once. Other regions first check a per-buff cooldown,
                    // keyed by nIndex - 5.
                    if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.KR)
                    {
                        // ShowAd returns false when no ad can be shown. AdPlayFlag is raised only
                        // when the ad started, and OnAdsShowResultCallBack lowers it.
                        bool bShowAdle = AdsManager.Instance.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack);
                        if (bShowAdle == true)
                        {
                            DataManager.instance.AdPlayFlag = true;
                        }
                        else
                        {
                            PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("ADImpossible"));
                        }
                    }
                    else
                    {
                        if (DataManager.instance.getAdViewPossibleFlag(m_nCellData.BuffInfo.nIndex-5))
                        {
                            bool bShowAdle = AdsManager.Instance.ShowAd(AdsManager.ADProducts.DontCare, OnAdsShowResultCallBack);
                            if (bShowAdle == true)
                            {
                                DataManager.instance.AdPlayFlag = true;
                            }
                            else
                            {
                                PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("ADImpossible"));
                            }
                        }
                        else
                        {
                            // The cooldown message uses the Minutes and Seconds parts of the wait,
                            // so 125 seconds shows 2 and 5. Whole hours are in neither value, so
                            // 3725 seconds also shows 2 and 5.
                            TimeSpan Wait = TimeSpan.FromSeconds(DataManager.instance.getAdWaitMinTime(m_nCellData.BuffInfo.nIndex-5));
                            PopupManager.instance.CreateTextPopup(string.Format(TextManager.instance.GetText("Ad_TimeLImitText"), Wait.Minutes, Wait.Seconds));
                        }
                    }
                }
                else
                {
                    // The balance check uses <=, so an exact balance is enough. Stones are spent
                    // before the buff is applied.
                    if (m_nCellData.BuffInfo.nPrice <= DataManager.instance.m_nMagicStone)
                    {
                        DataManager.instance.UseMagicStone(m_nCellData.BuffInfo.nPrice);
                        // Paid buffs cast nIndex directly to the buff type, unlike the ad path,
                        // which subtracts 5.
                        DataManager.instance.UseBuffItem((DefineEnum.StoreBuffType)m_nCellData.BuffInfo.nIndex, m_nCellData.BuffInfo.nTime, false);

                        // Logs one analytics event per buff type; types without a case log
                        // nothing.
                        switch ((DefineEnum.StoreBuffType)m_nCellData.BuffInfo.nIndex)
                        {
                            case DefineEnum.StoreBuffType.AutoSword:
                                {
                                    HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_BUFF, LogEventDetail.BUFF_AUTOATTACK);
                                    break;
                                }
                                
                            case DefineEnum.StoreBuffType.GameSpeed:
                                {
                                    HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_BUFF, LogEventDetail.BUFF_SPEED2X);
                                    break;
                                }                                
                            case DefineEnum.StoreBuffType.AutoHeal:
                                {
                                    HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_BUFF, LogEventDetail.BUFF_AUTOHEAL);
                                    break;
                                }
                            case DefineEnum.StoreBuffType.Gold:
                                {
                                    HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_BUFF, LogEventDetail.BUFF_GOLD2X);
                                    break;
                                }                                
                            case DefineEnum.StoreBuffType.AutoSkill:
                                {
                                    HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_BUFF, LogEventDetail.BUFF_AUTOSKILL);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // A short balance opens the go-to-store popup here, while the other row
                        // types show a text popup.
                        PopupManager.instance.CreatePopup(DefineEnum.PopupType.GotoStorePopup);
                    }
                }
                break;
            case DefineEnum.StoreType.Equipment:
                // The Cash type spends nPrice and opens the material popup with the CommonHeader
                // gamble range. The other type plays an AppLovin rewarded interstitial if one is
                // ready.
                if (m_nCellData.BuffInfo.nType == DefineEnum.BuffBuyType.Cash)
                {
                    if (m_nCellData.BuffInfo.nPrice <= DataManager.instance.m_nMagicStone)
                    {
                        DataManager.instance.UseMagicStone(m_nCellData.BuffInfo.nPrice);

                        GameObject Popup1 = PopupManager.instance.CreatePopup(DefineEnum.PopupType.EquipmentMaterialPopup);
                        Popup1.GetComponent<EquipmentMaterialPopup>().GambleMaterial(CommonHeader.BuyMaterialGambleMin, CommonHeader.BuyMaterialGambleMax);
                    }
                    else
                    {
                        PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("MagicStoneLack"));
                    }
                }
                else if (AppLovin.IsIncentInterstitialReady())
                {
                    AppLovin.ShowRewardedInterstitial();
                }
                else
                {
                    PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("ADImpossible"));
                }
                
                break;
            case DefineEnum.StoreType.Ticket:
                // The ticket price comes from CommonHeader.TicketMagicStone. The amount uses the
                // same wave formula as UpdateData, so it matches the displayed value.
                if (CommonHeader.GetInstance().TicketMagicStone <= DataManager.instance.m_nMagicStone)
                {
                    DataManager.instance.UseMagicStone(CommonHeader.GetInstance().TicketMagicStone);
                    int WorldBossCountOffset = Mathf.CeilToInt(DataManager.instance.m_nLastPlayWave / 100f) + 1;
                    int TicketValue = DataManager.instance.vWorldBossMonsterInfo[WorldBossCountOffset - 2].nNeedTicketValue * 2;

                    PopupManager.instance.CreateTextPopup(string.Format(TextManager.instance.GetText("BuyTicketText"),TicketValue));
                    // The popup is created before the tickets are added; both use the TicketValue
                    // computed after spending.
                    DataManager.instance.AddTicket(TicketValue, true);
                }
                else
                {
                    PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("MagicStoneLack"));
                }               
                break;
            case DefineEnum.StoreType.Rune:
                // The rune purchase spends CommonHeader.RuneMagicStone and then opens the popup
                // that rolls the rune.
                if (CommonHeader.GetInstance().RuneMagicStone <= DataManager.instance.m_nMagicStone)
                {
                    DataManager.instance.UseMagicStone(CommonHeader.GetInstance().RuneMagicStone);

                    GameObject Popup1 = PopupManager.instance.CreatePopup(DefineEnum.PopupType.RuneBuyPopup);
                    Popup1.GetComponent<RuneBuyPopup>().GambleMaterial();
                }
                else
                {
                    PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("MagicStoneLack"));
                }
                break;
            case DefineEnum.StoreType.Gold:
                // Gold charges BuffInfo.nPrice and its nType is not checked, so this row is always
                // a magic-stone purchase.
                if (m_nCellData.BuffInfo.nPrice <= DataManager.instance.m_nMagicStone)
                {
                    DataManager.instance.UseMagicStone(m_nCellData.BuffInfo.nPrice);
                    PopupManager.instance.CreatePopup(DefineEnum.PopupType.GoldBuyPopup);
                    HDLogger.Instance.Event(LogEventCategory.GEM, LogEventItem.PURCHASE_GOLD, LogEventDetail.NONE);
                }
                else
                {
                    PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("MagicStoneLack"));
                }
                break;
        }
    }

    /// <summary>
    /// Ad result for Buff rows. Only a finished ad grants anything: first an achievement count,
    /// then the buff given by nIndex - 5. Korea applies nTime with the last argument true; other
    /// regions record the cooldown first and apply 60 with false.
    /// </summary>
    private void OnAdsShowResultCallBack(bool finished)
    {
        if (finished == true)
        {
            DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.WatchAD);

            if (DataManager.instance.m_eCountryCode == DefineEnum.HDCountryCode.KR)
            {
                DataManager.instance.UseBuffItem((DefineEnum.StoreBuffType)(m_nCellData.BuffInfo.nIndex - 5), m_nCellData.BuffInfo.nTime, true);
            }
            else
            {
                // The cooldown is recorded only on the non-Korean path, matching the check done
                // only there in BuyButtonClick.
                DataManager.instance.setAdLimitTime(m_nCellData.BuffInfo.nIndex - 5);
                DataManager.instance.UseBuffItem((DefineEnum.StoreBuffType)(m_nCellData.BuffInfo.nIndex - 5), 60, false);
            }

            // Logs an ads-purchase event for the granted buff type.
            switch ((DefineEnum.StoreBuffType)(m_nCellData.BuffInfo.nIndex - 5))
            {
                case DefineEnum.StoreBuffType.AutoSword:
                    {
                        HDLogger.Instance.Event(LogEventCategory.BUFF, LogEventItem.BUFF_AUTOATTACK, LogEventDetail.BUFF_PURCHASE_ADS);
                        break;
                    }

                case DefineEnum.StoreBuffType.GameSpeed:
                    {
                        HDLogger.Instance.Event(LogEventCategory.BUFF, LogEventItem.BUFF_SPEED2X, LogEventDetail.BUFF_PURCHASE_ADS);
                        break;
                    }
                case DefineEnum.StoreBuffType.AutoHeal:
                    {
                        HDLogger.Instance.Event(LogEventCategory.BUFF, LogEventItem.BUFF_AUTOHEAL, LogEventDetail.BUFF_PURCHASE_ADS);
                        break;
                    }
                case DefineEnum.StoreBuffType.Gold:
                    {
                        HDLogger.Instance.Event(LogEventCategory.BUFF, LogEventItem.BUFF_GOLD2X, LogEventDetail.BUFF_PURCHASE_ADS);
                        break;
                    }
                case DefineEnum.StoreBuffType.AutoSkill:
                    {
                        HDLogger.Instance.Event(LogEventCategory.BUFF, LogEventItem.BUFF_AUTOSKILL, LogEventDetail.BUFF_PURCHASE_ADS);
                        break;
                    }
            }
        }

        // AdPlayFlag is lowered whether or not the ad finished, closing what BuyButtonClick
        // raised.
        DataManager.instance.AdPlayFlag = false;
    }
}
