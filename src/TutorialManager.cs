using System.Collections.Generic;
using UnityEngine;
using DefineEnum;

/// <summary>
/// The tutorial: starting a part shows its text; ending it records the part as done in
/// DataManager.m_bTutorialProgress, which the save keeps, so GameMain does not start it again.
/// </summary>
public class TutorialManager : Singleton<TutorialManager>
{
    public TutorialType CharacterUpgradeType;
    readonly Dictionary<TutorialType, UILabel> m_vTutorialLabel = new Dictionary<TutorialType, UILabel>();

    /// <summary>Shows the part's own text, beside any other part still showing.</summary>
    public void TutorialStart(TutorialType type)
    {
        UILabel label;
        if (!m_vTutorialLabel.TryGetValue(type, out label) || label == null)
        {
            var labelObject = new GameObject("Tutorial_" + type);
            labelObject.transform.parent = transform;
            label = labelObject.AddComponent<UILabel>();
            labelObject.AddComponent<TutorialText>().Type = type;
            HDTextLanguage.TextManager.instance.SetFont(label);
            m_vTutorialLabel[type] = label;
        }
        label.text = HDTextLanguage.TextManager.instance.GetText("Tutorial_" + type);
        label.gameObject.SetActive(true);
    }

    /// <summary>Records the part as done and hides its text. The callers all pass false for flag,
    /// and nothing tells what true would do, so it is not used.</summary>
    public void TutorialEnd(TutorialType type, bool flag)
    {
        DataManager.instance.m_bTutorialProgress[(int)type] = true;
        UILabel label;
        if (m_vTutorialLabel.TryGetValue(type, out label) && label != null)
            label.gameObject.SetActive(false);
    }
}

/// <summary>A tutorial part's text: tapped, it ends its part, as a tutorial overlay does.</summary>
public class TutorialText : MonoBehaviour
{
    public TutorialType Type;

    public void OnClick()
    {
        TutorialManager.instance.TutorialEnd(Type, false);
    }
}
