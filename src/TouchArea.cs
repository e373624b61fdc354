using UnityEngine;

/// <summary>
/// A touch area of the Game scene (NGUI sends it OnPress): held, the right one keeps the hero
/// attacking and the left one healing, which GameMain does each frame in Push mode.
/// </summary>
public class TouchArea : MonoBehaviour
{
    public DefineEnum.GameTouchState TouchState;

    public void OnPress(bool pressed)
    {
        DataManager.instance.m_eGameTouchState = pressed ? TouchState : default(DefineEnum.GameTouchState);
    }
}
