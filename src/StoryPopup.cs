/*
 * Lays each of a chapter's steps onto a child object prepared in the popup, placing it at the
 * step's own height and giving it the step's sprite and text. StorySetting fills these, and it is
 * called with the chapter's index after the popup is set up.
 */
using System.Collections.Generic;
using UnityEngine;
using DefineStruct;
using HDTextLanguage;

/// <summary>
/// The story scene of a chapter: its steps (Data/Story) one under the other, each a picture with
/// its text. Closing it goes on with the game.
/// </summary>
public class StoryPopup : HDPopup.PopupBase
{
    public UILabel TitleLabel;
    public GameObject StepParent;

    /// <summary>
    /// Sets the base popup's own object, scale tween and BackgroundPanel fields, then picks the
    /// Scale2 appearance.
    /// </summary>
    protected override void InitializePopup()
    {
        m_MeObject = gameObject;
        m_TweenScale = GetComponentInChildren<TweenScale>();
        BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);
        TextManager.instance.SetFont(TitleLabel);
    }

    public void StorySetting(int index)
    {
        TitleLabel.text = TextManager.instance.GetText("StoryPopupTitle");
        List<StoryStepData> steps = DataManager.instance.GetStorySetpData(index);
        for (int i = 0; i < steps.Count; i++)
        {
            // StepParent must hold a child named Step0, Step1 and so on for each step: a chapter
            // of three steps uses Step0 to Step2.
            Transform step = StepParent.transform.FindChild("Step" + i);
            step.localPosition = new Vector3(0, steps[i].nPositionY, 0);
            step.GetComponent<UISprite>().spriteName = steps[i].strImageName;
            UILabel label = step.FindChild("TextLabel").GetComponent<UILabel>();
            TextManager.instance.SetFont(label);
            // The step's image name is also its text key.
            label.text = TextManager.instance.GetText(steps[i].strImageName);
        }
    }

    public void ClickCloseButton()
    {
        DataManager.instance.GamePause(false);
        ClosePopup();
    }
}
