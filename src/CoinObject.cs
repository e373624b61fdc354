using UnityEngine;
using DefineEnum;

/// <summary>
/// A pooled coin worth m_fGold: a dropped coin (a monster's or the treasure box's) lies where it
/// fell for a moment; an achievement's coin flies at once. It flies to its counter and pays there
/// (a magic stone, or gold: dropped gold through AddGold with its bonuses, other gold as is), then
/// goes back to the pool.
/// </summary>
public class CoinObject : MonoBehaviour
{
    // Seconds a dropped coin lies before it flies, and the flight's seconds.
    const float LieTime = 1f;
    const float FlyTime = 0.5f;

    public float m_fGold;

    CoinGetType m_eType;
    bool m_bMagicStone;
    bool m_bFly;
    float m_fTime;
    Vector3 m_StartPosition;

    public void Init(CoinGetType type, bool flag)
    {
        m_eType = type;
        m_bMagicStone = flag;
        m_bFly = false;
        m_fTime = type == CoinGetType.Achievement ? LieTime : 0f;
    }

    public void FastGetCoin(bool flag)
    {
        if (m_fTime < LieTime)
            m_fTime = LieTime;
    }

    void Update()
    {
        DataManager DM = DataManager.instance;
        m_fTime += Time.deltaTime;
        if (m_fTime < LieTime)
            return;
        if (!m_bFly)
        {
            m_bFly = true;
            m_fTime = LieTime;
            m_StartPosition = transform.position;
        }
        Transform counter = DM.CountUILabel[m_bMagicStone ? 1 : 0].transform;
        transform.position = Vector3.Lerp(m_StartPosition, counter.position, (m_fTime - LieTime) / FlyTime);
        if (m_fTime - LieTime < FlyTime)
            return;

        if (m_bMagicStone)
            DM.AddMagicStone((int)m_fGold, false);
        else if (m_eType == CoinGetType.Achievement)
            DM.StoreAndAchievAddGold((long)m_fGold, false);
        else
            DM.AddGold((int)m_fGold);
        gameObject.SetActive(false);
    }
}
