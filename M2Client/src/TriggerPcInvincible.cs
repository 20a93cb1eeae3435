/*
 * Sets or clears the player invincibility HP value in LevelController from INTVALUE and ENABLE,
 * then completes at once.
 */
using System;

public class TriggerPcInvincible : ITrigger
{
	private int mHpPercent;
	private bool mEnable;

	public TriggerPcInvincible(Trigger_Data data)
	{
		mHpPercent = (int)data.INTVALUE;
		// Only the exact, case-sensitive string TRUE enables; any other value disables.
		mEnable = data.ENABLE.Equals("TRUE");
	}

	// See ITrigger.Execute
	public void Execute()
	{
		if(mEnable)
		{
			LevelController.Instance.SetPcInvincibleHp(mHpPercent);
		}
		else
		{
			// Disabling passes 0 rather than the stored percent.
			LevelController.Instance.SetPcInvincibleHp(0);
		}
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
