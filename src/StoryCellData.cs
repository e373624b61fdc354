/*
 * Row data for a reusable story scroll cell: indexes, story record and last-row flag.
 */
using System;

public class StoryCellData : IReuseCellData 
{
    // property
    public int Index { get { return m_Index; } set { m_Index = value; } }
         
    public int m_Index;
    public int m_nStoryIndex;
    public DefineStruct.StoryInfo m_StoryInfo;
    public bool LastCellFlag;
}
