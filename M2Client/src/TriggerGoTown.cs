/// <summary>
/// Moves the player to the town or the outpost, skipping any cutscene and optionally showing a
/// tutorial dialog whose callback performs the move. The constructor fixes the destination. GoTown
/// and GoOutpost either load the world when coming from a stage, no controller or the other hub, or
/// rebuild the UI page stack over the current world. IsComplete waits for the expected controller
/// with exactly one page, no additive pages and no town flying, and Execute returns early if that
/// already holds.
/// </summary>
public class TriggerGoTown : ITrigger
{
	private string mMessage;
	private bool mPlayTownFlying;
	private TownType mTownType;

	public TriggerGoTown(Trigger_Data data, bool withFlying, TownType type)
	{
		mPlayTownFlying = withFlying;
		mTownType = type;
		// None falls back to the player's last hub: a LastTownType of Town gives Town, and any
		// other value gives Outpost.
		if(mTownType == TownType.None)
		{
			if(Player.Instance.LastTownType == TownType.Town)
			{
				mTownType = TownType.Town;
			}
			else
			{
				mTownType = TownType.Outpost;
			}
		}
		
		// Town becomes Outpost when the town content lock state is HIDE, so a request for the town
		// under that lock ends at the outpost.
		if (mTownType == TownType.Town && GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.CONTENTS_LOCK_TOWN) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE) 
		{
			mTownType = TownType.Outpost;
		}

		if (!data.STRINGVALUE.IsNullOrEmtpyOrZero())
		{
			mMessage = M2Util.OutputString(data.STRINGVALUE,StringType.NORMAL);
		}
	}

	public void Execute()
	{
		if (IsComplete()) return;
		
		// Any cutscene is skipped before moving, in both branches.
		CutSceneMgr.Instance.Skip();

		if (mTownType == TownType.Town)
		{
			if (mMessage.IsNullOrEmtpyOrZero())
			{
				GoTown();
			}
			else
			{
				M2.UI.PushAdditivePage(
					UIPageKind.Page_StoryDialog, PageStoryDialog.PageData.CreateTutorialDialog(mMessage, GoTown));
			}
		}
		else
		{
			if (mMessage.IsNullOrEmtpyOrZero())
			{
				GoOutpost();
			}
			else
			{
				M2.UI.PushAdditivePage(
					UIPageKind.Page_StoryDialog, PageStoryDialog.PageData.CreateTutorialDialog(mMessage, GoOutpost));
			}
		}
	}

	private void GoTown()
	{
		if (!GameManager.Instance.TriggerSystem.IsPlayingTrigger()) return;

		var tutorialSystem = GameManager.Instance.TutorialSystem;
		if (tutorialSystem != null && tutorialSystem.IsPlayingTutorial())
		{
			// The tutorial is completed only when at most one trigger remains in the trigger
			// system; with two or more left, it keeps running.
			if (GameManager.Instance.TriggerSystem.GetRemainTriggerCount() <= 1)
			{
				tutorialSystem.CompleteTutorial();
			}
		}

		var curControllerType = WorldMgr.Instance.GetCurrentControllerType();
		// Coming from a stage, no controller or the outpost, the town scene is loaded, using the
		// flying page data when mPlayTownFlying is set.
		if (curControllerType == WorldControllerType.STAGE || curControllerType == WorldControllerType.NONE || curControllerType == WorldControllerType.OUTPOST)
		{
			if (mPlayTownFlying)
				WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerWithTownFlyingData());
			else
				WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData());
		}
		else
		{
			//이동경로 완료장소에서 이미 마을이동중일때
			if(!WorldMgr.Instance.IsShowUnit)
			{
				WorldMgr.Instance.ShowUnit(true);
			}

			// The world is not reloaded here, so additive pages are cleared and the town main page
			// becomes the only page, which IsComplete requires.
			M2.UI.ClearAdditivePage();
            if(mPlayTownFlying)
                M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerWithTownFlyingData());
            else
				M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData());
		}

	}

	private void GoOutpost()
	{
		if (!GameManager.Instance.TriggerSystem.IsPlayingTrigger()) return;

		var tutorialSystem = GameManager.Instance.TutorialSystem;
		if (tutorialSystem != null && tutorialSystem.IsPlayingTutorial())
		{
			if (GameManager.Instance.TriggerSystem.GetRemainTriggerCount() <= 1)
			{
				tutorialSystem.CompleteTutorial();
			}
		}

		var curControllerType = WorldMgr.Instance.GetCurrentControllerType();
		// Mirrors GoTown: from a stage, no controller or the town, the outpost is loaded through
		// TryLoginAndLoadOutpost; otherwise the same Page_Town_Main rebuild is used.
		if (curControllerType == WorldControllerType.STAGE || curControllerType == WorldControllerType.NONE || curControllerType == WorldControllerType.TOWN)
		{
			if (mPlayTownFlying)
				WorldMgr.Instance.TryLoginAndLoadOutpost(new PageTown.PageTownPlayerWithTownFlyingData());
			else
				WorldMgr.Instance.TryLoginAndLoadOutpost(new PageTown.PageTownPlayerData());
		}
		else
		{
			//이동경로 완료장소에서 이미 마을이동중일때
			if(!WorldMgr.Instance.IsShowUnit)
			{
				WorldMgr.Instance.ShowUnit(true);
			}

			M2.UI.ClearAdditivePage();
            if(mPlayTownFlying)
                M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerWithTownFlyingData());
            else
				M2.UI.ClearAndPushPage(UIPageKind.Page_Town_Main, new PageTown.PageTownPlayerData());
		}

	}

	// See ITrigger.OnFinishTrigger
	public void OnFinishTrigger()
	{
	}

	// See ITrigger.IsComplete
	public bool IsComplete()
	{
		// Both branches require exactly one page, no additive page and no town flying; only the
		// expected controller type differs.
		if (mTownType == TownType.Town)
		{
			return (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.TOWN)
				&& (M2.UI.GetAdditivePageCount() <= 0)
				&& (M2.UI.GetPageCount() == 1)
				&& !TownController.Instance.IsTownFlying;
		}
		else
		{
			return (WorldMgr.Instance.GetCurrentControllerType() == WorldControllerType.OUTPOST)
				&& (M2.UI.GetAdditivePageCount() <= 0)
				&& (M2.UI.GetPageCount() == 1)
				&& !TownController.Instance.IsTownFlying;
		}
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
