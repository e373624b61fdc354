using System.Collections.Generic;
using UnityEngine;

/// <summary>The data one row of a reuse grid shows.</summary>
public interface IReuseCellData
{
}

/// <summary>
/// A scrolling list of rows: each item added is shown by a cell made from the grid's cell
/// prefab, one under the other, and UpdateAllCellData hands every cell its item again.
/// </summary>
public class UIReuseGrid : MonoBehaviour
{
    public int m_cellWidth = 100;
    public int m_cellHeight = 100;
    // The prefab of the grid's row, holding its UIReuseScrollViewCell.
    public GameObject m_CellPrefab;

    readonly List<IReuseCellData> m_vItemList = new List<IReuseCellData>();
    readonly List<UIReuseScrollViewCell> m_vCellList = new List<UIReuseScrollViewCell>();

    public List<IReuseCellData> Items { get { return m_vItemList; } }

    public void AddItem(IReuseCellData item, bool bUpdate)
    {
        m_vItemList.Add(item);
        if (bUpdate) UpdateAllCellData();
    }

    public void ClearItem()
    {
        m_vItemList.Clear();
        foreach (var cell in m_vCellList) Destroy(cell.gameObject);
        m_vCellList.Clear();
    }

    public void UpdateAllCellData()
    {
        while (m_vCellList.Count < m_vItemList.Count)
        {
            GameObject cellObject = (GameObject)Instantiate(m_CellPrefab, transform);
            cellObject.name = m_CellPrefab.name + m_vCellList.Count;
            UIReuseScrollViewCell cell = cellObject.GetComponent<UIReuseScrollViewCell>();
            if (cell == null)
            {
                Destroy(cellObject);
                return;
            }
            m_vCellList.Add(cell);
        }
        while (m_vCellList.Count > m_vItemList.Count)
        {
            Destroy(m_vCellList[m_vCellList.Count - 1].gameObject);
            m_vCellList.RemoveAt(m_vCellList.Count - 1);
        }
        ResizeCellSize(m_cellWidth, m_cellHeight);
        for (int i = 0; i < m_vCellList.Count; i++)
        {
            m_vCellList[i].UpdateData(m_vItemList[i]);
        }
    }

    public void ResizeCellSize(int width, int height)
    {
        m_cellWidth = width;
        m_cellHeight = height;
        for (int i = 0; i < m_vCellList.Count; i++)
        {
            m_vCellList[i].transform.localPosition = new Vector3(0, -i * height, 0);
        }
    }
}

/// <summary>The scroll view around a grid.</summary>
public class UIReuseScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
    }
}

/// <summary>A row of a reuse grid: shows the item it is handed.</summary>
public abstract class UIReuseScrollViewCell : MonoBehaviour
{
    public abstract void UpdateData(IReuseCellData CellData);
}
