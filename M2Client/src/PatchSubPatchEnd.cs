/*
 * Final patch state. It stores currentRevision from the main patch info, then across several
 * frames it clears loaded resources and table flags if files were downloaded. It then initialises
 * and prepares the patch resources, reloads fonts when needed, and destroys the state machine's
 * GameObject, ending the patch flow.
 */
using UnityEngine;
using System;
using System.Collections;

public class PatchSubPatchEnd : FSMState<PatchFSMSystem>
{
	public PatchSubPatchEnd()
	{
	}
	
	public override int GetStateID()
	{
		return (int)PatchState.PATCH_END;
	}
	
	public override void OnEnter(PatchFSMSystem fsm, FSMState<PatchFSMSystem> prevState)
	{
		int revision = 0;
		// An unparsable revision sends the flow through the error process back to PREPARE_PATCH.
		if(!int.TryParse(fsm.MainPatchInfo["currentRevision"].Value, out revision))
			fsm.StartCoroutine(fsm.Co_ErrorProcess(PatchState.PREPARE_PATCH));
		else
		{
			PatchConfig.PatchRevision = revision;
			fsm.StartCoroutine(Co_ApplyPatch(fsm));
		}
	}
	
	private IEnumerator Co_ApplyPatch(PatchFSMSystem fsm)
	{
		UILoading.UpdatePatchInitProgress(0f);
		yield return null;

		if (fsm.IsPatchFileDownloaded)
		{
			ResourceMgr.Instance.CleanUpResoures();

			M2TableDB.LoadComplete = false;
			TableDataMgr.Instance.IsLoaded = false;

			yield return null;
		}
		
		UILoading.UpdatePatchInitProgress(0.33f);
		yield return null;
		
		// isFirst is read before IsApplied is set, so the font reload below also runs on the first
		// application of a patch.
		bool isFirst = !PatchConfig.IsApplied;
		ResourceMgr.Instance.PatchInitialize();
		PatchConfig.IsApplied = true;
		
		UILoading.UpdatePatchInitProgress(0.66f);
		yield return null;
		
		ResourceMgr.Instance.PreparePatchResources();

		if (isFirst || fsm.IsPatchFileDownloaded)
			OptionData.Instance.ReloadFont();

		UILoading.UpdatePatchInitProgress(1f);
		yield return null;
		
		UnityEngine.Object.Destroy(fsm.gameObject);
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
