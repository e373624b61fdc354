using HDTextLanguage;

/// <summary>
/// Opened when the magic stones are short: says so, and its button opens the store tab.
/// </summary>
public class GotoStorePopup : HDPopup.PopupBase
{
    public UILabel TextLabel;

    protected override void InitializePopup()
    {
        TextLabel.text = TextManager.instance.GetText("MagicStoneLack");
    }

    public void ClickGotoStoreButton()
    {
        DataManager.instance.GM.GotoStore();
        ClosePopup();
    }
}
