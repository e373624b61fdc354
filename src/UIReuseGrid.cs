using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public interface IReuseCellData { }

public class UIReuseGrid : MonoBehaviour
{
    public int m_cellWidth;
    public int m_cellHeight;
    public void AddItem(IReuseCellData item, bool flag) { throw new NotImplementedException(); }
    public void UpdateAllCellData() { throw new NotImplementedException(); }
    public void ResizeCellSize(int width, int height) { throw new NotImplementedException(); }
}

public class UIReuseScrollView : MonoBehaviour
{
    public void ResetPosition() { throw new NotImplementedException(); }
}

public abstract class UIReuseScrollViewCell : MonoBehaviour
{
    public abstract void UpdateData(IReuseCellData CellData);
}
