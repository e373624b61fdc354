/// <summary>
/// The settings: BGM, sound effects and push notifications on or off, each kept in the save. The
/// music stops or plays again through the sound manager; the sound flag is read at each sound.
/// </summary>
public class PreferencesPopup2 : HDPopup.PopupBase
{
    public void ClickBGMButton()
    {
        HDSound.SoundManager.instance.SetBGMFlag(!DataManager.instance.m_bBGMFlag);
        DataManager.instance.SaveDataFile();
    }

    public void ClickSoundButton()
    {
        DataManager.instance.m_bSoundFlag = !DataManager.instance.m_bSoundFlag;
        DataManager.instance.SaveDataFile();
    }

    public void ClickPushButton()
    {
        DataManager.instance.m_bPushNotificationFlag = !DataManager.instance.m_bPushNotificationFlag;
        DataManager.instance.SaveDataFile();
    }
}
