/*
 * Brings up the town map page, skipping any cutscene and optionally showing a tutorial dialog
 * first. OpenTownMap can run more than once: when it must load the town or push its main page, it
 * passes itself as the town page callback, so a later call opens the map. Completion requires the
 * town controller, no additive pages and the town map as the current page.
 */
using UnityEngine;

public class TriggerOpenTownMap : ITrigger
{
    private string mMessage;

    public TriggerOpenTownMap(Trigger_Data data)
    {
        if (!data.STRINGVALUE.IsNullOrEmtpyOrZero())
            mMessage = M2Util.OutputString(data.STRINGVALUE,StringType.NORMAL);
    }

	public void Execute()
    {
		// Nothing happens if the town map is already showing as IsComplete requires.
		if (IsComplete()) return;

		CutSceneMgr.Instance.Skip();
        
        if (mMessage.IsNullOrEmtpyOrZero())
        {
            OpenTownMap();
        }
        else
        {
            M2.UI.PushAdditivePage(
                UIPageKind.Page_StoryDialog, PageStoryDialog.PageData.CreateTutorialDialog(mMessage, OpenTownMap));
        }
    }

    public void OpenTownMap()
    {
        // Dropped if the trigger sequence stopped before the callback ran.
        if (!GameManager.Instance.TriggerSystem.IsPlayingTrigger()) return;

		var curControllerType = WorldMgr.Instance.GetCurrentControllerType();
        if (curControllerType == WorldControllerType.STAGE || curControllerType == WorldControllerType.NONE || curControllerType == WorldControllerType.OUTPOST)
        {
            // From a stage, no controller or the outpost, the first town entry is recorded before
            // the town loads.
            Player.Instance.AddFirstTownEnter(TownType.Town);
            var pageTownPlayerData = new PageTown.PageTownPlayerData(OpenTownMap);
            WorldMgr.Instance.LoadTown(pageTownPlayerData);
        }
        else if (curControllerType == WorldControllerType.WORLDMAP)
        {
			// From the world map, only the page stack changes, and the town main page gets the
			// same callback.
			M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData(OpenTownMap));
		}
        else
        {
            // If the map is already current, only the additive pages are cleared, which is what
            // IsComplete needs; otherwise the map page is pushed.
            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
                M2.UI.ClearAdditivePage();
            else
                M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapPlayerData());
			OrbitGameObject.Instance.ForceUpdate();
        }
    }
	
	/// <summary>
	/// See ITrigger.OnFinishTrigger
	/// </summary>
	public void OnFinishTrigger()
	{
	}

	/// <summary>
	/// See ITrigger.IsComplete
	/// </summary>
	public bool IsComplete()
	{
		return (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.TOWN)
			&& (M2.UI.GetAdditivePageCount() <= 0)
			&& (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main);
	}

	/// <summary>
	/// See ITrigger.IsTimePause
	/// </summary>
	public bool IsTimePause()
	{
		return false;
	}

	/// <summary>
	/// See ITrigger.IsSkipable
	/// </summary>
	public bool IsSkipable()
	{
		return false;
	}

	/// <summary>
	/// See ITrigger.IsValid
	/// </summary>
	public bool IsValid()
	{
		return true;
	}

	/// <summary>
	/// See ITrigger.MergeTrigger
	/// </summary>
	public bool MergeTrigger(ITrigger trigger)
	{
		return false;
	}
}
