/// <summary>
/// Sets the disabled state of one UI kind, named by the trimmed STRINGVALUE, as an instant step. An
/// ENABLE of exactly "TRUE" disables it and any other value enables it; StopAllTrigger calls
/// ResetDisableUI.
/// </summary>
public class TriggerUIDisable : ITrigger
{
	private UIDisableKind mKind;
	private bool mDisable;

	public TriggerUIDisable(Trigger_Data data)
    {
		mKind = M2EnumHelper.ToEnumFast<UIDisableKind>(data.STRINGVALUE.Trim());
		mDisable = data.ENABLE.Equals("TRUE");
	}

	public void Execute()
    {
		UIMgr.Instance.DisableSystem.SetDisableUI(mKind, mDisable);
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
