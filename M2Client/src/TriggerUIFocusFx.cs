/*
 * Runs a UI focus with a configurable focus type, FX_ONLY by default, that finishes when the focus
 * system calls back or an optional real-time limit passes. To stay valid, some focus only has to
 * be active.
 */
using System;
using UnityEngine;

public class TriggerUIFocusFx : ITrigger,ITriggerCustomErrorMessage
{


    public TriggerUIFocusFx( Trigger_Data data )
    {
        mIsComplete = false;
        //UIFocus
        mKind = M2EnumHelper.ToEnumFast<UIFocusKind>( data.STRINGVALUE.Trim(), UIFocusKind.NONE );
        mValue = (int)data.INTVALUE;
        // A positive INTVALUE2 gives a limit in seconds (1500 becomes 1.5) and uses the input lock
        // flag; zero or less means no limit and no input lock.
        if ( (int)data.INTVALUE2 > 0 ) {
            mDuration = (int)data.INTVALUE2 * 0.001f;
            mEnableInputLock = data.ENABLE.ToBool();
        } else {
            mDuration = float.PositiveInfinity;
            mEnableInputLock = false;
        }
        mTooltipText = data.STRINGVALUE3;
        mFocusType = M2EnumHelper.ToEnumFast<UIFocusType>(data.STRINGVALUE2,UIFocusType.FX_ONLY);
    }

    UIFocusKind mKind;
    UIFocusType mFocusType;
    int mValue;
    bool mIsComplete; //완료여부
    float mDuration;
    float mFocusEndTime;
    private bool mEnableInputLock;
    private string mTooltipText;

    public void Execute()
    {
        // With an infinite duration the end time is also infinity, so the time check in IsComplete
        // never passes and only the callback ends the trigger.
        mFocusEndTime = Time.realtimeSinceStartup + mDuration;


		UIMgr.Instance.FocusSystem.SetFocus( mKind,
											(long)mValue,
											mTooltipText,
											mEnableInputLock,
											() => { mIsComplete = true; },
											mFocusType );
	}


	public void OnFinishTrigger()
    {
        UIMgr.Instance.FocusSystem.ResetFocus();
    }
    //완료여부 확인하기
    public bool IsComplete()
    {
        if ( mIsComplete ) //포커스가 아에 풀려버리면 
            return true;

        return mFocusEndTime < Time.realtimeSinceStartup;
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
        //포커스중인 UI가 없다면 지역을 옮기는중
        if ( UIMgr.Instance.FocusSystem.IsFocusUI() == false ) return false;
        return true;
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
