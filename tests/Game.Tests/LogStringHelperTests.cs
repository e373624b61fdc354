/*
 * Checks that LogStringHelper turns each log enum value into the text label sent with analytics
 * events, and that GetApi gives a value's group name.
 */
using Xunit;

// The analytics labels the game sends with each event.
public class LogStringHelperTests
{
    [Fact]
    public void EventsAndValuesCarryTheirLabels()
    {
        Assert.Equal("gem", LogStringHelper.Get(LogEventCategory.GEM));
        Assert.Equal("revive", LogStringHelper.Get(LogEventItem.REVIVE));
        Assert.Equal("default", LogStringHelper.Get(LogEventItem.NONE));
        Assert.Equal("purchase_equipment_material", LogStringHelper.Get(LogEventItem.PURCHASE_EQUIMENT_MATERIAL));
        Assert.Equal("char_up_att", LogStringHelper.Get(LogValues.CHARACTER_UPGRADE_ATTACK));
        Assert.Equal("char", LogStringHelper.GetApi(LogValues.CHARACTER_UPGRADE_ATTACK));
        Assert.Equal("skill", LogStringHelper.GetApi(LogValues.SKILL_UPGRADE_FREEZE));
    }

    [Fact]
    public void UnmappedValuesGiveEmptyLabels()
    {
        // A value 100 past PURCHASE_GOLD, and the detail NONE, both give an empty label rather
        // than an error.
        Assert.Equal(string.Empty, LogStringHelper.Get(LogEventItem.PURCHASE_GOLD + 100));
        Assert.Equal(string.Empty, LogStringHelper.Get(LogEventDetail.NONE));
    }
}
