/// <summary>
/// Asked on the back key, with the game paused: yes quits the game (it saves as it quits), no
/// goes on with it.
/// </summary>
public class ExitPopup : HDPopup.PopupBase
{
    public void ClickYesButton()
    {
        UnityEngine.Application.Quit();
    }

    public void ClickNoButton()
    {
        DataManager.instance.GamePause(false);
        ClosePopup();
    }
}
