using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

/// <summary>A dropped boss ticket: lies a moment, then is picked up (DataManager.AddTicket).</summary>
public class TicketObject : MonoBehaviour
{
    // Seconds the drop lies before it is picked up.
    const float LieTime = 1f;

    int m_nCount;
    float m_fTime;

    public void Init(int count, bool boss)
    {
        m_nCount = count;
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
        DataManager.instance.AddTicket(m_nCount);
        DataManager.instance.m_vTicketObjectList.Remove(this);
        Destroy(gameObject);
        enabled = false;
    }
}
