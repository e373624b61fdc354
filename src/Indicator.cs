using UnityEngine;

/// <summary>The busy indicator shown while a purchase, an ad or a request is under way.</summary>
public class Indicator : Singleton<Indicator>
{
    public bool m_bIndicatorFlag;

    public void SetIndicator(bool on)
    {
        m_bIndicatorFlag = on;
    }
}
