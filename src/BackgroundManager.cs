using UnityEngine;

/// <summary>Shows the background of the world (each hundred waves) or of the boss stage.</summary>
public class BackgroundManager : MonoBehaviour
{
    public UISprite BackgroundSprite;
    public int m_nBackgroundIndex;

    public void ChangeBackground(int index)
    {
        m_nBackgroundIndex = index;
        BackgroundSprite.spriteName = "background_" + index;
    }
}
