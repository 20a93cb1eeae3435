/*
 * Animates the fill amount of the first UISprite found on the object or its children by lerping
 * from from to to with the tweener's factor. Awake caches the sprite. Without one, the property
 * reads 0 and ignores writes. Begin takes the current fill as the start.
 */
using UnityEngine;

/// <summary>
/// Tween the sprite's fill amount.
/// </summary>

public class TweenFilledSprite : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UISprite sprite;

    public float fillAmount
    {
        get
        {
            if (sprite != null)
            {
                return sprite.fillAmount;
            }

            return 0f;

        }
        set
        {
            if (sprite != null)
            {
                sprite.fillAmount = value;
            }
        }

    }

    private void Awake()
    {
        sprite = GetComponentInChildren<UISprite>();
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        fillAmount = Mathf.Lerp(from, to, factor);
    }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenFilledSprite Begin(GameObject go, float duration, float fill)
    {
        TweenFilledSprite comp = UITweener.Begin<TweenFilledSprite>(go, duration);
        comp.from = comp.fillAmount;
        comp.to = fill;

        // A zero or negative duration applies the final fill immediately and disables the
        // component.
        if (duration <= 0f)
        {
            comp.Sample(1, true);
            comp.enabled = false;
        }
        return comp;
    }
}
