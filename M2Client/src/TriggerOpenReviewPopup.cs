using UnityEngine;


public class TriggerOpenReviewPopup : ITrigger
{
	static UIEventListener.VoidDelegate m_fnPositive;

    public TriggerOpenReviewPopup(Trigger_Data data)
    {
        // no-op
    }

	public void Execute()
	{
		SystemDialogData popupData = SystemDialogData.Create(M2StrID.TEXT_REVIEW, DialogButtonType.TWO_BUTTON);

		popupData
			.SetPositiveListener(delegate (GameObject obj)
			{
					string url = "";
					#if UNITY_IOS
					url = GM2Enum.APP_STORE_URL;
					#elif UNITY_ANDROID
					url = string.Format("market://details?id={0}", Application.identifier);
					#endif
					Application.OpenURL(url);
			})
			.SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY).Show(true);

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
