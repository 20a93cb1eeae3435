using UnityEngine;

/// <summary>
/// Starts background music by name and completes in the same step, so the next trigger runs while
/// it plays.
/// </summary>
public class TriggerChangeBGM : ITrigger
{
	private string mBGMName;

	public TriggerChangeBGM(Trigger_Data data)
	{
		mBGMName = data.STRINGVALUE;
	}

	// See ITrigger.Execute
	public void Execute()
	{
		SoundMgr.Instance.PlayBGM(mBGMName, false, false);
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
