using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

/// <summary>A dropped rune: lies a moment, then is picked up (DataManager.AddRune).</summary>
public class RuneObject : MonoBehaviour
{
    // Seconds the drop lies before it is picked up.
    const float LieTime = 1f;

    RuneType m_eType;
    int m_nCount;
    float m_fTime;

    public void Init(RuneType type, int count, bool boss)
    {
        m_eType = type;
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
        DataManager.instance.AddRune(m_eType, m_nCount);
        DataManager.instance.m_vRuneObjectList.Remove(this);
        Destroy(gameObject);
        enabled = false;
    }
}
