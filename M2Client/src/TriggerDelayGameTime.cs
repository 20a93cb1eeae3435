/*
 * Waits a fixed span of level time. Execute stores a deadline based on LevelController's elapsed
 * time, and IsComplete polls against it, so the wait advances only as that clock advances.
 */
using UnityEngine;

public class TriggerDelayGameTime : ITrigger
{
    private float mDelayTime;
    private float mCompleteTime;
    
    public TriggerDelayGameTime(Trigger_Data data)
    {
        // INTVALUE is in milliseconds, so 1500 becomes 1.5 seconds.
        mDelayTime = (int)data.INTVALUE * 0.001f;
    }

    // See ITrigger.Execute
    public void Execute()
    {
        mCompleteTime = (float)LevelController.Instance.ElapasedTime + mDelayTime;
    }

    // See ITrigger.OnFinishTrigger
    public void OnFinishTrigger()
    {
    }

    // See ITrigger.IsComplete
    public bool IsComplete()
    {
        // The check is strictly later than the deadline, so even a zero delay needs the clock to
        // move past it.
        return mCompleteTime < (float)LevelController.Instance.ElapasedTime;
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
        // Valid only while the world controller is a stage.
        return WorldMgr.Instance.GetCurrentControllerType()
            == WorldControllerType.STAGE;
    }

    // See ITrigger.MergeTrigger
    public bool MergeTrigger(ITrigger trigger)
    {
        return false;
    }
}
