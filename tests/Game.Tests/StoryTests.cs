using System.Linq;
using DefineEnum;
using UnityEngine;
using Xunit;

// Jobs 10, 11, 12 and 24: the story, achievements, special missions and tutorials, then the
// rules they rest on.
[Collection("Engine")]
public class StoryTests
{
    static string Toast()
    {
        Engine.Step();
        GameObject toast = Engine.Objects.FirstOrDefault(g => g.name == "Toast");
        return toast == null ? null : toast.transform.FindChild("TextLabel").GetComponent<UILabel>().text;
    }

    static bool Shown(string name)
    {
        return Engine.Objects.Any(g => g.name == name && g.activeInHierarchy);
    }

    // Job 12: the hunt mission toasts at 50% and 100%, its claim pays 1000 gold in a reward
    // toast that fades away, and the next mission begins.
    [Fact]
    public void SpecialMissionToastsAndPays()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        dm.m_nLastPlayWave = 7;
        for (int i = 0; i < 15; i++) dm.UpAddAchievementCount(AchievementConditionType.MonsterKill);
        Assert.Equal("Hunt mission 50% done", Toast());
        for (int i = 0; i < 15; i++) dm.UpAddAchievementCount(AchievementConditionType.MonsterKill);
        Assert.Equal("Hunt mission 100% done", Toast());

        long gold = dm.m_nGold;
        dm.GetSpecialMissionReward();
        Assert.Equal(gold + 1000, dm.m_nGold);
        Assert.Equal(1, dm.nNowMissionIndex);
        Assert.True(Shown("MissionRewardPopup"));
        Engine.Run(2);
        Assert.False(Shown("MissionRewardPopup"));
        Assert.Empty(Engine.Exceptions);
    }

    // Job 24: the first part shows on the first start; once ended it does not come back.
    [Fact]
    public void EndedTutorialStaysEnded()
    {
        string folder = GameRun.NewSaveFolder();
        GameRun.Start(folder);
        Assert.True(Shown("Tutorial_Part1"));
        TutorialManager.instance.TutorialEnd(TutorialType.Part1, false);
        Assert.False(Shown("Tutorial_Part1"));
        Engine.Quit();

        GameRun.Start(folder);
        Assert.False(Shown("Tutorial_Part1"));
    }

    // Missions count nothing before wave 7 nor in boss mode; a claim before the count is full
    // pays nothing.
    [Fact]
    public void MissionCountsFromWaveSevenOutsideBoss()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        dm.m_nLastPlayWave = 6;
        dm.AddSpecialMissionValue(SpecialMissionType.MonsterHunt, 20);
        Assert.Equal(0, dm.nNowMissionCompleteValue);
        dm.m_nLastPlayWave = 7;
        dm.eGameMode = GameMode.Boss;
        dm.AddSpecialMissionValue(SpecialMissionType.MonsterHunt, 20);
        Assert.Equal(0, dm.nNowMissionCompleteValue);
        dm.eGameMode = GameMode.Single;
        dm.AddSpecialMissionValue(SpecialMissionType.MonsterHunt, 14);
        Assert.Null(Toast());
        dm.GetSpecialMissionReward();
        Assert.Equal(0, dm.nNowMissionIndex);
    }
}
