using System.Linq;
using DefineEnum;
using UnityEngine;
using Xunit;

// The story, achievements, special missions and tutorials, then the
// rules they rest on.
[Collection("Engine")]
public class StoryTests
{
    // The text of the live object's label after this frame's destroys (a toast or a tab row
    // replaced this frame is gone).
    static string Text(string name)
    {
        Engine.Step();
        GameObject go = Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        return go == null ? null : go.GetComponentInChildren<UILabel>().text;
    }

    // The chapter's wanted kills fill its row on the story tab (up to its count); once
    // completed, its 5% bonus is added to later gold.
    [Fact]
    public void StoryChapterCountsKillsAndPaysItsBonus()
    {
        GameMain main = GameRun.Start();
        DataManager dm = DataManager.instance;
        for (int i = 0; i < 12; i++) dm.AddMonsterKill(1);
        main.StoryTabObject.AddList();
        Assert.Equal("Wanted monsters defeated 10/10", Text("CountLabel"));

        dm.m_nLastPlayWave = 11;
        dm.Storyinitialize();
        main.StoryTabObject.AddList();
        Assert.Equal("Complete the chapter", Text("CompleteLabel"));
        // The row's button completes it, and the row says so at once; the chapter being played
        // (the last row) offers none.
        GameObject.Find("StoryCellObject1").GetComponent<StoryCellObject>().ClickCompleteButton();
        GameObject.Find("StoryCellObject0").GetComponent<StoryCellObject>().ClickCompleteButton();
        Assert.Equal("Completed", GameRun.Label("CompleteLabel"));
        Assert.False(dm.m_vStoryData[1].bCompleteFlag);
        long gold = dm.m_nGold;
        dm.AddGold(30);
        Assert.Equal(gold + 31, dm.m_nGold);

        // Wave 10 won, the next button shows the percent of its chapter, the first.
        Engine.Run(2);
        Object.FindObjectOfType<StoryPopup>().ClickCloseButton();
        dm.m_nNowWave = 10;
        main.ReTryButtonProcess();
        for (int f = 0; f < Engine.FramesPerSecond * 60 && !main.AutoButton2.activeSelf; f++) Engine.Step();
        Assert.Equal("Story 100%", main.NextButtonLabel2.text);
    }

    // A reached achievement is paid in gems flying in by the auto button, and the
    // chain's next step begins.
    [Fact]
    public void AchievementPaysGemsAndStartsItsNextStep()
    {
        GameMain main = GameRun.Start();
        DataManager dm = DataManager.instance;
        dm.UpAddAchievementCount(AchievementConditionType.Death);
        Assert.Equal("\"Fallen\" complete!", GameRun.Label("AchievementPopLabel"));
        long gold = dm.m_nGold;
        main.AutoAchievementButtonClick();
        Engine.Run(3);
        Assert.Null(Text("AchievementPopLabel"));
        Assert.Equal(gold, dm.m_nGold);
        Assert.Equal(5, dm.m_nMagicStone);
        Assert.Equal(2, dm.m_vAchievementData[AchievementConditionType.Death].nOrder);
        Assert.Equal(10, dm.m_vAchievementData[AchievementConditionType.Death].nRewardConditionCountMax);
    }

