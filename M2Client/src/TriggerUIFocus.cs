/*
 * Turns one trigger data row into a UI focus step that ends when the focus system calls back or an
 * optional time limit passes. The constructor reads the focus kind, target value, duration, input
 * lock and tooltip. Execute may first scroll the class management list, then calls SetFocus, which
 * records the current pages and registers the completion callback. IsComplete and IsValid are then
 * polled, and IsValid fails once focus is gone or either page differs from the recorded one.
 */
using System;
using UnityEngine;

public class TriggerUIFocus : ITrigger, ITriggerCustomErrorMessage {
    private UIFocusKind mKind;
    private long mValue;
    private bool mIsComplete; //완료여부
    private float mDuration;
    private float mFocusEndTime;
    private bool mEnableInputLock;
    private string mTooltipText;

    //valid check 할때 페이지가 변경되었는지 확인
    private IPageView mCurrentPage;
    private IPageView mCurrentAdditivePage;

    public TriggerUIFocus( Trigger_Data data )
    {
        mIsComplete = false;
        //UIFocus
        mKind = M2EnumHelper.ToEnumFast<UIFocusKind>( data.STRINGVALUE.Trim(), UIFocusKind.NONE );
        mValue = (int)data.INTVALUE;
        // Milliseconds become seconds, so 2500 gives 2.5; zero leaves IsComplete waiting only on
        // the focus callback.
        mDuration = (int)data.INTVALUE2 * 0.001f;
        mEnableInputLock = data.ENABLE.ToBool();
        mTooltipText = data.STRINGVALUE3;

        // When STRINGVALUE2 names an item found in the item table, that item's ID replaces the
        // INTVALUE target; an unknown name keeps INTVALUE.
        if ( !data.STRINGVALUE2.IsNullOrEmtpyOrZero() ) {
            var itemData = M2TableDB.Item.GetDataByNAME( data.STRINGVALUE2 );
            if ( itemData != null )
                mValue = (int)itemData.ID;
        }
    }

    public void Execute()
    {
        if ( mKind == UIFocusKind.JOBMANAGE_JOB_ACQUIRE_BUTTON &&
             M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Class_Manage )
        {
            var classMagegePage = M2.UI.GetCurrentAdditivePage<PageClassManage>();
            var rowIndex = 0;
            // Walks the class table in its own order, counting rows until it reaches the first
            // class the player can acquire, and scrolls the class list to that row index; if no
            // class qualifies, nothing scrolls.
            foreach ( var pair in M2TableDB.PC_Class.rowsByID ) {
                if ( Player.Instance.CanAcquirePcClassyClassId( (int)pair.Key ) ) {
                    GUIHelper.SetScrollViewPosition( classMagegePage.ClassContent, rowIndex,
                                                     classMagegePage.ClassList.Count, ScrollViewPosition.Auto );
                    break;
                }
                ++rowIndex;
            }
        }

        SetFocus();
	}

    private void SetFocus()
    {
        // Unscaled time keeps the limit running even when the time scale changes.
        mFocusEndTime = Time.unscaledTime + mDuration;
        // IsValid compares the pages against these snapshots.
        mCurrentPage = M2.UI.GetCurrentPage();
        mCurrentAdditivePage = M2.UI.GetCurrentAdditivePage();

        UIMgr.Instance.FocusSystem.SetFocus( mKind,
                                             mValue,
                                             mTooltipText,
                                             mEnableInputLock,
                                             () => { mIsComplete = true; },
                                             UIFocusType.DEFAULT );
    }

    public void OnFinishTrigger()
    {
        UIMgr.Instance.FocusSystem.ResetFocus();
    }
    //완료여부 확인하기
    public bool IsComplete()
    {
        //시간제한이 있으면 그거랑 우선 비교
        if ( mDuration > 0 && mFocusEndTime < Time.unscaledTime ) {
            return true;
        }
        // Without a time limit, or before it runs out, completion depends on the callback passed
        // to SetFocus.
        return mIsComplete;
    }
    //시간을 일시정지 할지 여부
    public bool IsTimePause()
    {
        return mEnableInputLock;
    }
    //스킾가능한지 여부
    public bool IsSkipable()
    {
        return false;
    }
    public bool IsValid()
    {
        // Navigating to another main or additive page after SetFocus makes the trigger invalid
        // even while focus is still active.
        if ( UIMgr.Instance.FocusSystem.IsFocusUI() == true ) {
            if ( mCurrentPage != M2.UI.GetCurrentPage() ) return false;
            if ( mCurrentAdditivePage != M2.UI.GetCurrentAdditivePage() ) return false;
            return true;
        }
        return false;

    }
    public bool MergeTrigger( ITrigger trigger )
    {
        return false;
    }
    public string GetErrorString()
    {
        return string.Format( "Focus UI Notfound - {0} - {1}", mKind, mValue );
    }
}
