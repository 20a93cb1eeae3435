/// <summary>
/// Shows the tutorial system's saved start rewards on the reward list page, with a header from the
/// string table and the trigger's message, and stays incomplete while that page is the current
/// additive page.
/// </summary>
public class TriggerOpenTutorialRewardPopup : ITrigger
{
    private string mMessage;

    public TriggerOpenTutorialRewardPopup(Trigger_Data data)
    {   
        mMessage = M2Util.OutputString(data.STRINGVALUE,StringType.NORMAL);
    }

	// See ITrigger.Execute
	public void Execute()
	{
        var savedRewardList = GameManager.Instance.TutorialSystem.GetSavedStartTutorialRewradList();
        // With no saved list nothing is pushed, and IsComplete is true unless a reward list page
        // is already on top.
        if (savedRewardList != null)
        {
            var pageData = new PageRewardList.PageData(
                savedRewardList,
                M2Util.OutputString(M2StrID.MSG_INSTANT_REWARD,StringType.UI),
                mMessage);

            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
		}
	}

	// See ITrigger.OnFinishTrigger
	public void OnFinishTrigger()
	{
	}

	// See ITrigger.IsComplete
	public bool IsComplete()
	{
		return M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_RewardList;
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
