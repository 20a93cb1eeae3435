/// <summary>
/// Pushes the 7-day event page as an additive page and counts as complete as soon as that page is
/// the current additive page, not when it closes; constructor data is unused.
/// </summary>
public class TriggerOpen7DayEventPage : ITrigger
{
	public TriggerOpen7DayEventPage(Trigger_Data data)
	{
        // no-op
	}

	// See ITrigger.Execute
	public void Execute()
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Quest7DayEvent, null);
	}

	public bool IsComplete()
	{
		return M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest7DayEvent;
	}

	// See ITrigger.IsSkipable
	public bool IsSkipable()
	{
		return false;
	}

	// See ITrigger.IsTimePause
	public bool IsTimePause()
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

	public void OnFinishTrigger()
	{    
	}
}
