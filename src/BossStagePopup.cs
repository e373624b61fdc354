using System.Text;
using UnityEngine;
using DefineStruct;
using HDTextLanguage;

/// <summary>
/// The boss stages the player's last wave has opened (stage k from wave 100(k - 1) + 1, as the
/// store's ticket cell counts them), each with the tickets it takes; entering one spends them and
/// starts its boss wave.
/// </summary>
public class BossStagePopup : HDPopup.PopupBase
{
    public UILabel TextLabel;

    int OpenStageCount { get { return Mathf.CeilToInt(DataManager.instance.m_nLastPlayWave / 100f); } }

    protected override void InitializePopup()
    {
        StringBuilder sb = new StringBuilder();
        for (int stage = 1; stage <= OpenStageCount; stage++)
        {
            WorldBossMonsterInfo info = DataManager.instance.vWorldBossMonsterInfo[stage - 1];
            sb.AppendLine(stage + ". " + TextManager.instance.GetText(info.strMonsterName) + " x" + info.nNeedTicketValue);
        }
        TextLabel.text = sb.ToString().TrimEnd();
    }

    public void ClickStageButton(int stage)
    {
        DataManager DM = DataManager.instance;
        if (stage < 1 || stage > OpenStageCount) return;
        int need = DM.vWorldBossMonsterInfo[stage - 1].nNeedTicketValue;
        if (DM.BossTicket < need)
        {
            HDPopup.PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("BossTicketLack"));
            return;
        }
        DM.UseTicket(need);
        ClosePopup();
        DM.GoBossWave(stage);
    }
}
