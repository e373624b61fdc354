/*
 * Redeems a coupon code with the server and applies the reward. Request builds a JSON body that
 * carries couponText, and Receive parses the reply. On result 1 it reads every reward key present,
 * grants each positive amount through DataManager, and collects one localized line per grant into
 * the text of a CouponTextPopup. A Wave value also moves the game to that wave, saves, and marks
 * the popup for a reset. Result -2 shows a not-found popup and logs the failed code, and a network
 * error shows a generic popup.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class Web_Coupon : NetworkBase
{
    private HDNetwork.NetworkCallBack callback;
    public int nScore;
	/// <summary>
	/// Must be set before Request runs; it is sent as CouponCode and reused in the failure log.
	/// </summary>
	public string couponText;
	/// <summary>
	/// Becomes true only when the reply carries a positive Wave, and is handed to the popup as
	/// ResetFlag.
	/// </summary>
	bool resetFlag;

    public Web_Coupon(HDNetwork.NetworkCallBack del)
    {
        callback = del;
    }

    public override string GetURL()
    {
        // The path is appended with no separator, so the full URL relies on DefaultURL ending with
        // one.
        return HDNetwork.NetworkManager.instance.DefaultURL + "sign/coupon";
    }

    public override string Request()
    {
        // Writes one JSON object with five string properties in this order: app, os, AppVersion,
        // uuid and CouponCode.
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);

        writer.WriteObjectStart();
        writer.WritePropertyName("app"); writer.Write("heroprotect_jp");

        writer.WritePropertyName("os"); writer.Write("and");

        writer.WritePropertyName("AppVersion"); writer.Write(CommonHeader.GetInstance().GameVersion);

        writer.WritePropertyName("uuid"); writer.Write(Util.instance.GetUniqueID());

		writer.WritePropertyName("CouponCode"); writer.Write(couponText);

        writer.WriteObjectEnd();

        return sb.ToString();
    }

    public override void Receive(int nResultCode, string strResult, string strError)
    {
        // Hidden before anything else, so the indicator clears on every path, including a network
        // error or a reply that fails to parse.
        Indicator.instance.SetIndicator(false);

        // -1 is treated as a transport failure, and strResult is not parsed in that case.
        if (nResultCode == -1) //network_error
        {
            HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Common_NetworkError"), DefineEnum.PopupAddType.Overlap);
            return;
        }
        JsonData JsonDic = JsonMapper.ToObject(strResult);

        // The value goes through ToString and int.Parse, so text that is not an integer throws
        // here. Only 1 and -2 are acted on; any other result shows nothing beyond the cleared
        // indicator.
        int result = int.Parse(JsonDic["result"].ToString());

        if (result == 1)
        {
            StringBuilder sb = new StringBuilder();

            // Each reward starts at 0 and is read only when its key is present, so a reply may
            // carry any subset of them. Gold alone is parsed as a long, so it accepts amounts past
            // the int range.
            long Gold = 0;
            if (JsonDic.Keys.Contains("Gold"))
            {
                Gold = long.Parse(JsonDic["Gold"].ToString());

            }
            int MagicStone = 0;
            if (JsonDic.Keys.Contains("MagicStone"))
            {
                MagicStone = int.Parse(JsonDic["MagicStone"].ToString());
            }
            int SwordMaterial = 0;
            if (JsonDic.Keys.Contains("SwordMaterial"))
            {
                SwordMaterial = int.Parse(JsonDic["SwordMaterial"].ToString());
            }
            int ArmorMaterial = 0;
            if (JsonDic.Keys.Contains("ArmorMaterial"))
            {
                ArmorMaterial = int.Parse(JsonDic["ArmorMaterial"].ToString());
            }
            int ShieldMaterial = 0;
            if (JsonDic.Keys.Contains("ShieldMaterial"))
            {
                ShieldMaterial = int.Parse(JsonDic["ShieldMaterial"].ToString());
            }
            int HelmetMaterial = 0;
            if (JsonDic.Keys.Contains("HelmetMaterial"))
            {
                HelmetMaterial = int.Parse(JsonDic["HelmetMaterial"].ToString());
            }
            int AutoSkill = 0;
            if (JsonDic.Keys.Contains("AutoSkillBuff"))
            {
                AutoSkill = int.Parse(JsonDic["AutoSkillBuff"].ToString());
            }
            int AutoSword = 0;
            // The AutoBlessBuff key fills AutoSword, which is later granted as the AutoSword buff.
            if (JsonDic.Keys.Contains("AutoBlessBuff"))
            {
                AutoSword = int.Parse(JsonDic["AutoBlessBuff"].ToString());
            }
            int AutoHeal = 0;
            if (JsonDic.Keys.Contains("AutoHealBuff"))
            {
                AutoHeal = int.Parse(JsonDic["AutoHealBuff"].ToString());
            }
            int GameSpeed = 0;
            if (JsonDic.Keys.Contains("GameSpeed"))
            {
                GameSpeed = int.Parse(JsonDic["GameSpeed"].ToString());
            }
            int GoldBuff = 0;
            if (JsonDic.Keys.Contains("GoldBuff"))
            {
                GoldBuff = int.Parse(JsonDic["GoldBuff"].ToString());
            }
            int Wave = 0;
            if (JsonDic.Keys.Contains("Wave"))
            {
                Wave = int.Parse(JsonDic["Wave"].ToString());
            }
            int RuneS = 0;
            if (JsonDic.Keys.Contains("RuneS"))
            {
                RuneS = int.Parse(JsonDic["RuneS"].ToString());
            }
            int RuneC = 0;
            if (JsonDic.Keys.Contains("RuneC"))
            {
                RuneC = int.Parse(JsonDic["RuneC"].ToString());
            }
            int RuneE = 0;
            if (JsonDic.Keys.Contains("RuneE"))
            {
                RuneE = int.Parse(JsonDic["RuneE"].ToString());
            }
            int RuneA = 0;
            if (JsonDic.Keys.Contains("RuneA"))
            {
                RuneA = int.Parse(JsonDic["RuneA"].ToString());
            }
            int RuneH = 0;
            if (JsonDic.Keys.Contains("RuneH"))
            {
                RuneH = int.Parse(JsonDic["RuneH"].ToString());
            }
            int BossTicket = 0;
            if (JsonDic.Keys.Contains("BossTicket"))
            {
                BossTicket = int.Parse(JsonDic["BossTicket"].ToString());
            }
            int RichFairy = 0;
            if (JsonDic.Keys.Contains("RichFairy"))
            {
                RichFairy = int.Parse(JsonDic["RichFairy"].ToString());
            }
            int QueenFairy = 0;
            if (JsonDic.Keys.Contains("QueenFairy"))
            {
                QueenFairy = int.Parse(JsonDic["QueenFairy"].ToString());
            }


            // Only amounts above zero are granted; zero or negative values are skipped and add no
            // line. Each grant appends its localized format filled with the amount, plus a
            // newline. For example, Gold 5000 and MagicStone 30 give a gold line and then a gem
            // line, in that order.
            if (Gold > 0)
            {
                DataManager.instance.StoreAndAchievAddGold(Gold, false);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_GoldText"), Gold));
				sb.Append("\n");
            }
            if (MagicStone > 0)
            {
                DataManager.instance.AddMagicStone(MagicStone, false);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_GemText"), MagicStone));
				sb.Append("\n");
            }
            if (SwordMaterial > 0)
            {
                // Materials are added by casting the equipment slot enum to the int index that
                // AddDropItem takes.
                DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Weapon, SwordMaterial);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_WeaponMaterialText"), SwordMaterial));
				sb.Append("\n");
            }
            if (ArmorMaterial > 0)
            {
                DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Armor, ArmorMaterial);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_ArmorMaterialText"), ArmorMaterial));
				sb.Append("\n");
            }
            if (ShieldMaterial > 0)
            {
                DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Shield, ShieldMaterial);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_ShieldMaterialText"), ShieldMaterial));
				sb.Append("\n");
            }
            if (HelmetMaterial > 0)
            {
                DataManager.instance.AddDropItem((int)DefineEnum.EquipmentType.Helmet, HelmetMaterial);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_HelmetMaterialText"), HelmetMaterial));
				sb.Append("\n");
            }
            // The five buff keys map in order to AutoSkill, AutoSword, AutoHeal, GameSpeed and
            // Gold, and to Coupon_BuffText1 through Coupon_BuffText5.
            if (AutoSkill > 0)
            {
				DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoSkill, AutoSkill, false);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_BuffText1"), AutoSkill));
				sb.Append("\n");
            }
            if (AutoSword > 0)
            {
                DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoSword, AutoSword, false);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_BuffText2"), AutoSword));
				sb.Append("\n");
            }
            if (AutoHeal > 0)
            {
				DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.AutoHeal, AutoHeal, false);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_BuffText3"), AutoHeal));
				sb.Append("\n");
            }
            if (GameSpeed > 0)
            {
                DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.GameSpeed, GameSpeed, false);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_BuffText4"), GameSpeed));
				sb.Append("\n");
            }
            if (GoldBuff > 0)
            {
                DataManager.instance.UseBuffItem(DefineEnum.StoreBuffType.Gold, GoldBuff, false);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_BuffText5"), GoldBuff));
				sb.Append("\n");
            }
            // Rune keys go by their last letter: S is Speed, C is Critical, E is Escape, A is
            // Attack and H is Heal, matched to Coupon_RuneText1 through Coupon_RuneText5.
            if (RuneS > 0)
            {
                DataManager.instance.AddRune(DefineEnum.RuneType.Speed, RuneS);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_RuneText1"), RuneS));
				sb.Append("\n");
            }
            if (RuneC > 0)
            {
                DataManager.instance.AddRune(DefineEnum.RuneType.Critical, RuneC);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_RuneText2"), RuneC));
				sb.Append("\n");
            }
            if (RuneE > 0)
            {
                DataManager.instance.AddRune(DefineEnum.RuneType.Escape, RuneE);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_RuneText3"), RuneE));
				sb.Append("\n");
            }
            if (RuneA > 0)
            {
                DataManager.instance.AddRune(DefineEnum.RuneType.Attack, RuneA);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_RuneText4"), RuneA));
				sb.Append("\n");
            }
            if (RuneH > 0)
            {
                DataManager.instance.AddRune(DefineEnum.RuneType.Heal, RuneH);
				sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_RuneText5"), RuneH));
				sb.Append("\n");
            }
            if (BossTicket > 0)
            {
                DataManager.instance.AddTicket(BossTicket, true);
                sb.Append(string.Format(HDTextLanguage.TextManager.instance.GetText("Coupon_TicketText"), BossTicket));
                sb.Append("\n");
            }
            // Only the exact value 1 unlocks the package; other numbers are ignored. It sets two
            // special items and shows SpecialFairyObjects 1 and 0. It adds 300 magic stones, which
            // get no line of their own, then refreshes the character stat list and the special
            // item UI.
            if (RichFairy == 1)
            {
                DataManager.instance.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.RichFairy] = true;
                DataManager.instance.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.RichCat] = true;
                DataManager.instance.GM.SpecialFairyObjects[1].SetActive(true);
                DataManager.instance.GM.SpecialFairyObjects[0].SetActive(true);
                DataManager.instance.AddMagicStone(300, false);

                sb.Append(HDTextLanguage.TextManager.instance.GetText("Coupon_RichFairyPackageText"));
                sb.Append("\n");
                ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
                DataManager.instance.GM.CheckSpecialSkillItemUI();
            }
            // Takes the same steps as the RichFairy package, with objects 2 and 3 and 500 magic
            // stones. Both packages can arrive in one reply, and each refreshes the list.
            if (QueenFairy == 1)
            {
                DataManager.instance.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.DogKnight] = true;
                DataManager.instance.m_vSpecialSkillItemList[DefineEnum.SpecialSkillItemType.FairyQueen] = true;
                DataManager.instance.GM.SpecialFairyObjects[2].SetActive(true);
                DataManager.instance.GM.SpecialFairyObjects[3].SetActive(true);
                DataManager.instance.AddMagicStone(500, false);

                sb.Append(HDTextLanguage.TextManager.instance.GetText("Coupon_QueenFairyPackageText"));
                sb.Append("\n");
                ListManager.GetInstance().UpgradeAllCell(DefineEnum.ListViewType.CharacterStatTab);
                DataManager.instance.GM.CheckSpecialSkillItemUI();
            }
			// The closing Coupon_GetText is appended after a blank line even when nothing above
			// was granted, so a reply with only result 1 shows just that text.
			sb.Append("\n");
			sb.Append(HDTextLanguage.TextManager.instance.GetText("Coupon_GetText"));

            // Wave is handled last, after every grant above, so the SaveDataFile call here comes
            // after those changes. NotSaveFlag is cleared just before the save, and the reboot
            // notice is added after a blank line.
            if (Wave > 0)
            {
				DataManager.instance.GoGameWave(Wave);
				DataManager.instance.m_nLastPlayWave = Wave;
				DataManager.instance.Storyinitialize();
				DataManager.instance.CouponStoryComplete();
				DataManager.instance.NotSaveFlag = false;
				DataManager.instance.SaveDataFile();
				resetFlag = true;

				sb.Append("\n\n");
				sb.Append(HDTextLanguage.TextManager.instance.GetText("Coupon_RebootText"));
			}

            // The popup receives the finished text and the reset flag only after all grants and
            // any save are done.
            GameObject go = HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.CouponTextPopup, DefineEnum.PopupAddType.Overlap);
			go.GetComponent<CouponTextPopup> ().TextLabel.text = sb.ToString ();
			go.GetComponent<CouponTextPopup> ().ResetFlag = resetFlag;
        }
		else if (result == -2)
		{
			HDPopup.PopupManager.instance.CreateTextPopup(HDTextLanguage.TextManager.instance.GetText("Coupon_NotCouponText"), DefineEnum.PopupAddType.Overlap);
			// The failed attempt is logged with the coupon text the player entered and a value of
			// 0.
			HDLogger.Instance.Event(LogEventCategory.COUPON, LogEventItem.COUPON_FAILED, couponText, 0);
		}
    }
}
