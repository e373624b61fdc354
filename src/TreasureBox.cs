using UnityEngine;
using DefineEnum;

/// <summary>
/// The treasure box GameMain puts on the touch layer as a wave starts (always after a lost wave):
/// a tap opens it, counts it and pours out the wave's gold as treasure coins. Untapped, it leaves
/// when its wave ends (won, lost or left).
/// </summary>
public class TreasureBox : MonoBehaviour
{
    void Update()
    {
        if (DataManager.instance.m_eGameResultType != GameResultType.NONE) Destroy(gameObject);
    }

    public void OnClick()
    {
        DataManager DM = DataManager.instance;
        DM.UpAddAchievementCount(AchievementConditionType.GetTreasureBox);
        DM.TreasureCreateCoin(transform.position, DM.m_nWaveInMaxGoldCount, 1);
        Destroy(gameObject);
    }
}
