using UnityEngine;

/// <summary>
/// Something a monster dropped (an item, a rune, a ticket): lies a moment where it fell, then is
/// picked up and leaves.
/// </summary>
public abstract class DropObject : MonoBehaviour
{
    // Seconds the drop lies before it is picked up.
    const float LieTime = 1f;

    float m_fTime;

    protected void Drop()
    {
        m_fTime = 0f;
    }

    public void FastGetItem()
    {
        m_fTime = LieTime;
    }

    void Update()
    {
        m_fTime += Time.deltaTime;
        if (m_fTime < LieTime)
            return;
        PickUp();
        Destroy(gameObject);
        enabled = false;
    }

    protected abstract void PickUp();
}
