/*
 * Drives a started game the way a player does: each test calls GameRun.Start, clicks the same HUD
 * and popup methods a tap reaches, advances the clock with Engine.Step or Engine.Run, and then
 * checks labels, popups and DataManager fields. The tests share one engine through the Engine
 * collection, so xUnit runs them one at a time and never in parallel. A test that passes the same
 * save folder to two starts sees what the first run kept. The helpers read the live singletons on
 * every call, so they are valid only after a start.
 */
using System;
using System.IO;
using System.Linq;
using DefineEnum;
using HDPopup;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The HUD buttons and settings, run as the player does.
[Collection("Engine")]
public class HudTests
{
    /// <summary>
    /// This is a getter that reads DataManager.instance on every use, so a second GameRun.Start in
    /// the same test is seen without refreshing anything.
    /// </summary>
    static DataManager DM { get { return DataManager.instance; } }
    /// <summary>
    /// True while PopupManager has a popup of this type active. It is used both to assert that a
    /// popup opened and, inside RunUntil, to wait for one.
    /// </summary>
    static bool Open(PopupType type) { return PopupManager.instance.IsActivePopup(type); }
    /// <summary>
    /// Formats the way the money labels do, with the current culture's group separator, so 1234567
    /// gives 1,234,567 where that separator is a comma.
    /// </summary>
    static string Gold(long gold) { return string.Format("{0:#,##0}", gold); }

    /// <summary>
    /// Taps the comeback gold button, steps one frame so the popup it opens exists, and returns
    /// that popup. Unity's FindObjectOfType returns null if no popup opened.
    /// </summary>
    static OfflineMoneyPopup Comeback(GameMain gm)
    {
        gm.ClickComebackGoldButton();
        Engine.Step();
        return Object.FindObjectOfType<OfflineMoneyPopup>();
    }

    [Fact]
    public void BossStageFromTheButtonToTheResultAndBackToWaves()
    {
        GameMain gm = GameRun.Start();
        gm.ClickBossStageButton();
        // Below wave 21 the button only shows a toast, and no boss popup opens. The toast text is
        // read from the TextLabel child of the Toast object.
        Assert.Equal("The boss stage opens at wave 21.", GameObject.Find("Toast").transform.FindChild("TextLabel").GetComponent<UILabel>().text);
        Assert.False(Open(PopupType.BossStagePopup));

        // Sets both the current and the last played wave to 21, the wave the toast names, so the
        // boss stage list opens this time.
        DM.m_nLastPlayWave = DM.m_nNowWave = 21;
        // Gold from the debug button, then the auto upgrade, builds the hero up before the fight
        // that the run below expects to clear.
        gm.GameMoney1000Button();
        gm.AutoUpgradeButtonClick();
        gm.ClickBossStageButton();
        BossStagePopup stages = Object.FindObjectOfType<BossStagePopup>();
        Assert.Equal("1. Boss Slime x1", stages.TextLabel.text);
        // Too few tickets: a text, and no boss stage.
        stages.ClickStageButton(1);
        // The game mode staying Single shows that the stage did not start without a ticket.
        Assert.True(GameObject.Find("TextPopup") != null && DM.eGameMode == GameMode.Single);
        DM.AddTicket(1);
        stages.ClickStageButton(1);
        // One ticket spent leaves zero, and the label draws that count in black.
        Assert.Equal("[000000]x0[-]", gm.BossStageTicketLabel.text);
        // The balances are taken before the fight, so the rewards can be checked as differences.
        long gold = DM.m_nGold, stones = DM.m_nMagicStone;
        // After the stage loads and play resumes, the first monster is the boss, and its bar reads
        // step 1.
        GameRun.RunUntil(() => DM.m_eGameState == GameState.PLAY, 5);
        Assert.Equal("Boss Lv.1", gm.BossBottomUITitleLabel.text);
        Assert.True(gm.BossBottomUI.activeSelf && DM.MonsterManager[0].bBossMonsterFlag);
        // The fight runs until the result popup opens. By then the step title has climbed from
        // Lv.1 to Lv.6.
        GameRun.RunUntil(() => Open(PopupType.BossResultPopup), 130);
        Assert.Equal("Boss Lv.6", gm.BossBottomUITitleLabel.text);
        // Cleared at step 6: each reward's roll x7 (100% a step, Data/WorldBossMonster), kept.
        Assert.InRange(DM.m_nGold - gold, 1000 * 7, 3000 * 7);
        Assert.InRange(DM.m_nMagicStone - stones, 5 * 7, 10 * 7);
        // The first stage's record keeps the clear, the best step reached and the score the run
        // ended with.
        DefineStruct.WorldBossStageData record = DM.vWorldBossStageData[0];
        Assert.True(record.bStageClearFlag && record.nBestStep == 6 && record.nBestScore == DM.BossStageScore);

        // OK returns to normal waves: play resumes with monsters, the boss bar is hidden and the
        // wave is 21 again.
        Object.FindObjectOfType<BossResultPopup>().ClickOkButton();
        GameRun.RunUntil(() => DM.m_eGameState == GameState.PLAY && DM.MonsterManager.Count > 0, 10);
        Assert.False(gm.BossBottomUI.activeSelf);
        Assert.Equal(21, DM.m_nNowWave);
        // Any exception that game code logged during the whole run fails the test.
        Assert.Empty(Engine.Exceptions);
    }

