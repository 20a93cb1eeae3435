/// <summary>
/// Turns on the interaction system's function tween and waits until the system reports the open
/// function state.
/// </summary>
public class TriggerOutpostNavigationVisible : ITrigger
{
	public TriggerOutpostNavigationVisible(Trigger_Data data)
	{
	}

	public void Execute()
	{
		InteractionSystem.Instance.SetFunctionTween(true);
	}

	public void OnFinishTrigger()
	{

	}

	public bool IsComplete()
	{
		// A missing InteractionSystem instance keeps the trigger incomplete instead of throwing.
		if (InteractionSystem.Instance == null || !InteractionSystem.Instance.IsOpenFunctionState())
		{
			return false;
		}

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
