/*
 * On iPhone X devices only, moves the bottom and top anchors of this UIRect inward by mAdjustValue
 * pixels, which defaults to 20. Awake captures the original absolute offsets once. Adjust
 * recomputes from those stored values, so a later SetAdjustValue replaces the previous shift
 * instead of stacking on it.
 */
using UnityEngine;

public class UIAdjustVerticalAnchor : MonoBehaviour
{
    private UIRect      mRect = null;
    private int         mBottomValue = 0;
    private int         mTopValue = 0;
    private int         mAdjustValue = 20;

    private void Awake()
    {
        if (!M2SystemInfo.IsIphoneX)
            return;

        mRect = GetComponent<UIRect>();
        if (mRect == null)
            return;

        if (mRect.bottomAnchor.target != null)
        {
            mBottomValue = mRect.bottomAnchor.absolute;
        }

        if (mRect.topAnchor.target != null)
        {
            mTopValue = mRect.topAnchor.absolute;
        }

        Adjust();
    }

    public void SetAdjustValue(int value)
    {
        mAdjustValue = value;
        Adjust();
    }

    private void Adjust()
    {
        if (!M2SystemInfo.IsIphoneX)
            return;

        if (mRect == null)
            return;

        // Both vertical anchors need targets. Otherwise the offsets stay as they are.
        if (mRect.bottomAnchor.target == null || mRect.topAnchor.target == null)
            return;

        // A relative value of 0 anchors to the target's bottom edge and adds the shift; a value of
        // 1 anchors to the top edge and subtracts it. For example, a top anchor at relative 1 with
        // offset -5 becomes -25. Other relative values are left as they are.
        if (mRect.bottomAnchor.relative == 0f)
        {
            mRect.bottomAnchor.absolute = mBottomValue + mAdjustValue;
        }
        else if (mRect.bottomAnchor.relative == 1f)
        {
            mRect.bottomAnchor.absolute = mBottomValue - mAdjustValue;
        }

        if (mRect.topAnchor.relative == 0f)
        {
            mRect.topAnchor.absolute = mTopValue + mAdjustValue;
        }
        else if (mRect.topAnchor.relative == 1f)
        {
            mRect.topAnchor.absolute = mTopValue - mAdjustValue;
        }
    }

    /// <summary>
    /// Sets the shift on the component found through obj.SafeGetComponent and reapplies it at once.
    /// </summary>
    public static void SetAdjust(GameObject obj, int value)
    {
        var adjust = obj.SafeGetComponent<UIAdjustVerticalAnchor>();
        adjust.SetAdjustValue(value);
    }
}