    // The hunt mission counts each kill of wave play once, toasts at 50% and 100%; its
    // claim pays 1000 gold in a reward toast that fades away, and the next mission begins.
    [Fact]
    public void SpecialMissionToastsAndPays()
    {
        GameMain main = GameRun.Start();
        DataManager dm = DataManager.instance;
        Engine.Run(2);
        Object.FindObjectOfType<StoryPopup>().ClickCloseButton();
        dm.m_nLastPlayWave = 7;
        main.ReTryButtonProcess();
        for (int f = 0; f < Engine.FramesPerSecond * 30 && dm.m_nMonsterKillScore < 3; f++) Engine.Step();
        Assert.Equal(3, dm.nNowMissionCompleteValue);

        for (int i = 0; i < 12; i++) dm.UpAddAchievementCount(AchievementConditionType.MonsterKill);
        Assert.Equal("Hunt mission 50% done", Text("Toast"));
        for (int i = 0; i < 15; i++) dm.UpAddAchievementCount(AchievementConditionType.MonsterKill);
        Assert.Equal("Hunt mission 100% done", Text("Toast"));

        long gold = dm.m_nGold;
        dm.GetSpecialMissionReward();
        Assert.Equal(gold + 1000, dm.m_nGold);
        Assert.Equal(1, dm.nNowMissionIndex);
        Assert.Equal("1000 received", Text("MissionRewardPopup"));
        Engine.Run(2);
        Assert.Null(Text("MissionRewardPopup"));
        Assert.Empty(Engine.Exceptions);
    }

    // The first parts show on the first start; a part's text, tapped, ends it, and it
    // does not come back.
    [Fact]
    public void EndedTutorialStaysEnded()
    {
        string folder = GameRun.NewSaveFolder();
        GameRun.Start(folder);
        Assert.Equal("Monsters are coming! Defend the hero.", Text("Tutorial_Part1"));
        Assert.Equal("Spend gold here to make the hero stronger.", Text("Tutorial_Part3"));
        GameObject.Find("Tutorial_Part3").GetComponent<TutorialText>().OnClick();
        Assert.Null(Text("Tutorial_Part3"));
        Engine.Quit();

        GameRun.Start(folder);
        Assert.Null(Text("Tutorial_Part3"));
    }

    // Nothing counts in boss mode, missions nothing before wave 7; a claim before the count is
    // full pays nothing; after the last mission's claim the waves go on.
    [Fact]
    public void NothingCountsBeforeWaveSevenOrInBossMode()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        dm.m_nLastPlayWave = 6;
        dm.AddSpecialMissionValue(SpecialMissionType.MonsterHunt, 20);
        Assert.Equal(0, dm.nNowMissionCompleteValue);
        dm.m_nLastPlayWave = 7;
        dm.eGameMode = GameMode.Boss;
        dm.AddSpecialMissionValue(SpecialMissionType.MonsterHunt, 20);
        dm.AddMonsterKill(1);
        Assert.Equal(0, dm.nNowMissionCompleteValue);
        Assert.Equal(0, dm.m_vStoryData[0].nWantedNowCount);

        dm.eGameMode = GameMode.Single;
        dm.AddSpecialMissionValue(SpecialMissionType.MonsterHunt, 14);
        Assert.Null(Text("Toast"));
        dm.GetSpecialMissionReward();
        Assert.Equal(0, dm.nNowMissionIndex);

        dm.nNowMissionIndex = dm.m_vSpecialMissionList.Count - 1;
        dm.AddSpecialMissionValue(SpecialMissionType.BossHunt, 1);
        dm.GetSpecialMissionReward();
        Assert.Equal(dm.m_vSpecialMissionList.Count, dm.nNowMissionIndex);
        dm.GameResetDataInit();
    }

    // Story bonuses add up; a count past later steps claims them all and ends the chain; the
    // gold chain's steps are in units of 10000.
    [Fact]
    public void BonusesSumAndChainsRunToTheirEnd()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        Assert.Equal(50000, dm.m_vAchievementData[AchievementConditionType.GetTotalGold].nRewardConditionCountMax);
        for (int i = 0; i < 50; i++) dm.UpAddAchievementCount(AchievementConditionType.Death);
        dm.GetCompleteAchievement(null, false);
        Assert.Equal(5 + 10 + 15, dm.m_nMagicStone);
        Assert.True(dm.GetAchievementCompleteFlag(AchievementConditionType.Death));
        Assert.Equal(2, dm.m_nAchievementCompleteCount);

        dm.m_nLastPlayWave = 21;
        dm.Storyinitialize();
        dm.CompeleteStory(0);
        dm.CompeleteStory(1);
        Assert.Equal(10f, dm.StoryGoldBonus(), 3);
    }
}
