using UnityEngine;
using System;

/// <summary>
/// Waits on real time, so pauses and time scale do not stretch it; can also block input while
/// waiting.
/// </summary>
public class TriggerDelayTime : ITrigger
{
    private float mDelayTime;
    private float mCompleteTime;
    private bool mRestrictInput;
    private bool mInputRestricted;
    
    public TriggerDelayTime(Trigger_Data data)
    {
        // INTVALUE is in milliseconds, e.g. 2000 gives 2 seconds. ENABLE must be exactly "TRUE" to
        // restrict input.
        mDelayTime = (int)data.INTVALUE * 0.001f;
        mRestrictInput = data.ENABLE.Equals("TRUE");
    }

    // See ITrigger.Execute
    public void Execute()
    {
        mCompleteTime = Time.realtimeSinceStartup + mDelayTime;

        if (mRestrictInput)
        {
            M2.UI.OnRestrictInput();
            M2.UI.OnRestrictESC();
            mInputRestricted = true;
        }
    }

    // See ITrigger.OnFinishTrigger
    public void OnFinishTrigger()
    {
        if (mInputRestricted)
        {
            M2.UI.OffRestrictInput();
            M2.UI.OffRestrictESC();
            mInputRestricted = false;
        }
    }

    // See ITrigger.IsComplete
    public bool IsComplete()
    {
        // Input is released here, inside the completion check, when this is polled after the
        // deadline; OnFinishTrigger also releases it if it is still held.
        var isCompleted = mCompleteTime < Time.realtimeSinceStartup;

        if (isCompleted && mInputRestricted)
        {
            M2.UI.OffRestrictInput();
            M2.UI.OffRestrictESC();
            mInputRestricted = false;
        }

        return isCompleted;
    }

    // See ITrigger.IsTimePause
    public bool IsTimePause()
    {
        return false;
    }

    // See ITrigger.IsSkipable
    public bool IsSkipable()
    {
        return true;
    }

    // See ITrigger.IsValid
    public bool IsValid()
    {
        return true;
    }

    // See ITrigger.MergeTrigger
    public bool MergeTrigger(ITrigger trigger)
    {
        return false;
    }
}
