/*
 * Rebuilds the story grid with one cell per DataManager.m_vStoryData entry, flags the last cell,
 * and refreshes all cells once after adding them.
 */
using UnityEngine;

/// <summary>The story tab: one row a chapter of DataManager.m_vStoryData.</summary>
public class StoryTabScript : MonoBehaviour
{
    public void AddList()
    {
        UIReuseGrid grid = DataManager.instance.StoryGrid;
        grid.ClearItem();
        for (int i = 0; i < DataManager.instance.m_vStoryData.Count; i++)
        {
            StoryCellData cell = new StoryCellData();
            cell.Index = i;
            cell.m_nStoryIndex = DataManager.instance.m_vStoryData[i].nIndex;
            cell.m_StoryInfo = DataManager.instance.m_vStoryData[i];
            // With a single chapter, that one cell is both the first and the last.
            cell.LastCellFlag = i == DataManager.instance.m_vStoryData.Count - 1;
            grid.AddItem(cell, false);
        }
        grid.UpdateAllCellData();
    }
}
