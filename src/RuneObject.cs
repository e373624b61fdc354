/*
 * A dropped object that remembers a rune type and count. On pickup it adds them through
 * DataManager.AddRune and removes itself from DataManager's rune object list.
 */
using DefineEnum;

/// <summary>A dropped rune (DataManager.AddRune).</summary>
public class RuneObject : DropObject
{
    RuneType m_eType;
    int m_nCount;

    public void Init(RuneType type, int count, bool boss)
    {
        m_eType = type;
        m_nCount = count;
        Drop();
    }

    protected override void PickUp()
    {
        DataManager.instance.AddRune(m_eType, m_nCount);
        DataManager.instance.m_vRuneObjectList.Remove(this);
    }
}
