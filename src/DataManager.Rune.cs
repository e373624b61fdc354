using System.Collections.Generic;
using UnityEngine;
using DefineEnum;
using DefineStruct;

public partial class DataManager : MonoBehaviour
{
    /// <summary>The table of a rune type, keyed by level - 1 (Data/Rune).</summary>
    Dictionary<int, RuneData> GetRuneDataList(RuneType type)
    {
        switch (type)
        {
            case RuneType.Speed: return m_vRuneSpeedDataList;
            case RuneType.Critical: return m_vRuneCriticalDataList;
            case RuneType.Escape: return m_vRuneEscapeDataList;
            case RuneType.Attack: return m_vRuneAttackDataList;
            default: return m_vRuneHealDataList;
        }
    }

    /// <summary>Enough runes of the type are owned for its next level.</summary>
    public bool isPossibleRuneLevelup(RuneType type)
    {
        RuneInfo info = m_vRuneInfoList[type];
        RuneData next;
        return GetRuneDataList(type).TryGetValue(info.nRuneLevel, out next) && info.nRuneValue >= next.nCost;
    }

    /// <summary>The ability of the rune at its level plus levelOffset; 0 for a rune not owned.</summary>
    public float GetRuneAbillityValue(RuneType type, int levelOffset)
    {
        int level = m_vRuneInfoList[type].nRuneLevel + levelOffset;
        RuneData data;
        if (level <= 0 || !GetRuneDataList(type).TryGetValue(level - 1, out data)) return 0f;
        return data.fAbillity;
    }

    /// <summary>Runes picked up, bought or given by a coupon; counted for the rune mission.</summary>
    public void AddRune(RuneType type, int count)
    {
        m_vRuneInfoList[type].nRuneValue += count;
        AddSpecialMissionValue(SpecialMissionType.Rune, count);
        if (isPossibleRuneLevelup(type)) SetNewButtonActive(GameNewButtonUIType.CHARACTER, true);
    }

    /// <summary>Spends the runes the next level costs and raises the rune's level and the hero's stats.</summary>
    public void RuneLevelup(RuneType type)
    {
        if (!isPossibleRuneLevelup(type)) return;
        RuneInfo info = m_vRuneInfoList[type];
        info.nRuneValue -= GetRuneDataList(type)[info.nRuneLevel].nCost;
        info.nRuneLevel++;
        GameHeroDataInit(true);
    }
}
