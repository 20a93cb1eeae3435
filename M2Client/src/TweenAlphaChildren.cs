/*
 * Fades every UIPanel under the object, or every UIWidget (inactive ones included) if there are no
 * panels, by lerping one alpha between from and to as the tweener advances. Awake picks which set
 * to drive. The alpha property reads the first element and writes to all of them. Begin takes the
 * current alpha as the start value.
 */
using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

public class TweenAlphaChildren : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIWidget[] mWidgets = null;
    private UIPanel[] mPanels = null;

    public float alpha
    {
        get
        {
            // The getter reads only the first element, so it treats the set as sharing one alpha.
            // If nothing was found it returns 0, and Begin would then use 0 as its from value.
            if (mWidgets != null && mWidgets.Length > 0)
            {
                return mWidgets[0].alpha;
            }
            if (mPanels != null && mPanels.Length > 0)
            {
                return mPanels[0].alpha;
            }

            return 0f;
        }
        set
        {
            if (mWidgets != null && mWidgets.Length > 0)
            {
                foreach (UIWidget widget in mWidgets)
                {
                    widget.alpha = value;
                }
                return;
            }
            if (mPanels != null && mPanels.Length > 0)
            {
                foreach (UIPanel panel in mPanels)
                {
                    panel.alpha = value;
                }
                return;
            }
        }
    }

    private void Awake()
    {
        mPanels = GetComponentsInChildren<UIPanel>();
        // Widgets are gathered only when no panels were found, so panels take priority and at most
        // one of the two arrays is filled.
        if( mPanels.Length == 0)
        {
            mWidgets = GetComponentsInChildren<UIWidget>(true);
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
            alpha = Mathf.Lerp(from, to, factor);
    }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenAlphaChildren Begin(GameObject go, float duration, float alpha)
    {
        TweenAlphaChildren comp = UITweener.Begin<TweenAlphaChildren>(go, duration);
        comp.from = comp.alpha;
        comp.to = alpha;

        // A zero or negative duration applies the target alpha at once and disables the tweener,
        // so no animation runs.
        if (duration <= 0f)
        {
            comp.Sample(1, true);
            comp.enabled = false;
        }
        return comp;
    }
}
