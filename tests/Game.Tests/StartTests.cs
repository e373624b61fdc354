using System.Linq;
using HDPopup;
using Xunit;

// Logo, Title and Game load; the tables are read and the main screen shows, with the
// first-play welcome.
[Collection("Engine")]
public class StartTests
{
    [Fact]
    public void FirstStartReachesTheMainScreenWithTheWelcome()
    {
        GameMain main = GameRun.Start();
        DataManager dm = DataManager.instance;

        Assert.Equal(170, dm.vMonsterStat.Count);
        Assert.Equal(10, dm.m_vHeroSkillData.Count);
        Assert.NotEmpty(dm.vWaveData);
        Assert.Equal("Wave", GameRun.Label("m_WaveLabel"));
        Assert.Equal("1", GameRun.Label("m_WaveCountLabel"));

        UnityEngine.Engine.Run(2f);
        Assert.Equal("20,000", GameRun.Label("m_GoldCountLabel"));
        Assert.True(PopupManager.instance.IsActivePopup(DefineEnum.PopupType.StoryPopup));
        Assert.Empty(UnityEngine.Engine.Exceptions);
    }
}
