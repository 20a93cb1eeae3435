/*
 * Finds and highlights a UI target for a tutorial or guide step, then waits for the player to act
 * on it. SetFocus clears the previous focus, gathers every UIFocusInfo under the UI camera, the
 * world map root and the building root, and focuses those matching kind and index, optionally
 * locking input to them, playing an effect, dimming the rest and showing a tooltip. The recorded
 * kind and index are what OnClickFocusInfo compares when a focused listener reports; a match runs
 * the finish callback and resets everything, including the input mask and drag scrolling.
 */
using System.Collections.Generic;
using SytaVia;
using System;
using UnityEngine;

public class UIFocusSystem
{
    UIMgr mUIMgr = null;

    UIFocusKind mCurrentFocusKind;
    long mCurrentFocusValue;
    System.Action mFocusFinishEvent;

    List<Fx> mPlayingFxList = new List<Fx>(); 
    List<UIFocusInfo> mCurrentFocusInfoList = new List<UIFocusInfo>();

    public UIFocusSystem(UIMgr mgr)
    {
        mUIMgr = mgr;
    }
    
    /// <summary>
    /// index가 0이면 가장 낮은 index를 대상으로 한다.
    /// </summary>
    public bool SetFocus(UIFocusKind kind, long index, string tooltipText, bool enableInputLock, System.Action focusFinishEvent = null, UIFocusType focusType= UIFocusType.DEFAULT)
    {
        // Clearing first means a failed or NONE request still leaves no earlier focus active.
        ResetFocus();

        mCurrentFocusKind = kind;
        mCurrentFocusValue = index;
        mFocusFinishEvent = focusFinishEvent;

        // Kind and index are stored before this check, so a NONE request leaves the current kind
        // NONE and returns false.
        if (UIFocusKind.NONE == kind)
            return false;

        // Only default focus requires an enabled collider; other focus types may target objects
        // whose collider is off.
        bool checkEnableCollider = UIFocusType.DEFAULT == focusType;

        // Kinds with a UIDisableKind counterpart, such as ACTION_BUTTON, are passed to the disable
        // system with false before the search.
        UIDisableKind disableKind = ConvertDisableKind(kind);
        if (UIDisableKind.NONE != disableKind)
            mUIMgr.DisableSystem.SetDisableUI(disableKind, false);

        long minIndex = long.MaxValue;
        List<UIFocusInfo> list = new List<UIFocusInfo>();

        UIFocusInfo[] infos = UICamera.mainCamera.GetComponentsInChildren<UIFocusInfo>();
        list.AddRange(infos);

        if (WorldMapController.Instance.WorldMapRoot != null)
        {
            infos = WorldMapController.Instance.WorldMapRoot.GetComponentsInChildren<UIFocusInfo>();
            list.AddRange(infos);
        }

        if (WorldMgr.Instance.BuildingRoot != null)
        {
            infos = WorldMgr.Instance.BuildingRoot.GetComponentsInChildren<UIFocusInfo>();
            list.AddRange(infos);
        }


        for (int i = 0; i < list.Count; ++i)
        {
            UIFocusInfo info = list[i];
            if (info.Kind == kind)
            {
                if (info.IsVisible() == false)
                    continue;

                if (checkEnableCollider && info.IsEnableCollider() == false)
                    continue;

                // Every visible match with exactly this index is focused, so several objects can
                // share one focus.
                if (info.Index == index)
                {
                    SetFocus(info, enableInputLock, focusType);
                }
                else if (minIndex > info.Index && info.Index > 0)
                {
                    // Meanwhile the smallest positive index among the other matches is kept for
                    // the fallback below.
                    minIndex = info.Index;
                }
            }
        }

        // index 0에 해당하는 대상이 없으면 가장 낮은 index를 대상으로 한다.
        if (index == 0 && minIndex < long.MaxValue && mCurrentFocusInfoList.Count <= 0)
        {
            // Example: a request for index 0 with matches at 3 and 5 focuses nothing in the first
            // pass, then focuses the index-3 ones here and records 3, so only reports carrying 3
            // finish the step.
            for (int i = 0; i < list.Count; ++i)
            {
                UIFocusInfo info = list[i];
                if (info.Kind == kind && info.Index == minIndex)
                {
                    SetFocus(info, enableInputLock, focusType);
                }
            }

            mCurrentFocusValue = minIndex;
        }

        // Success means at least one target was focused; the tooltip anchors on the first collider
        // of the first one.
        bool isSuccess = mCurrentFocusInfoList.Count > 0;
        if (isSuccess)
        {
            if (tooltipText.IsNullOrEmtpyOrZero() == false)
                PageSystem.Instance.TutorialToolTip.EnableToolTip(tooltipText, mCurrentFocusInfoList[0].GetFirstCollider());

            // Drag scrolling is turned off only for default focus outside a guide tutorial;
            // ResetFocus turns it back on.
            if (UIFocusType.DEFAULT == focusType && !GameManager.Instance.TutorialSystem.IsPlayingGuideTutorial())
                UIDragScrollView.SetEnable(false);
        }
      
        return isSuccess;
    }

