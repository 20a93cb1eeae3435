/*
 * Placed on a focused collider by UIFocusInfo.SetFocus, it copies the focus kind and index and
 * reports input to the focus system, which acts only when both match the current focus. The kind
 * decides which input counts: joysticks report on drag start and end, action buttons on click,
 * release and drag end, hold kinds only once a tooltip has appeared, and other kinds on click.
 */
using UnityEngine;
using System.Collections;

public class UIFocusEventListener : MonoBehaviour
{
    public UIFocusKind FocusKind { get; private set; }
    public long FocusValue { get; private set; }

    public void SetFocusInfo(UIFocusInfo info)
    {
        FocusKind = info.Kind;
        FocusValue = info.Index;
    }

    void OnClick()
    {
        if (FocusKind == UIFocusKind.JOYSTICK)
            return;

        if (GFocusHelper.IsHoldFocusKind(FocusKind))
            return;

        UIMgr.Instance.FocusSystem.OnClickFocusInfo(this);
    }

    void OnDragStart()
    {
        if (FocusKind != UIFocusKind.JOYSTICK)
            return;

        UIMgr.Instance.FocusSystem.OnClickFocusInfo(this);
    }
    
    void OnDragEnd()
    {
        if (GFocusHelper.IsHoldFocusKind(FocusKind))
            return;

        if (FocusKind == UIFocusKind.JOYSTICK || FocusKind == UIFocusKind.ACTION_BUTTON)
            UIMgr.Instance.FocusSystem.OnClickFocusInfo(this);
    }

	void OnPress(bool pressed)
	{
        if (FocusKind == UIFocusKind.ACTION_BUTTON)
        {
            if (!pressed)
                UIMgr.Instance.FocusSystem.OnClickFocusInfo(this);

            return;
        }

        // Each press change stops a pending wait, so releasing before any tooltip shows reports
        // nothing.
        if (GFocusHelper.IsHoldFocusKind(FocusKind))
        {
            StopAllCoroutines();

            if (pressed)
            {
                StartCoroutine(Co_WaitForToolTip());
            }
        }
	}

    /// <summary>
    /// Polls once per frame until some tooltip is showing, then reports the focus.
    /// </summary>
    IEnumerator Co_WaitForToolTip()
    {
        while (PageSystem.Instance.ToolTip.IsShowAnyToolTip() == false)
            yield return null;

        UIMgr.Instance.FocusSystem.OnClickFocusInfo(this);
    }
}
