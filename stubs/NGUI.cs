// Stand-in for the NGUI user-interface kit the game's screens are made of (widgets, labels,
// sprites, panels, buttons, toggles, tweens). Nothing is drawn: widgets hold their values, and
// the start's `show` prints the text of the active labels. Tweens run on unscaled time as NGUI's
// do by default and disable themselves at their end.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    [SerializeField] Color mColor = Color.white;
    [SerializeField] int mDepth;
    [SerializeField] int mWidth = 100;
    [SerializeField] int mHeight = 100;
    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }
    /// <summary>
    /// Does nothing in this stub, while NGUI's version adjusts the widget to whole pixels.
    /// </summary>
    public virtual void MakePixelPerfect() { }
}

public abstract class UIBasicSprite : UIWidget { }

public class UISprite : UIBasicSprite
{
    [SerializeField] string mSpriteName = string.Empty;
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = string.Empty;
    public Font trueTypeFont;
    public string text { get { return mText; } set { mText = value ?? string.Empty; } }
}

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    public int depth;
    public override float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidgetContainer : MonoBehaviour { }
public class UIButtonColor : UIWidgetContainer { }

public class UIButton : UIButtonColor
{
    // The button whose click is being handled, as NGUI sets it while it calls the click's receivers.
    public static UIButton current;
    [SerializeField] string mNormalSprite = string.Empty;
    public bool isEnabled = true;
    public string normalSprite { get { return mNormalSprite; } set { mNormalSprite = value; } }
}

public class UIToggle : UIWidgetContainer
{
    [SerializeField] bool mIsActive;
    public bool value { get { return mIsActive; } set { Set(value); } }
    /// <summary>
    /// Only stores the state. NGUI's UIToggle also switches off the other toggles of its group and
    /// calls its onChange receivers.
    /// </summary>
    public void Set(bool state) { mIsActive = state; }
}

public class UICamera : MonoBehaviour { }

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    [SerializeField] float mFactor;
    [SerializeField] float mDirection = 1f;
    float mDelayLeft;

    protected UITweener() { m_Enabled = false; }

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); Sample(mFactor); } }
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        mDelayLeft = delay;
        enabled = true;
    }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }
    public void ResetToBeginning()
    {
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor);
    }

    void Update()
    {
        if (mDelayLeft > 0f) { mDelayLeft -= Time.unscaledDeltaTime; return; }
        float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        mFactor = Mathf.Clamp01(mFactor + mDirection * step);
        Sample(mFactor);
        // NGUI's tweens also run their onFinished receivers at this point and can loop or
        // ping-pong; this stub only stops.
        if ((mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f)) enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    protected override void Sample(float factor)
    {
        foreach (var rect in GetComponents<UIRect>()) rect.alpha = Mathf.Lerp(from, to, factor);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void Sample(float factor) { transform.localEulerAngles = Vector3.Lerp(from, to, factor); }
}
