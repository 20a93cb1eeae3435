/// <summary>
/// Shows a story dialog from the file named in STRINGVALUE and holds the trigger queue until the
/// callback passed to ShowStoryDialog runs. IsTimePause returns true, so TriggerSystem sets the
/// time scale to zero for the whole dialog; Execute clears the flag first.
/// </summary>
public class TriggerStageDialog : ITrigger
{
    private string stageDialogFileName;
	private bool isComplete;

	public TriggerStageDialog(Trigger_Data data)
    {
        stageDialogFileName = data.STRINGVALUE;
        isComplete = false;
	}

	public void Execute()
    {
        isComplete = false;

        GBattleZoneHelper.ShowStoryDialog(null, stageDialogFileName, delegate () { isComplete = true; }, null, true);
	}

	public void OnFinishTrigger()
    {
		
	}

	public bool IsComplete()
    {
		return isComplete;
	}

	public bool IsTimePause()
    {
		return true;
	}

	public bool IsSkipable()
    {
		return false;
	}

	public bool IsValid()
    {
		return true;
	}

	public bool MergeTrigger(ITrigger trigger)
    {
		return false;
	}
}