    [Fact] // the boss steps: each lasts its own time, steps past the sixth repeat the sixth; a tenth stage's base monster
    public void BossStepTimesAndAttackAddUp()
    {
        GameRun.Start();
        // The test sets stage 2 and rewrites entry 1 of the boss info, so the sums below come from
        // known values: step times 1 to 6 and attack steps 10 to 60.
        DM.BossStageIndex = 2;
        DefineStruct.WorldBossMonsterInfo boss = DM.vWorldBossMonsterInfo[1];
        for (int i = 0; i < 6; i++) { boss.TimeStep[i] = i + 1; boss.CrayzyStep[i] = 10 * (i + 1); }
        DM.BossStageStep = 0;
        // At step 0 only the first step's time counts, which is 1.
        Assert.Equal(1, DM.GetBossStageUpStepTime());
        DM.BossStageStep = 7;
        // Step 7 covers eight steps, 0 to 7, and the sixth value serves for steps 6 and 7, so the
        // times sum to 1+2+3+4+5+6+6+6 = 33. The expected attack, 3.3, matches the same eight-step
        // sum of the attack steps, 330, over 100.
        Assert.Equal(1 + 2 + 3 + 4 + 5 + 6 * 3, DM.GetBossStageUpStepTime());
        Assert.Equal(3.3f, DM.GetBossStageUpStepAttack(), 3);

        // Stage 20 takes the wave-1000 monster, as stage 10 does, from the second stat block.
        DM.m_nLastPlayWave = 2000;
        // This must run after the wave is set, because the stat block it loads follows the last
        // played wave.
        DM.NextLevelMonsterStatDataSetting();
        DM.BossStageIndex = 10;
        int tenth = DM.GetBossMonsterBasicStat().nIndex;
        DM.BossStageIndex = 20;
        // Stage 20's base monster sits 170 entries after stage 10's.
        Assert.Equal(tenth + 170, DM.GetBossMonsterBasicStat().nIndex);
    }

    [Fact] // tickets: one drop per 30 s of play (15 s with the fairy queen), from wave 21, to twice the need
    public void TicketTimerWaveAndCap()
    {
        GameMain gm = GameRun.Start();
        // Below wave 21 no ticket drops, but the drop timer still restarts from the current play
        // time, 100.
        DM.m_nLastPlayWave = 20;
        DM.TotalPlayTime = 100;
        DM.CreateTicket(Vector3.zero, 1, 1);
        Assert.Equal(100, DM.CreateTicketTime);
        DM.m_nLastPlayWave = 21;
        // 129 is 29 s after the restart at 100, which is too early, so the ticket list stays
        // empty.
        DM.TotalPlayTime = 129;
        DM.CreateTicket(Vector3.zero, 1, 1);
        Assert.Empty(DM.m_vTicketObjectList);
        // 130 is 30 s after the restart: a ticket drops and the timer restarts at 130.
        DM.TotalPlayTime = 130;
        DM.CreateTicket(Vector3.zero, 1, 1);
        // With the fairy queen the interval is 15 s, so 145 drops a second ticket.
        DM.m_vSpecialSkillItemList[SpecialSkillItemType.FairyQueen] = true;
        DM.TotalPlayTime = 145;
        DM.CreateTicket(Vector3.zero, 1, 1);
        // Just over a second of play lets both dropped tickets reach the count, and the label
        // turns red at two.
        Engine.Run(1.1f);
        Assert.Equal("[FF0000]x2[-]", gm.BossStageTicketLabel.text);
        // The count already stands at two, the cap, so this plain add leaves BossTicket at 2.
        DM.AddTicket(1);
        Assert.Equal(2, DM.BossTicket);
        // Passing true as the second argument adds past the cap, giving three.
        DM.AddTicket(1, true);
        Assert.Equal("[FF0000]x3[-]", gm.BossStageTicketLabel.text);
    }

