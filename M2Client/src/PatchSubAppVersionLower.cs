/*
 * Patch state for an app version that is too low. It shows a one-button dialog, and pressing the
 * button opens the app store URL and sends the patch state machine back to the title.
 */
using UnityEngine;

public class PatchSubAppVersionLower : FSMState<PatchFSMSystem>
{
	public PatchSubAppVersionLower()
	{
	}

	public override int GetStateID()
	{
		return (int)PatchState.APP_VERSION_LOWER;
	}

	public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
	{
		UILoading.ShowDialog(M2Util.OutputString(M2StrID.DIALOG_APP_VERSION_LOWER, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
			(obj) =>
		{
			OnClickButton(fsm);
		}, null);
	}

	private void OnClickButton(PatchFSMSystem fsm)
	{
		// The store page opens first and the machine then returns to the title, so the patch flow
		// goes no further from this state.
		Application.OpenURL(GM2Enum.APP_STORE_URL);
		fsm.ReturnToTitle();
	}

	public override void OnUpdate(PatchFSMSystem fsm)
	{
	}

	public override void OnLateUpdate(PatchFSMSystem fsm)
	{
	}

	public override void OnExit(PatchFSMSystem fsm, FSMState<PatchFSMSystem> nextState)
	{
	}
}
