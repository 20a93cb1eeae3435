/*
 * Shows a one-button system dialog through the notify queue, then holds the trigger and pauses
 * time until no system dialog is pending or on screen.
 */
using UnityEngine;

public class TriggerDialog : ITrigger
{
    private string message;

    public TriggerDialog(Trigger_Data data)
    {
        // The text is resolved from the string table once, at construction.
        message = M2Util.OutputString(data.STRINGVALUE,StringType.NORMAL);
    }

    // See ITrigger.Execute
    public void Execute()
    {
        SystemDialogData tutprialDialogData = new SystemDialogData(message,
                                                                   DialogButtonType.ONE_BUTTON,
                                                                   DialogType.NORMAL,
                                                                   PriorityType.DIALOG_PRIORITY,
                                                                   null, null,
                                                                   NotifyType.SYSTEM_DIALOG, 0, false, true);
        NotifyMgr.Instance.AddNotifyData(tutprialDialogData);
    }

    // See ITrigger.OnFinishTrigger
    public void OnFinishTrigger()
    {
    }

    // See ITrigger.IsComplete
    public bool IsComplete()
    {
        // Completion requires both no reserved system dialog in the notify queue and none shown,
        // which covers the gap between queuing the dialog and displaying it.
        return !NotifyMgr.Instance.HasReserved(NotifyType.SYSTEM_DIALOG) && !PageSystem.Instance.IsShowSystemDialog();
    }

    // See ITrigger.IsTimePause
    public bool IsTimePause()
    {
        // Requests a time pause for the whole wait.
        return true;
    }

    // See ITrigger.IsSkipable
    public bool IsSkipable()
    {
        return false;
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