    [Fact]
    public void PlayRewardCountsDownPaysAndStartsTheNext()
    {
        GameMain gm = GameRun.Start();
        // The first reward is ready at start, and its popup names it.
        gm.PlayRewardButtonClick();
        PlayRewardPopup popup = Object.FindObjectOfType<PlayRewardPopup>();
        Assert.Equal("Gold +500", popup.TextLabel.text);
        popup.ClickGetButton();
        Assert.Equal(0, DM.NowPlayRewardIndex);
        popup.ClickCloseButton();
        // A minute of play counts the next reward down until the label says it can be taken.
        Engine.Run(60);
        Assert.Equal("Get reward", gm.PlayRewardTimeLabel.text);

        // Gold flies in as coins, with the game paused around them; closing goes on with it.
        gm.PlayRewardButtonClick();
        popup = Object.FindObjectOfType<PlayRewardPopup>();
        long gold = DM.m_nGold;
        // The gold arrives as coins, so it lands only after the waiting flag clears. The popup
        // already names the next reward.
        popup.ClickGetButton();
        Assert.Equal("Magic stones +5", popup.TextLabel.text);
        popup.ClickCloseButton();
        GameRun.RunUntil(() => !DM.m_bPlayRewardWaitingFlag, 3);
        Assert.Equal(gold + 500, DM.m_nGold);
        // Time stays stopped while the popup is still open. The second close resumes play and
        // starts the next countdown, which shows 02:59 after one frame.
        Assert.Equal(0f, Time.timeScale);
        popup.ClickCloseButton();
        Engine.Step();
        Assert.Equal("02:59", gm.PlayRewardTimeLabel.text);

        // The last reward (magic stones) taken: the label says so and the button opens nothing more.
        DM.m_vPlayRewardData.ForEach(r => r.bRewardCompleteFlag = true);
        DM.NowPlayRewardIndex = DM.m_vPlayRewardData.Count - 1;
        DM.m_vPlayRewardData[DM.NowPlayRewardIndex].bRewardCompleteFlag = false;
        DM.PlayRewardTime = 1800;
        long stones = DM.m_nMagicStone;
        gm.PlayRewardButtonClick();
        popup = Object.FindObjectOfType<PlayRewardPopup>();
        popup.ClickGetButton();
        Assert.Equal(stones + 20, DM.m_nMagicStone);
        Assert.Equal("All rewards received", popup.TextLabel.text);
        Assert.Equal("All rewards received", gm.PlayRewardTimeLabel.text);
        // Closes every popup, so the check below sees only what the button opens.
        PopupManager.instance.PopupReset();
        gm.PlayRewardButtonClick();
        Assert.False(Open(PopupType.PlayRewardPopup));
    }

    [Fact]
    public void ComebackAfterAPausePaysForTheMinutesAway()
    {
        GameMain gm = GameRun.Start();
        // The engine is paused through 30 minutes of run time. On resume, both the comeback and
        // the continue buttons are up.
        Engine.Pause(true);
        Engine.Run(30 * 60);
        Engine.Pause(false);
        Assert.True(gm.ComebackGoldButton.activeSelf && gm.ContinueButton.activeSelf);
        // At 0.1 of m_nWaveInMaxGoldCount per minute, the rate the ten-hour cap below also uses,
        // 30 minutes away pay 3 times that count.
        long gold = DM.m_nGold, pay = DM.m_nWaveInMaxGoldCount * 3;
        OfflineMoneyPopup popup = Comeback(gm);
        Assert.Equal(Gold(pay), popup.MoneyLabel.text);
        popup.ClickYesButton();
        Assert.Equal(gold + pay, DM.m_nGold);
        // Taking the gold hides the button, and the continue step sets time back to full speed.
        Assert.False(gm.ComebackGoldButton.activeSelf);
        gm.ContinueEndProcess();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact] // comeback: not under a minute away; ten hours at most, the rich cat's x50 after that
    public void ComebackNeedsAMinuteAndStopsAtTenHours()
    {
        GameMain gm = GameRun.Start();
        Engine.Pause(true);
        // 50 s is under a minute, so no comeback button appears.
        Engine.Run(50);
        Engine.Pause(false);
        Assert.False(gm.ComebackGoldButton.activeSelf);
        // The cap is 600 minutes at 0.1 of the wave gold per minute.
        long cap = (long)(DM.m_nWaveInMaxGoldCount * 0.1f * 600f);
        // A server time 20 hours back puts the absence past the cap, so the pay is the ten-hour
        // figure, and the rich cat multiplies it by 50.
        DM.ServerRealTime = HDModel.NTPClient.CurrentTime().AddHours(-20);
        DM.m_vSpecialSkillItemList[SpecialSkillItemType.RichCat] = true;
        Assert.Equal(Gold(cap * 50), Comeback(gm).MoneyLabel.text);
    }

