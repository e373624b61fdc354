using System;
using System.IO;
using DefineEnum;
using HDPopup;
using UnityEngine;
using Xunit;

// Jobs 17, 18, 22, 23, 25, 26, 27, 28: the HUD buttons and settings, run as the player does.
[Collection("Engine")]
public class HudTests
{
    static DataManager DM { get { return DataManager.instance; } }
    static bool Open(PopupType type) { return PopupManager.instance.IsActivePopup(type); }

    [Fact] // job 17
    public void PlayRewardCountsDownPaysAndStartsTheNext()
    {
        GameMain gm = GameRun.Start();
        Engine.Run(60);
        Assert.Equal("Get reward", gm.PlayRewardTimeLabel.text);
        gm.PlayRewardButtonClick();
        Assert.True(Open(PopupType.PlayRewardPopup));
        long gold = DM.m_nGold;
        DM.GetPlayReward();
        Engine.Step();
        Assert.Equal(gold + 500, DM.m_nGold);
        Assert.Equal("02:59", gm.PlayRewardTimeLabel.text);

        // The last reward taken: the label says so and the button opens nothing more.
        PopupManager.instance.PopupReset();
        DM.m_vPlayRewardData.ForEach(r => r.bRewardCompleteFlag = true);
        DM.m_vPlayRewardData[DM.NowPlayRewardIndex].bRewardCompleteFlag = false;
        DM.GetPlayRewardGold();
        gm.PlayRewardButtonClick();
        Assert.Equal("All rewards received", gm.PlayRewardTimeLabel.text);
        Assert.False(Open(PopupType.PlayRewardPopup));
    }

    [Fact] // job 22
    public void SavedLanguageIsTakenAtStart()
    {
        string folder = GameRun.NewSaveFolder();
        Application.persistentDataPath = folder;
        PlayerPrefs.SetInt("LanguageSave", (int)HDCountryCode.JP);
        GameMain gm = GameRun.Start(folder);
        Assert.Equal(HDCountryCode.JP, DM.m_eCountryCode);
        Assert.Equal("Font_JP", gm.m_WaveLabel.trueTypeFont.name);
        Assert.Equal("ui_clear", gm.WaveClearObject.GetComponent<UISprite>().spriteName);
    }

    [Fact] // job 23
    public void SoundFlagsAreKeptAndHonoured()
    {
        string folder = GameRun.NewSaveFolder();
        GameMain gm = GameRun.Start(folder);
        var sound = HDSound.SoundManager.instance;
        DM.m_bSoundFlag = false;
        DM.m_bBGMFlag = false;
        int played = sound.m_nPlayedSoundCount;
        gm.ClickStoryButton();
        Assert.Equal(played, sound.m_nPlayedSoundCount);
        Engine.Quit();

        GameRun.Start(folder);
        Assert.False(DM.m_bSoundFlag);
        Assert.False(HDSound.SoundManager.instance.m_bBGMPlaying);
    }

    [Fact] // job 25
    public void ScreensAndGemsAreLoggedWithTheirLabels()
    {
        GameMain gm = GameRun.Start();
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            gm.ClickAchievementButton();
            gm.GameWaveResetButton();
        }
        finally { Console.SetOut(console); }
        Assert.Contains("HDLogger screen Achievement", output.ToString());
        Assert.Contains("HDLogger value gem/gem_remain 1000", output.ToString());
    }

    [Fact] // job 27
    public void NativeCallsReachTheirCallbacks()
    {
        GameRun.Start();
        Assert.True(DM.m_GCMTokenCallbackFlag);
        Assert.False(string.IsNullOrEmpty(DM.m_strToken));
        Assert.Equal(NextEnum.Complete, DM.eNextState);
        DM.mInstalledStores = true;
        DraleRia.NativeManager.instance.GetPackageInstalled();
        Engine.Step();
        Assert.False(DM.mInstalledStores);
    }
}
