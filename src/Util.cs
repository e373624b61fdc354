using System;
using System.Collections;
using UnityEngine;
using Spine.Unity;

/// <summary>
/// Helpers the game's objects share: placing objects by screen pixel, timing, and the Spine
/// animation calls. The game's world is the NGUI root's: the 720 x 1280 screen spans 2 units of
/// height, centred on 0.
/// </summary>
public class Util : Singleton<Util>
{
    public const float ScreenWidth = 720f;
    public const float ScreenHeight = 1280f;
    // World units per screen pixel.
    public const float PixelSize = 2f / ScreenHeight;

    // How much wider the device's screen is than the 720 x 1280 the screens were made for.
    public float FixedRatio = 1f;

    void Awake()
    {
        FixedRatio = (Screen.width / (float)Screen.height) / (ScreenWidth / ScreenHeight);
    }

    public string GetUniqueID()
    {
        return DataManager.instance.UniqueID;
    }

    public bool isObjectInScreen(GameObject obj)
    {
        Vector3 pos = obj.transform.position;
        return Mathf.Abs(pos.x) <= ScreenWidth * 0.5f * PixelSize && Mathf.Abs(pos.y) <= ScreenHeight * 0.5f * PixelSize;
    }

    public void PlaySpineAnimation(SkeletonAnimation anim, string name, bool loop, float timeScale = 1f)
    {
        anim.loop = loop;
        anim.timeScale = timeScale;
        anim.state.SetAnimation(0, name, loop);
    }

    public void setScale(GameObject obj, Vector3 scale)
    {
        obj.transform.localScale = scale;
    }

    /// <summary>Places the object at a screen pixel (from the bottom left), keeping its z.</summary>
    public void setPosition(GameObject obj, Vector3 pos)
    {
        obj.transform.position = new Vector3((pos.x - ScreenWidth * 0.5f) * PixelSize, (pos.y - ScreenHeight * 0.5f) * PixelSize, pos.z);
    }

    /// <summary>The share of duration that has passed since time, from 0 to 1.</summary>
    public float GetTimePercent(float time, float duration)
    {
        return Mathf.Clamp01((Time.realtimeSinceStartup - time) / duration);
    }

    /// <summary>A world position as a position in the UI, in pixels from the screen's centre.</summary>
    public Vector3 UbpToUsp(Vector3 worldPos)
    {
        return new Vector3(worldPos.x / PixelSize, worldPos.y / PixelSize, 0f);
    }

    public void WaitAfterCallback(float time, Action callback)
    {
        StartCoroutine(WaitAfter(time, callback));
    }

    IEnumerator WaitAfter(float time, Action callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }

    public IEnumerator MoveToPosition(GameObject obj, Vector3 from, Vector3 to, float time)
    {
        float elapsed = 0f;
        while (elapsed < time)
        {
            elapsed += Time.deltaTime;
            obj.transform.localPosition = Vector3.Lerp(from, to, elapsed / time);
            yield return null;
        }
        obj.transform.localPosition = to;
    }
}
