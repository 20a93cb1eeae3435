/*
 * Tweens the effect colour of the UILabel on the same object by lerping between from and to.
 */
using UnityEngine;

public class TweenLabelEffectColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    private bool mCached = false;
    private UILabel mLabel;

    /// <summary>
    /// The lookup happens only once, even if it finds no label, so a label added afterwards is
    /// never picked up.
    /// </summary>
    private void CheckCache()
    {
        if (!mCached)
        {
            mCached = true;
            mLabel = GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// Tween's current value.
    /// </summary>

    public Color value
    {
        get
        {
            CheckCache();
            if (mLabel != null)
            {
                return mLabel.effectColor;
            }

            // Without a label, the getter reports black and the setter does nothing.
            return Color.black;
        }
        set
        {
            CheckCache();
            if (mLabel != null)
            {
                mLabel.effectColor = value;
            }
        }
    }

    /// <summary>
    /// Tween the value.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}
