using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

/// <summary>An equipment material a monster dropped: lies a moment, then is picked up.</summary>
public class ItemObject : MonoBehaviour
{
    // Seconds the drop lies before it is picked up.
    const float LieTime = 1f;

    int m_nMonsterIndex;
    float m_fTime;

    public void Init(int itemIndex, int monsterIndex, bool boss)
    {
        m_nMonsterIndex = monsterIndex;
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
        // The monster's drop: its count of its material (itemIndex).
        DataManager.instance.GetDropItem(m_nMonsterIndex);
        DataManager.instance.m_vItemObjectList.Remove(this);
        Destroy(gameObject);
        enabled = false;
    }
}
