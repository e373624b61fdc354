/*
 * Shows a package offer popup, fills its labels and sprites from a PackageProductData, and grants
 * the package contents when a purchase result comes back. PackageSetting must run first. It stores
 * the data in PackageInfo, pauses the game and chooses the price text: the store's localized
 * price, or costs from CommonHeader when the store has none. BuyPackage then asks Purchaser for
 * the product that GetPackageProduct picks. PurchaseDelegator receives the product and a success
 * flag, grants each listed item through DataManager, and calls ExitButton to resume the game and
 * close the popup. Each frame UpdatePopup spins the background light and clears the busy indicator
 * once a flagged buy has waited over five seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using HDStore;
using DefineStruct;

/// <summary>
/// Popup component on top of PopupBase. The public UI fields are only read or written here, never
/// created, so every one must be assigned before the popup initializes.
/// </summary>
public class PackagePopup : HDPopup.PopupBase
{
	// 제품 이미지
	public UISprite ProductSprite1;
	public UISprite ProductSprite2;
	public UISprite ProductSprite3;

	// 기본 정보
	public UILabel TitleLabel;					// 팝업 상단에 표시 될 패키지 명
	public UILabel PackageTitleLabel;			// 제품 이미지 상단에 표시 될 패키지 종류
	public UILabel SaleCostLabel;				// 할인된 가격
	public UILabel PackageCommentLabel;			// 패키지 설명

	/// <summary>
	/// Set by PackageSetting and null before that. GetPackageProduct, BuyPackage and the success
	/// path of PurchaseDelegator all read it, so they depend on PackageSetting having run.
	/// </summary>
	private PackageProductData PackageInfo;		// 패키지 정보

	// 링크 런치 팝업일 경우의 리뉴얼 디자인 요소
	public UISprite LeftTopSprite;								// 좌측 상단 이미지
	public GameObject CenterRebonSprite;						// 중앙 "Rebon" 이미지
	public GameObject LowCostCommentSprite;						// 저비용 상품 설명 이미지
	public GameObject LowCostCommentSprite2;					// 저비용 상품 설명 이미지
	public UILabel GetLabel;									// "획득" 라벨
	public GameObject BackLight;								// 팝업 배경 가운데 빛
	public UILabel LeftTopRebonLabel;							// 좌측 상단 리본 라벨

	/// <summary>
	/// Exactly one of these two backgrounds is left active by PackageSetting. This one is kept when
	/// Purchaser is initialized, and CostBackgroundKR otherwise.
	/// </summary>
	public GameObject CostBackground;							// 스토어로부터 가격 정보를 받으면 표시될 배경
	public GameObject CostBackgroundKR;							// 가격 정보가 없을 경우 표시될 배경

	public UILabel PrevCostLabelKR;								// 할인전 가격 라벨
	public UILabel SaleCostLabelKR;								// 실제 가격 라벨

	public GameObject LowCostOtherObject;						// 저비용 상품 설명 오브젝트
	public UILabel LowCostSpirteOtherCommentLabel;				// 저비용 상품의 설명
	public UILabel LowCostSpriteOtherSaleLabel;					// 저비용 상품의 할인가

	public UILabel ProductLabel1;               				// 아이템 이미지 배경에 표시될 라벨 - 첫번째 이미지 - 좌측
	public UILabel ProductLabel2;               				// 아이템 이미지 배경에 표시될 라벨 - 두번째 이미지 - 가운데
	public UILabel ProductLabel3;               				// 아이템 이미지 배경에 표시될 라벨 - 세번째 이미지 - 우측	
	
	#region Override
	/// <summary>
	/// Caches the tween and panel components into the base class fields and sets the scale
	/// appearance animation. It also fills the fixed localized texts and applies the current
	/// language font to every label this popup writes.
	/// </summary>
	protected override void InitializePopup()
	{		
		m_MeObject = gameObject;
		m_TweenPosition = GetComponentInChildren<TweenPosition>();
		m_TweenRotation = GetComponentInChildren<TweenRotation>();
		m_TweenScale = GetComponentInChildren<TweenScale>();
		m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
		m_Panel = GetComponent<UIPanel>();

		// A child named BackgroundPanel must exist. Transform lookup returns null for a missing
		// child, and reading gameObject from it would then throw.
		BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;
		SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

		// These two texts do not depend on the package, so they are set once here. The per-package
		// texts are set in PackageSetting.
		GetLabel.text = HDTextLanguage.TextManager.instance.GetText("Popup_PackageBuyButtonText");
		LeftTopRebonLabel.text = HDTextLanguage.TextManager.instance.GetText("PackagePopup_LeftTopRebonText");

		// Applied to every label that later gets localized or price text, so glyphs for the active
		// language render with the matching font.
		HDTextLanguage.TextManager.instance.SetFont(TitleLabel);
		HDTextLanguage.TextManager.instance.SetFont(PackageTitleLabel);
		HDTextLanguage.TextManager.instance.SetFont(SaleCostLabel);
		HDTextLanguage.TextManager.instance.SetFont(PackageCommentLabel);
		HDTextLanguage.TextManager.instance.SetFont(GetLabel);
		HDTextLanguage.TextManager.instance.SetFont(LeftTopRebonLabel);
		HDTextLanguage.TextManager.instance.SetFont(PrevCostLabelKR);
		HDTextLanguage.TextManager.instance.SetFont(SaleCostLabelKR);
		HDTextLanguage.TextManager.instance.SetFont(LowCostSpirteOtherCommentLabel);
		HDTextLanguage.TextManager.instance.SetFont(LowCostSpriteOtherSaleLabel);
		HDTextLanguage.TextManager.instance.SetFont(ProductLabel1);
        HDTextLanguage.TextManager.instance.SetFont(ProductLabel2);
        HDTextLanguage.TextManager.instance.SetFont(ProductLabel3);
	}

	protected override void StartPopup(){}
	protected override void EnablePopup(){}
	protected override void DisablePopup(){}

	/// <summary>
	/// Rotates BackLight at -20 degrees per second about Z, scaled by deltaTime so the speed does
	/// not depend on frame rate. At 60 fps that is about 0.33 degrees per frame.
	/// </summary>
	protected override void UpdatePopup()
	{
		// 배경에 회전하는 빛
		BackLight.transform.Rotate(new Vector3(0, 0, -20 * Time.deltaTime * 1));

		// Compares real time since startup with the stamp taken in BuyPackage. For example, with a
		// stamp of 100.0 s the flag and indicator are cleared on the first frame after 105.0 s.
		if (bBuyFlag && Time.realtimeSinceStartup - m_fBuyTime > 5.0f)
		{
			bBuyFlag = false;
			Indicator.instance.SetIndicator(false);
		}
	}

	protected override void LateUpdatePopup(){}
	#endregion

	#region Exit Button
	/// <summary>
	/// Undoes the pause that PackageSetting applies, then closes. The success path of
	/// PurchaseDelegator also ends here.
	/// </summary>
	public void ExitButton()
	{
		DataManager.instance.GamePause(false);
		ClosePopup();
	}
	#endregion

	#region Buy Button
	/// <summary>
	/// Purchase result handler. On success it applies every entry of
	/// PackageInfo.PackageProductInfo. On failure it shows a failure text popup.
	/// </summary>
	public void PurchaseDelegator(Purchaser.IAPProduct product, bool succeed)
	{
		// A successful result for a different product is ignored, so only this popup's package is
		// granted. A failed result is not filtered by product, so any reported failure shows the
		// failure popup.
		if (succeed && product != GetPackageProduct())
		{
			return;
		}

		if (succeed)
		{
			// eProductValue is passed as the amount or value argument of the DataManager call that
			// matches eProductType. Types with no case below are skipped without effect.
			for (int i = 0; i < PackageInfo.PackageProductInfo.Count; i++)
			{
				switch (PackageInfo.PackageProductInfo[i].eProductType)
				{
					case DefineEnum.PackageProductType.Gold:
					{
						DataManager.instance.StoreAndAchievAddGold(PackageInfo.PackageProductInfo[i].eProductValue, false);
						break;
					}

					case DefineEnum.PackageProductType.GoldBuff:
					{
						DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.Gold, PackageInfo.PackageProductInfo[i].eProductValue, false);
						break;
					}

					case DefineEnum.PackageProductType.EquipArmor:
					{
						// The slot number given to AddDropItem follows this mapping: weapon 0,
						// armor 1, shield 2, helmet 3. The cases are not listed in slot order, so
						// keep the numbers paired with the right type.
						DataManager.instance.AddDropItem(1, PackageInfo.PackageProductInfo[i].eProductValue);
						break;
					}

					case DefineEnum.PackageProductType.EquipHelmet:
					{
						DataManager.instance.AddDropItem(3, PackageInfo.PackageProductInfo[i].eProductValue);
						break;
					}
					
					case DefineEnum.PackageProductType.EquipShield:
					{
						DataManager.instance.AddDropItem(2, PackageInfo.PackageProductInfo[i].eProductValue);
						break;
					}

					case DefineEnum.PackageProductType.EquipWeapon:
					{
						DataManager.instance.AddDropItem(0, PackageInfo.PackageProductInfo[i].eProductValue);
						break;
					}

					case DefineEnum.PackageProductType.MagicStone:
					{
						DataManager.instance.AddMagicStone(PackageInfo.PackageProductInfo[i].eProductValue, true);
						break;
					}

					// Raises all six hero stats by the same value. For example, a value of 5
					// levels Att, Def, Heal, Hp, CtPower and SwordAtt up 5 each before the refresh
					// steps below.
					case DefineEnum.PackageProductType.CharacterLevelUp:
					{
						DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Att, PackageInfo.PackageProductInfo[i].eProductValue);
						DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Def, PackageInfo.PackageProductInfo[i].eProductValue);
						DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Heal, PackageInfo.PackageProductInfo[i].eProductValue);
						DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Hp, PackageInfo.PackageProductInfo[i].eProductValue);
						DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.CtPower, PackageInfo.PackageProductInfo[i].eProductValue);
						DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.SwordAtt, PackageInfo.PackageProductInfo[i].eProductValue);

						//Do SkillUnlock Because Character's Level Up.
						DataManager.instance.CheckSkillUnlock();

						// Runs after all six level-ups and the skill unlock check, so the rebuilt
						// hero data and the refreshed stat and skill list cells reflect the new
						// levels.
						DataManager.instance.GameHeroDataInit(true);
						ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
						ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.SkillUnlockCheck);

						// The CHARACTER new-badge is shown if a regular upgrade is possible or if
						// any rune type from 0 up to Max - 1 can level up. The loop stops at the
						// first rune that can.
						bool bCanUpgrade = DataManager.instance.isUpgradePossible();

						for (int i2 = 0; i2 < (int)DefineEnum.RuneType.Max; i2++)
						{
							if (DataManager.instance.isPossibleRuneLevelup((DefineEnum.RuneType)i2))
							{
								bCanUpgrade = true;
								break;
							}
						}

						DataManager.instance.SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER, bCanUpgrade);

						break;
					}

					case DefineEnum.PackageProductType.AttackFairy:
					{
						DataManager.instance.FairyBuy(DefineEnum.FairyType.Attaker, PackageInfo.PackageProductInfo[i].eProductValue);
						break;
					}
					
					case DefineEnum.PackageProductType.HealFairy:
					{
						DataManager.instance.FairyBuy(DefineEnum.FairyType.Healer, PackageInfo.PackageProductInfo[i].eProductValue);
						break;
					}
					
					case DefineEnum.PackageProductType.AutoFairyAttackBuff:
					{
						DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoSword, PackageInfo.PackageProductInfo[i].eProductValue, false);
						break;
					}

					case DefineEnum.PackageProductType.AutoFairyHealBuff:
					{
						DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoHeal, PackageInfo.PackageProductInfo[i].eProductValue, false);
						break;
					}
				}
			}

			// Runs once after every entry has been applied, so equipment granted above appears in
			// the list. ExitButton then unpauses and closes.
			ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.EquipmentAll);
			ExitButton();
		}
		else
		{
			// Added with the Overlap type, so the failure message is shown on top of this
			// still-open popup.
			HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("StoreCell_FailedText"), DefineEnum.PopupAddType.Overlap);
		}
	}

	/// <summary>
	/// Real-time stamp of the last BuyPackage call, read by UpdatePopup for the five-second check.
	/// </summary>
	private float m_fBuyTime;
	/// <summary>
	/// While true, UpdatePopup watches the five-second window and then hides the indicator.
	/// </summary>
	private bool bBuyFlag;

	/// <summary>
	/// Marks the store as busy, shows the indicator and stamps the time. The purchase delegate is
	/// registered before the buy request is made.
	/// </summary>
	public void BuyPackage()
	{
		StoreManager.instance.m_bNowBuyFlag = true;
		Indicator.instance.SetIndicator(true);

		m_fBuyTime = Time.realtimeSinceStartup;

		StoreManager.instance.SetPurchaseDelegate();

		Purchaser.Instance.BuyProduct(GetPackageProduct());
	}

	/// <summary>
	/// Maps the package index to a store product. Indexes 4 through 8 each map to a named product.
	/// Any other index maps to the enum value 7 + index, so index 2 gives value 9. The default
	/// price branch in PackageSetting uses the same formula.
	/// </summary>
	private Purchaser.IAPProduct GetPackageProduct()
	{
		if (PackageInfo.nPackageIndex == 4)
		{
			return Purchaser.IAPProduct.PACKAGE_FAIRY_1;
		}
		else if (PackageInfo.nPackageIndex == 5)
		{
			return Purchaser.IAPProduct.PACKAGE_EVENT_1;
		}
		else if (PackageInfo.nPackageIndex == 6)
		{
			return Purchaser.IAPProduct.PACKAGE_FAIRY_2;
		}
		else if (PackageInfo.nPackageIndex == 7)
		{
			return Purchaser.IAPProduct.PACKAGE_SPECIALGOLD_1;
		}
		else if (PackageInfo.nPackageIndex == 8)
		{
			return Purchaser.IAPProduct.PACKAGE_SPECIALFAIRY_1;
		}
		else
		{
			return (Purchaser.IAPProduct)(7 + PackageInfo.nPackageIndex);
		}
	}
	#endregion

	#region Package Method
	private string Korean = "₩1,000";

	/// <summary>
	/// Pauses the game, stores Data, then runs two switches on the package index. The first sets
	/// the price text. The second sets the description, sprites and item labels. Data.nPackageIndex
	/// also indexes the CommonHeader cost arrays, so it must be within their range.
	/// </summary>
	public void PackageSetting(PackageProductData Data)
	{
		DataManager.instance.GamePause(true);
		PackageInfo = Data;

		TitleLabel.text = Data.strPackageTitle;
		PackageTitleLabel.text = Data.strPackageLittleTitle;

		StringBuilder strBuilder = new StringBuilder();

		// Starts from the store-price layout. It is swapped to the KR layout only when Purchaser
		// is not initialized.
		CostBackground.SetActive(true);
		CostBackgroundKR.SetActive(false);

		// When initialized, each case asks for the localized price of the same product that
		// GetPackageProduct would buy. A null or empty price falls back to the costs in
		// CommonHeader.
		if (Purchaser.Instance.IsInitialized())
		{
            switch (PackageInfo.nPackageIndex)
            {
				case 4:
				{
					if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1)))
					{
						SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1);
					}
					else
					{
						// The fallback first writes the previous cost inside NGUI [s]
						// strikethrough tags, then the second assignment replaces it. The label
						// therefore keeps only the sale cost followed by "$". A stored cost of
						// 4.99 gives "4.99$".
						strBuilder.Append("[s]");
						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
						strBuilder.Append("[/s]$");
						SaleCostLabel.text = strBuilder.ToString();
						// Clearing with Remove(0, Length) empties the one builder so the next
						// string starts blank.
						strBuilder.Remove(0, strBuilder.Length);

						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
						strBuilder.Append("$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);
					}

					break;
				}

				case 5:
				{
					if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1)))
					{
						SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1);
					}
					else
					{
						strBuilder.Append("[s]");
						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
						strBuilder.Append("[/s]$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);

						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
						strBuilder.Append("$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);
					}

					break;
				}

                case 6:
                {
					if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2)))
					{
						SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2);
						// Cases 6 to 8 also copy the store price into the low-cost sale label. The
						// second switch below runs later and sets that label again for these
						// indexes.
						LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2);
					}
					else
					{
						strBuilder.Append("[s]");
						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
						strBuilder.Append("[/s]$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);

						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
						strBuilder.Append("$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);
					}

                    break;
                }

                case 7:
                {
					if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALGOLD_1)))
					{
						SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALGOLD_1);
						LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALGOLD_1);
					}
					else
					{
						strBuilder.Append("[s]");
						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
						strBuilder.Append("[/s]$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);

						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
						strBuilder.Append("$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);
					}

                    break;
                }

                case 8:
                {
					if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALFAIRY_1)))
					{
						SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALFAIRY_1);
						LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALFAIRY_1);
					}
					else
					{
						strBuilder.Append("[s]");
						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
						strBuilder.Append("[/s]$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);

						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
						strBuilder.Append("$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);
					}

                    break;
                }

				default :
				{
					// Indexes other than 4 to 8 use the enum value 7 + index, matching the default
					// branch of GetPackageProduct, so the price shown and the product bought stay
					// the same one.
					if (!string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(7 + PackageInfo.nPackageIndex))))
					{
						SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(7 + PackageInfo.nPackageIndex));
					}
					else
					{
						strBuilder.Append("[s]");
						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
						strBuilder.Append("[/s]$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);

						strBuilder.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
						strBuilder.Append("$");
						SaleCostLabel.text = strBuilder.ToString();
						strBuilder.Remove(0, strBuilder.Length);
					}

					break;
				}
            }
		}
		else
		{
			// Without an initialized store, the KR background is shown instead. The previous cost
			// goes struck through into PrevCostLabelKR and the sale cost with "$" into
			// SaleCostLabelKR, so both stay visible.
			CostBackground.SetActive(false);
			CostBackgroundKR.SetActive(true);

			strBuilder.Append("[s]");
			strBuilder.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
			strBuilder.Append("[/s]$");
			PrevCostLabelKR.text = strBuilder.ToString();
			strBuilder.Remove(0, strBuilder.Length);

			strBuilder.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
			strBuilder.Append("$");
			SaleCostLabelKR.text = strBuilder.ToString();
			strBuilder.Remove(0, strBuilder.Length);
		}

        // The second switch fills the description and product visuals. Because it runs after the
        // price switch, its writes to LowCostSpriteOtherSaleLabel replace the ones made above.
        strBuilder.Remove(0, strBuilder.Length);
		switch (Data.nPackageIndex)
		{
			case 0:
			{
				// Format arguments are entries 2 and 0, entry 1 divided by 60, and the stat
				// upgrade cost from DataManager. PackageProductInfo must hold at least three
				// entries. An entry 1 value of 1800 is shown as 30.
				PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"), Data.PackageProductInfo[2].eProductValue, Data.PackageProductInfo[0].eProductValue, Data.PackageProductInfo[1].eProductValue / 60, DataManager.instance.GetPackageStatUpgradeCost());
				// ShopCost indexes pair with packages as follows: packages 0 to 3 use 7 to 10,
				// package 4 uses 6, and packages 5 to 8 use 11 to 14.
				LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[7].ToString();
				break;
			}

			case 1:
			{
				PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"), Data.PackageProductInfo[2].eProductValue, Data.PackageProductInfo[0].eProductValue, Data.PackageProductInfo[1].eProductValue / 60, DataManager.instance.GetPackageStatUpgradeCost());
				LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[8].ToString();
				break;
			}

			case 2:
			{
				PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"), Data.PackageProductInfo[2].eProductValue, Data.PackageProductInfo[0].eProductValue, Data.PackageProductInfo[1].eProductValue / 60, DataManager.instance.GetPackageStatUpgradeCost());
				LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[9].ToString();
				break;
			}

			case 3:
			{
				PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"), Data.PackageProductInfo[2].eProductValue, Data.PackageProductInfo[0].eProductValue, Data.PackageProductInfo[1].eProductValue / 60, DataManager.instance.GetPackageStatUpgradeCost());
				LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[10].ToString();
				break;
			}

            // 대요정 팩 데이터 적용
            case 4:
            {
				// Package 4 replaces the three product images and uses the second description
				// text, which has one argument: the value of entry 0.
				ProductSprite1.spriteName = "ui_package_19";
				ProductSprite2.spriteName = "ui_package_20";
				ProductSprite3.spriteName = "ui_package_21";
                
				PackageCommentLabel.text = string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText2"), Data.PackageProductInfo[0].eProductValue);
				LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[6].ToString();
                break;
            }

			// 기념 팩 데이터 적용
            case 5:
            {
                ProductSprite1.spriteName = "ui_packagepopup_2";
                ProductSprite2.spriteName = "ui_packagepopup_3";
                ProductSprite3.spriteName = "ui_packagepopup_1";
                
                // Packages 5 to 8 hide the center ribbon and show all three item labels beside the
                // product images.
                CenterRebonSprite.SetActive(false);
                
				ProductLabel1.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyAttack");
				ProductLabel1.gameObject.SetActive(true);
				
				ProductLabel2.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyHeal");
				ProductLabel2.gameObject.SetActive(true);

				// The third label puts a fixed amount and the localized gold word on two lines,
				// split by the newline.
				ProductLabel3.text = "500,000" + "\n" + HDTextLanguage.TextManager.instance.GetText("Gold");
				ProductLabel3.gameObject.SetActive(true);
                
				// With no localized price, the normal description label shows the comment and the
				// sale label gets the ShopCost value. With a price, the description label and
				// comment sprite are hidden, and LowCostOtherObject shows the same comment with
				// the store price.
				if (string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1)))
				{
					PackageCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText1");
					LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[11].ToString();
				}
				else
				{
					PackageCommentLabel.gameObject.SetActive(false);
					LowCostCommentSprite.SetActive(false);

					LowCostOtherObject.SetActive(true);
					LowCostSpirteOtherCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText1");
					LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1);
				}
				
                break;
            }

			// 대요정 팩 2 데이터 적용
            case 6:
            {
				ProductSprite1.spriteName = "ui_package2_3";
				ProductSprite2.spriteName = "ui_package2_2";
				ProductSprite3.spriteName = "ui_package2_4";
                
				CenterRebonSprite.SetActive(false);
                // Package 6 hides LowCostCommentSprite up front. When a store price exists, it
                // also hides LowCostCommentSprite2 below.
                LowCostCommentSprite.SetActive(false);
                
				ProductLabel1.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyAttack");
				ProductLabel1.gameObject.SetActive(true);
				
				ProductLabel2.text = HDTextLanguage.TextManager.instance.GetText("buffButtonLabel_AutoFairyHeal");
				ProductLabel2.gameObject.SetActive(true);

				// The int and the strings are joined by string concatenation, giving the count on
				// one line and the localized currency name on the next.
				ProductLabel3.text = 150 + "\n" + HDTextLanguage.TextManager.instance.GetText("Common_MagicStone");
				ProductLabel3.gameObject.SetActive(true);

				if (string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2)))
				{
					PackageCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText2");
					LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[12].ToString();
				}
				else
				{
					PackageCommentLabel.gameObject.SetActive(false);
					LowCostCommentSprite2.SetActive(false);
					
					LowCostOtherObject.SetActive(true);
					LowCostSpirteOtherCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText2");
					LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_2);
				}
				
                break;
            }

            case 7:
            {
                ProductSprite1.spriteName = "ui_newpackage1";
                ProductSprite2.spriteName = "ui_newpackage3";
                ProductSprite3.spriteName = "ui_package2_4";
                
                CenterRebonSprite.SetActive(false);
                LowCostCommentSprite.SetActive(false);
                
                // Packages 7 and 8 use localized names for the first two item labels, not the buff
                // names used by packages 5 and 6.
                ProductLabel1.text = HDTextLanguage.TextManager.instance.GetText("RichCatProductText");
                ProductLabel1.gameObject.SetActive(true);
                
                ProductLabel2.text = HDTextLanguage.TextManager.instance.GetText("RichElfProductText");
                ProductLabel2.gameObject.SetActive(true);
                
                ProductLabel3.text = 300 + "\n" + HDTextLanguage.TextManager.instance.GetText("Common_MagicStone");
                ProductLabel3.gameObject.SetActive(true);
                
                // Same choice as in the cases above: with no store price the description label and
                // ShopCost are used; otherwise the comment moves into LowCostOtherObject next to
                // the store price.
                if (string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALGOLD_1)))
                {
                    PackageCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText7");
                    LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[13].ToString();
                }
                else
                {
                    PackageCommentLabel.gameObject.SetActive (false);
                    LowCostCommentSprite2.SetActive(false);
                    
                    LowCostOtherObject.SetActive(true);
                    LowCostSpirteOtherCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText7");
                    LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALGOLD_1);
                }
                
                break;
            }

            case 8:
            {
                ProductSprite1.spriteName = "ui_newpackage2";
                ProductSprite2.spriteName = "ui_newpackage4";
                ProductSprite3.spriteName = "ui_package2_4";
                
                CenterRebonSprite.SetActive(false);
                LowCostCommentSprite.SetActive(false);
                
                ProductLabel1.text = HDTextLanguage.TextManager.instance.GetText("ElfknightProductText");
                ProductLabel1.gameObject.SetActive(true);
                
                ProductLabel2.text = HDTextLanguage.TextManager.instance.GetText("ElfQueenProductText");
                ProductLabel2.gameObject.SetActive(true);
                
                ProductLabel3.text = 500 + "\n" + HDTextLanguage.TextManager.instance.GetText("Common_MagicStone");
                ProductLabel3.gameObject.SetActive(true);
                
                if (string.IsNullOrEmpty(Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALFAIRY_1)))
                {
                    PackageCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText8");
                    LowCostSpriteOtherSaleLabel.text = CommonHeader.ShopCost[14].ToString();
                }
                else
                {
                    PackageCommentLabel.gameObject.SetActive (false);
                    LowCostCommentSprite2.SetActive(false);
                    
                    LowCostOtherObject.SetActive(true);
                    LowCostSpirteOtherCommentLabel.text = HDTextLanguage.TextManager.instance.GetText("PackageCommentText8");
                    LowCostSpriteOtherSaleLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_SPECIALFAIRY_1);
                }
            }
            // This break closes case 8 after its block, so the case ends here and not inside the
            // braces.
            break;
		}
	}
	#endregion
}
