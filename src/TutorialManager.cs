using UnityEngine;
using DefineEnum;

/// <summary>
/// The tutorial: starting a part shows its text; ending it records the part as done in
/// DataManager.m_bTutorialProgress, which the save keeps.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    static TutorialManager _instance;
    public static TutorialManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<TutorialManager>();
                if (_instance == null)
                {
                    var manager = new GameObject("TutorialManager");
                    DontDestroyOnLoad(manager);
                    _instance = manager.AddComponent<TutorialManager>();
                }
            }
            return _instance;
        }
    }

    public TutorialType CharacterUpgradeType;
    UILabel m_TutorialLabel;

    UILabel TutorialLabel
    {
        get
        {
            if (m_TutorialLabel == null)
            {
                var labelObject = new GameObject("TutorialLabel");
                labelObject.transform.parent = transform;
                m_TutorialLabel = labelObject.AddComponent<UILabel>();
                HDTextLanguage.TextManager.instance.SetFont(m_TutorialLabel);
            }
            return m_TutorialLabel;
        }
    }

    public void TutorialStart(TutorialType type)
    {
        TutorialLabel.text = HDTextLanguage.TextManager.instance.GetText("Tutorial_" + type);
        TutorialLabel.gameObject.SetActive(true);
    }

    public void TutorialEnd(TutorialType type, bool flag)
    {
        DataManager.instance.m_bTutorialProgress[(int)type] = true;
        TutorialLabel.gameObject.SetActive(false);
    }
}
