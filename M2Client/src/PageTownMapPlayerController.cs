/*
 * Sets up the map page for the player's own town. It connects every site slot and shortcut button
 * to its click handler and shows or hides the shortcut buttons based on player state. It also
 * fills in the town name, the level and the experience readout. UpdateShortcut lays out the right
 * and left button grids again after changing which buttons are visible, so each grid arranges only
 * its active buttons.
 */
using M2;
using SytaVia;

public class PageTownMapPlayerController : PageTownMapController
{
	public override void SetListener()
	{
		System.Collections.Generic.List<UISiteSlot> list = mPageTownMap.SiteDic.List;
		for (int i = 0; i < list.Count; i++)
		{
			// Null slots are skipped. Each remaining slot gets the site click handler, and its
			// press and drag events are forwarded to the swipe area.
			if (!(list[i] == null))
			{
				list[i].SetListener(OnClickSiteSlot, mPageTownMap.SwipeArea.OnPress, mPageTownMap.SwipeArea.OnDrag);
			}
		}
		mPageTownMap.TownBattleListener.onClick = OnClickTownBattle;
		mPageTownMap.DefenseSettingListener.onClick = OnClickDefenseSetting;
		mPageTownMap.DecorationListener.onClick = OnClickDecoration;
		mPageTownMap.DragListener.onClick = OnClickInput;
		mPageTownMap.AllRestoreListener.onClick = OnClickAllRestore;
		mPageTownMap.DispatchShipListener.onClick = OnClickDispatchShip;
		mPageTownMap.TownReturnListener.onClick = OnClickTownReturn;
		mPageTownMap.OutpostReturnListener.onClick = OnClickOutpostReturn;
		mPageTownMap.LandListener.onClick = OnClickLandRootShortcut;
	}

	public override void UpdateShortcut()
	{
		base.UpdateShortcut();
		// These run after the base call, so whatever the base set for the two return buttons is
		// overridden: on this page both are always hidden.
		mPageTownMap.TownReturnListener.gameObject.SetActive(false);
		mPageTownMap.OutpostReturnListener.gameObject.SetActive(false);
		// Town battle and defense setting share one flag. It is true only when town battle is
		// enabled and the town battle tutorial is cleared.
		bool active = Player.Instance.IsTownBattleEnable(false) && GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial();
		mPageTownMap.TownBattleListener.gameObject.SetActive(active);
		mPageTownMap.DefenseSettingListener.gameObject.SetActive(active);
		mPageTownMap.DispatchShipListener.gameObject.SetActive(GDispatchHelper.IsDispatchOpen((short)Player.Instance.TownLevel));
		// The right grid is repositioned after its buttons change visibility. The left grid is
		// repositioned likewise at the end of the method.
		mPageTownMap.RightBtnGrid.RepositionImmediately();
		if (Player.Instance.HasRestoreBuilding())
		{
			mPageTownMap.AllRestoreListener.gameObject.SetActive(true);
		}
		else
		{
			mPageTownMap.AllRestoreListener.gameObject.SetActive(false);
		}
		mPageTownMap.LandListener.gameObject.SetActive(true);
		mPageTownMap.DecorationListener.gameObject.SetActive(true);
		mPageTownMap.LeftBtnGrid.RepositionImmediately();
	}

	public override void ResetTownNameUI()
	{
		mPageTownMap.TownName.gameObject.SetActive(true);
		mPageTownMap.TownName.text = mPlayerData.TownName;
		mPageTownMap.TownLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_BUILDING_LEVEL, mPlayerData.TownLevel);
		mPageTownMap.MyTownRoot.SetActive(true);
		mPageTownMap.VisitTownRoot.SetActive(false);
		Town_Level_Data dataByLEVEL = M2TableDB.Town_Level.GetDataByLEVEL((short)mPlayerData.TownLevel);
		// Both values are cast to float so the division is not integer division. For example, 150
		// exp out of 600 required gives a bar value of 0.25.
		mPageTownMap.MyTownExpBar.value = (float)(int)mPlayerData.TownExp / (float)(int)dataByLEVEL.REQUIRE_EXP;
		// The max-exp text appears only at the maximum town level with exp at or above the
		// requirement. Otherwise the same ratio is shown with the "0%" format, so 150/600 displays
		// as "25%".
		if ((short)mPlayerData.TownLevel == GM2DefineValue.GetTownMaxLevel() && (int)mPlayerData.TownExp >= (int)dataByLEVEL.REQUIRE_EXP)
		{
			mPageTownMap.CurrentExp.text = M2Util.OutputString(M2StrID.COMMON_TEXT_EXP_MAX, StringType.UI, true);
		}
		else
		{
			mPageTownMap.CurrentExp.text = ((float)(int)mPlayerData.TownExp / (float)(int)dataByLEVEL.REQUIRE_EXP).ToString("0%");
		}
	}
}
