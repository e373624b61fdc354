using System.Collections.Generic;
using UnityEngine;
using DefineEnum;

/// <summary>
/// Plays the game's effects: an effect prefab placed in the world, on a UI object, or over a
/// character (HUD), removed when it has played.
/// </summary>
public class EffectManager : Singleton<EffectManager>
{
    public float m_fEffectTime = 1.0f;
    readonly Dictionary<EffectType, Object> m_vEffectPrefab = new Dictionary<EffectType, Object>();

    public void EffectInitialize()
    {
        m_vEffectPrefab.Clear();
        foreach (EffectType type in System.Enum.GetValues(typeof(EffectType)))
        {
            m_vEffectPrefab[type] = Resources.Load("Prefab/Effect/" + type);
        }
    }

    GameObject Create(EffectType type)
    {
        if (!m_vEffectPrefab.ContainsKey(type)) EffectInitialize();
        GameObject effect = (GameObject)Instantiate(m_vEffectPrefab[type]);
        effect.name = type.ToString();
        Destroy(effect, m_fEffectTime);
        return effect;
    }

    public void PlayEffect(EffectType type, Vector3 position)
    {
        Create(type).transform.localPosition = position;
    }

    public void UIEffect(EffectType type, Transform parent)
    {
        GameObject effect = Create(type);
        effect.transform.parent = parent;
        effect.transform.localPosition = Vector3.zero;
    }

    /// <summary>An effect over a character; with a value, the number shows on it.</summary>
    public void HudEffect(EffectType type, Transform target, int value = 0, bool flag = true)
    {
        GameObject effect = Create(type);
        effect.transform.position = target.position;
        if (value != 0) effect.GetComponent<UILabel>().text = value.ToString();
    }
}
