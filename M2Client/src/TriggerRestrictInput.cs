/// <summary>
/// Turns input restriction and ESC restriction on or off together as an instant trigger step. Only
/// an ENABLE value of exactly "TRUE" turns them on; any other value lifts both, as StopAllTrigger
/// also does.
/// </summary>
public class TriggerRestrictInput : ITrigger
{
	private bool mEnable;

	public TriggerRestrictInput(Trigger_Data data)
    {
		mEnable = data.ENABLE.Equals("TRUE");
	}

	public void Execute()
    {
		if(mEnable)
        {
			M2.UI.OnRestrictInput();
			M2.UI.OnRestrictESC();
		}
		else
        {
			M2.UI.OffRestrictInput();
			M2.UI.OffRestrictESC();
		}
	}

	public void OnFinishTrigger()
    {
		
	}

	public bool IsComplete()
    {
		return true;
	}

	public bool IsTimePause()
    {
		return false;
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
