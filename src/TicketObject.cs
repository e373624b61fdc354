/// <summary>A dropped boss ticket (DataManager.AddTicket).</summary>
public class TicketObject : DropObject
{
    int m_nCount;

    public void Init(int count, bool boss)
    {
        m_nCount = count;
        Drop();
    }

    /// <summary>
    /// Adds the stored count through DataManager.AddTicket, then removes this object from
    /// DataManager.m_vTicketObjectList.
    /// </summary>
    protected override void PickUp()
    {
        DataManager.instance.AddTicket(m_nCount);
        DataManager.instance.m_vTicketObjectList.Remove(this);
    }
}
