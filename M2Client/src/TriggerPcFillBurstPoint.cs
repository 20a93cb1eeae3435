/// <summary>
/// Fills the player's burst point in one step and completes at once.
/// </summary>
public class TriggerPcFillBurstPoint : ITrigger
{
	public TriggerPcFillBurstPoint(Trigger_Data data)
	{
		// no-op
	}

	// See ITrigger.Execute
	public void Execute()
	{
        M2Player.FillBurstPoint();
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
