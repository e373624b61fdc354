/*
 * Builds a bare DataManager on a reset engine, gives it its own CHARACTER and EQUIPMENT badge
 * objects, and raises the last played wave to check when SetNewButtonActive may turn a badge on.
 */
using DefineEnum;
using UnityEngine;
using Xunit;

// A rule of DataManager that needs no frame loop: the tab badges stay hidden below their wave.
[Collection("Engine")]
public class DataManagerRuleTests
{
    [Fact]
    public void BadgeShowsOnlyFromItsWave()
    {
        Engine.Reset();
        DataManager dm = new GameObject("DataManager").AddComponent<DataManager>();
        var character = new GameObject("character");
        var equipment = new GameObject("equipment");
        dm.NewButtonObject[(int)GameNewButtonUIType.CHARACTER] = character;
        dm.NewButtonObject[(int)GameNewButtonUIType.EQUIPMENT] = equipment;

        // At wave 2 the character badge stays off even though it is asked on. At wave 3 it shows,
        // while the equipment badge, whose wave lies higher, stays off.
        dm.m_nLastPlayWave = 2;
        dm.SetNewButtonActive(GameNewButtonUIType.CHARACTER, true);
        Assert.False(character.activeSelf);

        dm.m_nLastPlayWave = 3;
        dm.SetNewButtonActive(GameNewButtonUIType.CHARACTER, true);
        dm.SetNewButtonActive(GameNewButtonUIType.EQUIPMENT, true);
        Assert.True(character.activeSelf);
        Assert.False(equipment.activeSelf);

        dm.SetNewButtonActive(GameNewButtonUIType.CHARACTER, false);
        Assert.False(character.activeSelf);
    }
}
