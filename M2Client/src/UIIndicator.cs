/*
 * Shows or hides an alert marker pinned to a parent widget, with an optional particle effect.
 * UpdateIndicatorPos must run first, because it caches the UIWidget, sets the anchor, records
 * whether an effect is used, and hides the marker. SetVisible then toggles the GameObject and the
 * effect together. UIIndicatorHelper adds a visibility call that returns without action when the
 * indicator is null or destroyed.
 */
using UnityEngine;

public class UIIndicator : MonoBehaviour
{
    private UIWidget mIndicator;

    public enum INDICATOR_POS_TYPE
    {
        BUTTON_INNER = 0,
        TAB_TOP_RIGHT = 1,
        ETC_EDGE = 2,
    }

    private bool mUseFx;
    private Fx mFx;

    void OnDisable()
    {
        // Stops the effect whenever the marker is disabled, so it does not keep playing while
        // hidden.
        Fx.StopImmediately(ref mFx);
    }

    public void UpdateIndicatorPos(Transform parentTransform, INDICATOR_POS_TYPE posType = INDICATOR_POS_TYPE.TAB_TOP_RIGHT, bool useFx = false)
    {
        mUseFx = useFx;
        mIndicator = gameObject.GetComponent<UIWidget>();

        // With a null parent, the anchor is left as it was. The marker is still hidden below.
        if (parentTransform != null)
        {
            // Every position type uses the same relative anchor values and differs only in the
            // pixel offsets. For example, BUTTON_INNER uses -30, -30, 0, 0.
            if (posType == INDICATOR_POS_TYPE.BUTTON_INNER)
            {
                mIndicator.SetAnchor(parentTransform, 1.0f, 1.0f, 1.0f, 1.0f, -30, -30, 0, 0);
            }
            else if (posType == INDICATOR_POS_TYPE.TAB_TOP_RIGHT)
            {
                mIndicator.SetAnchor(parentTransform, 1.0f, 1.0f, 1.0f, 1.0f, -30, -20, 0, 10);
            }
            else if (posType == INDICATOR_POS_TYPE.ETC_EDGE)
            {
                mIndicator.SetAnchor(parentTransform, 1.0f, 1.0f, 1.0f, 1.0f, -15, -15, 15, 15);
            }
        }

        SetVisible(false);
    }

    public void SetVisible(bool enable)
    {
        gameObject.SafeSetActive(enable);
        SetFx(enable);
    }

    /// <summary>
    /// The effect is created on the first show, then replayed on later shows and stopped on hide.
    /// It is skipped entirely when UpdateIndicatorPos was called without useFx.
    /// </summary>
    private void SetFx(bool enable)
    {
        if (mUseFx == false)
        {
            return;
        }

        if (enable)
        {
            if (mFx == null)
            {
                mFx = Fx.CreateAndPlay("UI_EFFECT@FOCUS_Red_1", transform, 0f, FxUsage.UI);
                // Uses mIndicator, so it depends on UpdateIndicatorPos having run first.
                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mIndicator, mFx.gameObject, true);
            }
            else
            {
                mFx.Play();
            }
        }
        else
        {
            Fx.StopImmediately(ref mFx);
        }
    }
}

public static class UIIndicatorHelper
{
    public static void SafeSetVisible(this UIIndicator obj, bool active)
    {
        // Unity's overloaded null check also catches a destroyed indicator.
        if (obj == null)
            return;

        if (obj.gameObject == null)
            return;

        obj.SetVisible(active);
    }
}
