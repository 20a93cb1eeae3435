/// <summary>
/// Completes at once without opening anything; mTableName is read but not used.
/// </summary>
public class TriggerOpenBuyTownDecorationWindow : ITrigger
{
    string mTableName = string.Empty;
	
    public TriggerOpenBuyTownDecorationWindow(Trigger_Data data)
    {
        mTableName = data.STRINGVALUE;
    }

	// See ITrigger.Execute
	public void Execute()
	{    
        // no-op
	}

	// See ITrigger.OnFinishTrigger
	public void OnFinishTrigger()
	{    
	}

	// See ITrigger.IsComplete
	public bool IsComplete()
	{
		return true;
	}

	// See ITrigger.IsTimePause
	public bool IsTimePause()
	{
		return false;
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