    [Fact]
    public void SavedLanguageIsTakenAtStart()
    {
        // Uses a new save folder and points the data path there before the start, so only the
        // saved language pref shapes this start.
        string folder = GameRun.NewSaveFolder();
        Application.persistentDataPath = folder;
        PlayerPrefs.SetInt("LanguageSave", (int)HDCountryCode.JP);
        GameMain gm = GameRun.Start(folder);
        Assert.Equal(HDCountryCode.JP, DM.m_eCountryCode);
        // The language also swaps the label font and the localized clear sprite.
        Assert.Equal("Font_JP", gm.m_WaveLabel.trueTypeFont.name);
        Assert.Equal("ui_clear", gm.WaveClearObject.GetComponent<UISprite>().spriteName);
        // In Japanese the fairy gives tips from wave 6.
        DM.m_nLastPlayWave = 6;
        // 30 s of play at wave 6 lets the fairy's first tip appear.
        Engine.Run(30);
        Assert.Equal("Upgrade your equipment with materials.", gm.SpeechBubble.GetComponentInChildren<UILabel>().text);
    }

    [Fact]
    public void SoundFlagsAreKeptAndHonoured()
    {
        string folder = GameRun.NewSaveFolder();
        // Opens the settings popup from the HUD, then turns music, sound and push notifications
        // off.
        GameRun.Start(folder).PreferencesOpen();
        Assert.True(HDSound.SoundManager.instance.m_bBGMPlaying);
        PreferencesPopup2 settings = Object.FindObjectOfType<PreferencesPopup2>();
        settings.ClickBGMButton();
        settings.ClickSoundButton();
        settings.ClickPushButton();
        Assert.False(HDSound.SoundManager.instance.m_bBGMPlaying);

        // The next start (no quit: the popup saved) keeps the flags: a button plays no sound until
        // the sound is turned on again; the music comes back on.
        GameMain gm = GameRun.Start(folder);
        gm.PreferencesOpen();
        Assert.False(DM.m_bSoundFlag || DM.m_bPushNotificationFlag);
        Assert.False(HDSound.SoundManager.instance.m_bBGMPlaying);
        gm.ClickAchievementButton();
        // With sound off a button click is silent. Turning sound on in the settings popup, which
        // is still open, makes the next click play.
        Assert.False(Playing("ButtonClick"));
        settings = Object.FindObjectOfType<PreferencesPopup2>();
        settings.ClickSoundButton();
        gm.ClickAchievementButton();
        Assert.True(Playing("ButtonClick"));
        settings.ClickBGMButton();
        Assert.True(HDSound.SoundManager.instance.m_bBGMPlaying);
    }

    /// <summary>
    /// True if any AudioSource on the sound manager is playing a clip with this name.
    /// </summary>
    static bool Playing(string clip)
    {
        return HDSound.SoundManager.instance.GetComponents<AudioSource>().Any(s => s.isPlaying && s.clip.name == clip);
    }

    [Fact]
    public void ScreensAndGemsAreLoggedWithTheirLabels()
    {
        GameMain gm = GameRun.Start();
        // Console output is captured to read the analytics log lines. It is restored in finally,
        // so a throwing click cannot leave later tests writing into this buffer.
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
        // The logged gem count equals the 1,000 stones that the wave reset button sets.
        Assert.Contains("HDLogger value gem/gem_remain 1000", output.ToString());
    }

