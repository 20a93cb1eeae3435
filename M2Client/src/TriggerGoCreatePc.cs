/*
 * Skips any running cutscene and starts PC creation, either directly or through the close callback
 * of a tutorial story dialog.
 */
using UnityEngine;

public class TriggerGoCreatePc : ITrigger
{
	private string mMessage;

	public TriggerGoCreatePc(Trigger_Data data)
	{
		// mMessage stays null when STRINGVALUE is null, empty or zero, and Execute then goes
		// straight to GoCreatePc.
		if (!data.STRINGVALUE.IsNullOrEmtpyOrZero())
			mMessage = M2Util.OutputString(data.STRINGVALUE,StringType.NORMAL);
	}

	// See ITrigger.Execute
	public void Execute()
	{
		CutSceneMgr.Instance.Skip();
		if (mMessage.IsNullOrEmtpyOrZero())
		{
			GoCreatePc();
		}
		else
		{
			M2.UI.PushAdditivePage(
				UIPageKind.Page_StoryDialog, PageStoryDialog.PageData.CreateTutorialDialog(mMessage, GoCreatePc));
		}
	}

	private void GoCreatePc()
	{
		// The dialog callback may run after the trigger sequence has stopped, and this guard then
		// drops the call.
		if (!GameManager.Instance.TriggerSystem.IsPlayingTrigger()) return;

		GameManager.Instance.CreatePc();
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
