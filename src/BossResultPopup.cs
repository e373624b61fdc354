using System;
using System.Text;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;

/// <summary>
/// The end of a boss stage: pays the stage's rewards (Data/WorldBossMonster, each a roll from its
/// min to its max) times the reward rate of the step reached, keeps the stage's best score, best
/// step and clear, and its button goes back to the waves.
/// </summary>
public class BossResultPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;

    float fReward;
    StringBuilder sb;

    protected override void InitializePopup()
    {
        DataManager DM = DataManager.instance;
        WorldBossMonsterInfo info = DM.GetBossMonsterStat();
        fReward = DM.GetBossStageUpStepReward();
        sb = new StringBuilder(TextManager.instance.GetText("BossIngame_ScoreText") + " " + string.Format("{0:#,##0}", DM.BossStageScore));

        DM.StoreAndAchievAddGold(Roll(info.Gold, "Coupon_GoldText"), false);
        DM.AddMagicStone(Roll(info.MagicStone, "Coupon_GemText"), false);
        MinMaxValue[] materials = { info.WeaponMaterial, info.ArmorMaterial, info.ShieldMaterial, info.HelmetMaterial };
        for (int i = 0; i < materials.Length; i++)
            DM.AddDropItem(i, Roll(materials[i], EquipmentMaterialPopup.MaterialText[i]));
        MinMaxValue[] runes = { info.SRune, info.CRune, info.ERune, info.ARune, info.HRune };
        for (int i = 0; i < runes.Length; i++)
            DM.AddRune((RuneType)i, Roll(runes[i], "Coupon_RuneText" + (i + 1)));
        TextLabel.text = sb.ToString();

        WorldBossStageData stage = DM.vWorldBossStageData[DM.BossStageIndex - 1];
        stage.nBestScore = Math.Max(stage.nBestScore, DM.BossStageScore);
        stage.nBestStep = Math.Max(stage.nBestStep, DM.BossStageStep);
        stage.bStageClearFlag |= DM.BossClearFlag;
        DM.SaveDataFile();
    }

    // A roll from min to max times the step's reward rate, listed under its text.
    int Roll(MinMaxValue value, string textKey)
    {
        int count = (int)(UnityEngine.Random.Range(value.Min, value.Max + 1) * fReward);
        sb.Append("\n" + string.Format(TextManager.instance.GetText(textKey), count));
        return count;
    }

    public void ClickOkButton()
    {
        ClosePopup();
        DataManager.instance.StartGameMode(GameMode.Single);
    }
}