    [Fact]
    public void DebugButtonsSetMoneyGemsSpeedAndTheAiPlays()
    {
        GameMain gm = GameRun.Start();
        // From a fresh start, the money button leaves the gold at 50,020,000.
        gm.GameMoney1000Button();
        Assert.Equal("50,020,000", gm.m_GoldCountLabel.text);
        gm.GameWaveResetButton();
        Assert.Equal("1,000", gm.m_MagicStoneCountLabel.text);
        gm.GameSpeedResetButton();
        // The speed label is a fixed Korean string that ends in 2.2X, not text from the language
        // table.
        Assert.Equal("게임속도 2.2X", gm.GameSpeedLabel.text);
        gm.CheetButtonClick();
        Assert.True(Open(PopupType.CheetPopup));

        // The AI spends the gold on stats, then on skills, never past what is held.
        gm.AutoAchievementCheck();
        try
        {
            Engine.Run(6);
            Assert.True(gm.AutoNextFlag && DM.m_nHeroAttLevel > 1 && DM.m_vHeroSkillData[0].nSkillLevel > 1);
            // The AI spends only out of the 50,020,000 it was given and never goes negative.
            Assert.InRange(DM.m_nGold, 0, 50020000);
        }
        finally { gm.AutoAchievementCheck(); }
        gm.GameMoneyResetButton();
        Assert.Equal("0", gm.m_GoldCountLabel.text);
    }

    [Fact] // the title goes on once the device has answered the token and country calls
    public void NativeCallsReachTheirCallbacks()
    {
        GameRun.Start();
        // Both values are already set when Start returns, so the native callbacks run during
        // start-up.
        Assert.True(DM.m_GCMTokenCallbackFlag);
        Assert.Equal(NextEnum.Complete, DM.eNextState);
    }

    [Fact]
    public void TabsPotionAndSpecialItems()
    {
        GameMain gm = GameRun.Start();
        // Hiding the tabs and then going to the store shows them again, with the store toggle on.
        gm.ClickHideTab();
        Assert.True(DM.m_bHideFlag);
        gm.GotoStore();
        Assert.False(DM.m_bHideFlag);
        Assert.True(gm.StoreToggleObject.value);
        Assert.Equal(ActiveTabType.Store, DM.m_eActiveTabType);
        gm.ClickSkillStatButton();
        Assert.Equal(ActiveTabType.Skill, DM.m_eActiveTabType);

        // The potion: no gems does nothing; with gems it fills HP and the next one costs less.
        UnitStat hero = DM.HeroManager[0].Stat;
        // At half HP and with no stones, the first tap changes nothing.
        hero.HP = hero.HPMax / 2;
        gm.MagicPosionClick();
        Assert.Equal(hero.HPMax / 2, hero.HP);
        // 5 stones less the 3 the potion takes leaves 2. The label then shows the next price, x2,
        // at a third off.
        DM.AddMagicStone(5, false);
        gm.MagicPosionClick();
        Assert.Equal(hero.HPMax, hero.HP);
        Assert.Equal(2, DM.m_nMagicStone);
        Assert.Equal("x2", gm.PosionLabel.text);
        Assert.Equal("33% off", gm.PosionDiscountLabel.text);

        // Owning the rich cat makes CheckSpecialSkillItemUI show its sprite and the buff bar.
        DM.m_vSpecialSkillItemList[SpecialSkillItemType.RichCat] = true;
        gm.CheckSpecialSkillItemUI();
        Assert.True(gm.RichCatSprites[0].activeSelf && gm.SpecialBuffParent.activeSelf);

        // The back key: the exit popup and the pause; its no, or the back key again, closes it
        // and goes on; after the device's pause: the continue button goes; its yes quits.
        Input.PressKey(KeyCode.Escape);
        // The back key opens the exit popup and stops time, and No resumes play.
        Engine.Step();
        Assert.True(Open(PopupType.ExitPopup) && Time.timeScale == 0f);
        Object.FindObjectOfType<ExitPopup>().ClickNoButton();
        Assert.False(Open(PopupType.ExitPopup) || Time.timeScale == 0f);
        // Pressing back twice means the second press closes the popup the first one opened, and
        // time runs again.
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.False(Open(PopupType.ExitPopup) || Time.timeScale == 0f);
        // After a device pause and resume the continue button is up, and the back key removes it
        // without pausing.
        Engine.Pause(true);
        Engine.Pause(false);
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.False(gm.ContinueButton.activeSelf || Time.timeScale == 0f);
        // Back once more opens the exit popup, and Yes quits the application.
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Object.FindObjectOfType<ExitPopup>().ClickYesButton();
        Assert.True(Engine.HasQuit);
    }
}
