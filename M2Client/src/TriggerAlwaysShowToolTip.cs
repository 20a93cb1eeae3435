/*
 * When executed, sets the UI's always-show-tooltip flag from the trigger data's ENABLE value, and
 * reports itself complete at once.
 */
using UnityEngine;

public class TriggerAlwaysShowToolTip : ITrigger
{
    private bool mEnable;
    
    public TriggerAlwaysShowToolTip(Trigger_Data data)
    {
        // ENABLE is parsed once, at construction, and Execute only applies the stored bool.
        mEnable = StringExt.ToBool(data.ENABLE);
    }

    // See ITrigger.Execute
    public void Execute()
    {
        M2.UI.SetAlwaysShowToolTip(mEnable);
    }

    // See ITrigger.OnFinishTrigger
    public void OnFinishTrigger() { }

    // See ITrigger.IsComplete
    public bool IsComplete() { return true; }

    // See ITrigger.IsTimePause
    public bool IsTimePause() { return false; }

    // See ITrigger.IsSkipable
    public bool IsSkipable() { return false; }

    // See ITrigger.IsValid
    public bool IsValid() { return true; }

    // See ITrigger.MergeTrigger
    public bool MergeTrigger(ITrigger trigger)
    {
        return false;
    }
}
