/// <summary>An equipment material a monster dropped (its count of its material).</summary>
public class ItemObject : DropObject
{
    int m_nMonsterIndex;

    public void Init(int itemIndex, int monsterIndex, bool boss)
    {
        m_nMonsterIndex = monsterIndex;
        Drop();
    }

    protected override void PickUp()
    {
        DataManager.instance.GetDropItem(m_nMonsterIndex);
        DataManager.instance.m_vItemObjectList.Remove(this);
    }
}
