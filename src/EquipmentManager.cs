using System.Collections.Generic;
using DefineEnum;

/// <summary>
/// What the hero wears: the sprite and grade of each piece of equipment, changed when a piece is
/// set or upgraded.
/// </summary>
public class EquipmentManager
{
    static EquipmentManager _instance;
    public static EquipmentManager GetInstance()
    {
        if (_instance == null) _instance = new EquipmentManager();
        return _instance;
    }

    public readonly Dictionary<EquipmentType, string> m_vEquipSpriteName = new Dictionary<EquipmentType, string>();
    public readonly Dictionary<EquipmentType, int> m_vEquipGrade = new Dictionary<EquipmentType, int>();

    public void EquipmentChangeEx(EquipmentType type, string spriteName, int grade)
    {
        m_vEquipSpriteName[type] = spriteName;
        m_vEquipGrade[type] = grade;
    }
}