    /// <summary>
    /// Adds one target to the current list: with input lock, only the focus UI and UI top layers
    /// receive events, and unless DisableFx is set an effect and dimming are placed on its first
    /// collider.
    /// </summary>
    void SetFocus(UIFocusInfo focusInfo, bool enableInputLock, UIFocusType focusType)
    {
        if (enableInputLock)
            UICamera.eventHandler.eventReceiverMask = 1 << GM2Enum.INT_LAYER_FOCUS_UI | 1 << GM2Enum.INT_LAYER_UI_TOP;

        mCurrentFocusInfoList.Add(focusInfo);

        // 이펙트가 사용안함으로 설정된 경우.
        if (!focusInfo.DisableFx)
        {
            Collider focusCollider = focusInfo.GetFirstCollider();
            if (focusCollider != null)
            {
                BoxCollider box = focusCollider as BoxCollider;
                
                // DIMMED_ONLY skips the effect but still dims under input lock; hold kinds get the
                // hold effect whatever the focus type.
                if (UIFocusType.DIMMED_ONLY != focusType)
                {
                    Fx effect;
                    // 홀드형 컨텐츠 인경우
                    if (focusInfo.Kind.IsHoldFocusKind())
                        effect = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_01_HOLD", focusCollider.transform, FxUsage.UI);
                    else if (focusType == UIFocusType.FX_ONLY)
                        effect = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_HIGHLIGHT", focusCollider.transform, FxUsage.UI);
                    else if (focusType == UIFocusType.GUIDE_FX)
                        effect = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_04", focusCollider.transform, FxUsage.UI);
                    else
                        effect = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_01", focusCollider.transform, FxUsage.UI);
                    
                    if (box != null)
                    {
                        // The box centre is in local units, so scaling it by the world scale moves
                        // the effect onto the collider's centre.
                        effect.PositionOffset = Vector3.Scale(box.transform.lossyScale, box.center);
                    }
                    else
                    {
                        effect.PositionOffset = Vector3.zero;
                    }

                    UIAutoRenderQueue.SetAutoRenderQueuePanelForward(PageSystem.Instance.TutorialFocus, effect.gameObject);
                    
                    // Kept so ResetFocus can stop it.
                    mPlayingFxList.Add(effect);
                }

                if (enableInputLock)
                    PageSystem.Instance.FocusDimmed.SetDimmed(focusCollider);
            }
        }

        focusInfo.SetFocus(enableInputLock, focusType);
    }
    
    public UIFocusKind GetCurrentFocusKind()
    {
        return mCurrentFocusKind;
    }

    /// <summary>
    /// Skips inactive targets; returns false at the first active one whose kind or index differs
    /// from the current focus, and true at the first with a visible child widget.
    /// </summary>
    public bool IsFocusUI()
    {
        for (int i = 0; i < mCurrentFocusInfoList.Count; ++i)
        {
            UIFocusInfo info = mCurrentFocusInfoList[i];

            if (info.gameObject.activeInHierarchy == false)
                continue;

            if (info.Kind != mCurrentFocusKind)
                return false;

            if (info.Index != mCurrentFocusValue)
                return false;

            UIWidget widget = info.GetComponentInChildren<UIWidget>();
            if (widget && widget.isVisible)
                return true;
        }

        return false;
    }

    public void ResetFocus()
    {
        UIDragScrollView.SetEnable(true);

        mCurrentFocusKind = UIFocusKind.NONE;
        mFocusFinishEvent = null;

        PageSystem.Instance.TutorialToolTip.DisableToolTip();

        PageSystem.Instance.FocusDimmed.gameObject.SetActive(false);

        for (int i = 0; i < mPlayingFxList.Count; ++i)
        {
            if (mPlayingFxList[i] != null)
                mPlayingFxList[i].Stop();
        }
        mPlayingFxList.Clear();

        for (int i = 0; i < mCurrentFocusInfoList.Count; ++i)
            mCurrentFocusInfoList[i].ResetFocus();

        mCurrentFocusInfoList.Clear();

        // Restores the mask to the default and UI top layers whether or not input had been locked.
        UICamera.eventHandler.eventReceiverMask = 1 << GM2Enum.INT_LAYER_DEFAULT | 1 << GM2Enum.INT_LAYER_UI_TOP;
    }

    public void OnClickFocusInfo(UIFocusEventListener obj)
    {
        // Both must match, and the reset sets the kind to NONE, so later reports for the same
        // target are ignored.
        if (obj.FocusKind == mCurrentFocusKind &&
            obj.FocusValue == mCurrentFocusValue)
        {
            if (mFocusFinishEvent != null)
                mFocusFinishEvent();

            ResetFocus();
        }
    }

    public UIDisableKind ConvertDisableKind(UIFocusKind kind)
    {
        switch (kind)
        {
            case UIFocusKind.ACTION_BUTTON:
                return UIDisableKind.ACTION_BUTTON;
            case UIFocusKind.SKILL_BUTTON:
                return UIDisableKind.SKILL_BUTTON;
            case UIFocusKind.CLASS_CHANGE_BUTTON:
                return UIDisableKind.CLASS_CHANGE_BUTTON;
            case UIFocusKind.SIGNATURE_SKILL_BUTTON:
                return UIDisableKind.SIGNATURE_SKILL_BUTTON;
            case UIFocusKind.BURST_BUTTON:
                return UIDisableKind.BURST_BUTTON;
            case UIFocusKind.AUTO_PLAY_BUTTON:
                return UIDisableKind.AUTO_PLAY_BUTTON;
            case UIFocusKind.COMMAND_SKILL_BUTTON:
                return UIDisableKind.COMMAND_SKILL_BUTTON;
            default:
                return UIDisableKind.NONE;
        }
    }
}

/// <summary>
/// The three reward and material tooltip kinds count as hold kinds: their listeners report only
/// after a tooltip appears, and they get the hold effect.
/// </summary>
public static class GFocusHelper
{
    public static bool IsHoldFocusKind(this UIFocusKind kind)
    {
        switch (kind)
        {
            case UIFocusKind.ACHIEVEMENT_REWARD_TOOLTIP:
            case UIFocusKind.QUEST_REWARD_TOOLTIP:
            case UIFocusKind.JOBMANAGE_MATERIAL_TOOLTIP:
                return true;
        }

        return false;
    }
}
