/*
 * On iPhone X devices only, moves the left and right anchors of this UIRect inward by mAdjustValue
 * pixels, which defaults to 80. Awake records the original absolute offsets once. Adjust always
 * recomputes from those stored offsets, so repeated SetAdjustValue calls replace the shift rather
 * than add to it.
 */
using UnityEngine;

public class UIAdjustHorizontalAnchor : MonoBehaviour
{
    private UIRect      mRect = null;
    private int         mLeftValue = 0;
    private int         mRightValue = 0;
    private int         mAdjustValue = 80;

    private void Awake()
    {
        if (!M2SystemInfo.IsIphoneX)
            return;

        mRect = GetComponent<UIRect>();
        if (mRect == null)
            return;

        if (mRect.leftAnchor.target != null)
        {
            mLeftValue = mRect.leftAnchor.absolute;
        }

        if (mRect.rightAnchor.target != null)
        {
            mRightValue = mRect.rightAnchor.absolute;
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

        // Both horizontal anchors need targets. With either one missing, nothing is changed.
        if (mRect.leftAnchor.target == null || mRect.rightAnchor.target == null)
            return;

        // A relative value of 0 anchors to the target's left edge, so the offset grows; a value of
        // 1 anchors to the right edge, so it shrinks. For example, an original offset of 10 on a
        // left-edge anchor becomes 90. Other relative values are left unchanged.
        if (mRect.leftAnchor.relative == 0f)
        {
            mRect.leftAnchor.absolute = mLeftValue + mAdjustValue;
        }
        else if (mRect.leftAnchor.relative == 1f)
        {
            mRect.leftAnchor.absolute = mLeftValue - mAdjustValue;
        }

        if (mRect.rightAnchor.relative == 0f)
        {
            mRect.rightAnchor.absolute = mRightValue + mAdjustValue;
        }
        else if (mRect.rightAnchor.relative == 1f)
        {
            mRect.rightAnchor.absolute = mRightValue - mAdjustValue;
        }
    }

    /// <summary>
    /// Applies a new shift to the component found through obj.SafeGetComponent and re-runs Adjust
    /// immediately.
    /// </summary>
    public static void SetAdjust(GameObject obj, int value)
    {
        var adjust = obj.SafeGetComponent<UIAdjustHorizontalAnchor>();
        adjust.SetAdjustValue(value);
    }
}
