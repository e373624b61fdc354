/*
 * Finds the UIReuseGrid that DataManager holds for a list type, then refreshes or clears its
 * cells. List types the switch does not name, and grids not yet set, do nothing.
 */
using DefineEnum;

/// <summary>Refreshes the rows of the lists whose data changed.</summary>
public class ListManager
{
    static ListManager _instance;
    public static ListManager GetInstance()
    {
        if (_instance == null) _instance = new ListManager();
        return _instance;
    }

    public void ClearList()
    {
        DataManager DM = DataManager.instance;
        if (DM.StoryGrid != null) DM.StoryGrid.ClearItem();
        if (DM.AchievementGrid != null) DM.AchievementGrid.ClearItem();
        if (DM.SkillGrid != null) DM.SkillGrid.ClearItem();
    }

    public void UpgradeAllCell(ListViewType type)
    {
        UIReuseGrid grid = GridOf(type);
        if (grid != null) grid.UpdateAllCellData();
    }

    public void UpgradeAllCellAchievement(ListViewType type, AchievementConditionType conditionType)
    {
        UpgradeAllCell(type);
    }

    static UIReuseGrid GridOf(ListViewType type)
    {
        DataManager DM = DataManager.instance;
        switch (type)
        {
            // Both skill list types refresh the same grid, and both achievement types share the
            // achievement grid.
            case ListViewType.SkillGoldCheck:
            case ListViewType.SkillUnlockCheck:
                return DM.SkillGrid;
            case ListViewType.AchievementSolo:
            case ListViewType.AchievementRefresh:
                return DM.AchievementGrid;
            default:
                return null;
        }
    }
}
