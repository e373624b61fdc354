using UnityEngine;
using HDTextLanguage;

/// <summary>
/// The sign-in's update reply: the app is older than the server allows. Its button opens the
/// market page that the reply named (DataManager.marketURL).
/// </summary>
public class AppUpdatePopup : HDPopup.PopupBase
{
    public UILabel TextLabel;

    protected override void InitializePopup()
    {
        TextLabel.text = TextManager.instance.GetText("AppUpdateText");
    }

    public void ClickUpdateButton()
    {
        Application.OpenURL(DataManager.instance.marketURL);
    }
}
