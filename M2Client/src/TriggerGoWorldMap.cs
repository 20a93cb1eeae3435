/*
 * Opens the world map on a given target type, skipping any cutscene and optionally showing a
 * tutorial dialog whose callback performs the move. Execute does nothing when the world map is
 * already up on that target with a single page.
 */
using UnityEngine;

public class TriggerGoWorldMap : ITrigger
{
	private string mMessage;
    private WorldMapTargetType mTargetType;

	public TriggerGoWorldMap(Trigger_Data data, WorldMapTargetType targetType)
	{
        mTargetType = targetType;
		if (!data.STRINGVALUE.IsNullOrEmtpyOrZero())
			mMessage = M2Util.OutputString(data.STRINGVALUE,StringType.NORMAL);
	}

	public void Execute()
	{
		// Returns early when the completion condition already holds, so no cutscene skip or dialog
		// happens.
		if (IsComplete()) return;
		CutSceneMgr.Instance.Skip();
		if (mMessage.IsNullOrEmtpyOrZero())
		{
			GoWorldMap();
		}
		else
		{
			M2.UI.PushAdditivePage(
				UIPageKind.Page_StoryDialog, PageStoryDialog.PageData.CreateTutorialDialog(mMessage, GoWorldMap));
		}
	}

	private void GoWorldMap()
	{
		// Dropped if the trigger sequence stopped before the dialog callback ran.
		if (!GameManager.Instance.TriggerSystem.IsPlayingTrigger()) return;

		var curControllerType = WorldMgr.Instance.GetCurrentControllerType();
		// From a stage or with no controller, the world map scene is loaded; elsewhere the page
		// stack is cleared and rebuilt with only the world map page.
		if (curControllerType == WorldControllerType.STAGE || curControllerType == WorldControllerType.NONE)
		{
			PageWorldMap.PageWorldMapPlayerData pageWorldMapPlayerData
				= new PageWorldMap.PageWorldMapPlayerData(mTargetType);
			WorldMgr.Instance.LoadWorldMap(pageWorldMapPlayerData);
		}
		else
		{
			M2.UI.ClearAdditivePage();
			M2.UI.ClearAndPushPage(
				UIPageKind.Page_WorldMap_Main, new PageWorldMap.PageWorldMapPlayerData(mTargetType));
		}
	}

	// See ITrigger.OnFinishTrigger
	public void OnFinishTrigger()
	{
	}

	// See ITrigger.IsComplete
	public bool IsComplete()
	{
		// Also compares the controller's target type, so a world map open on a different target
		// does not count as complete.
		return (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.WORLDMAP)
			&& (M2.UI.GetAdditivePageCount() <= 0)
			&& (M2.UI.GetPageCount() == 1)
            && WorldMapController.Instance.TargetType == mTargetType;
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
