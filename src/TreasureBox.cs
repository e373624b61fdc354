using UnityEngine;
using DefineEnum;

/// <summary>
/// The treasure box GameMain puts on the touch layer as a wave starts (always after a lost wave):
/// a tap opens it, counts it and pours out the wave's gold as treasure coins.
/// </summary>
public class TreasureBox : MonoBehaviour
{
    public void OnClick()
    {
        DataManager DM = DataManager.instance;
        DM.UpAddAchievementCount(AchievementConditionType.GetTreasureBox);
        DM.TreasureCreateCoin(transform.position, DM.m_nWaveInMaxGoldCount, 1);
        Destroy(gameObject);
    }
}
