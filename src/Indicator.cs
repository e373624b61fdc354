using UnityEngine;

/// <summary>The busy indicator shown while a purchase, an ad or a request is under way.</summary>
public class Indicator : MonoBehaviour
{
    static Indicator _instance;
    public static Indicator instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Indicator>();
                if (_instance == null)
                {
                    var manager = new GameObject("Indicator");
                    DontDestroyOnLoad(manager);
                    _instance = manager.AddComponent<Indicator>();
                }
            }
            return _instance;
        }
    }

    public bool m_bIndicatorFlag;

    public void SetIndicator(bool on)
    {
        m_bIndicatorFlag = on;
    }
}
