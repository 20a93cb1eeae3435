/*
 * Drives one building site on the town map. SetData stores the site, picks the building or
 * empty-site look, sets focus info and indicators, then hands the building to UpdateRemainTime.
 * UpdateRemainTime resets the timer, function and produce displays and, unless the site is empty
 * or the user is visiting, starts one of two coroutines. UpdateTimer counts down a level-up,
 * search or repair state and ends in SetComplete; a completed building instead goes through
 * UpdateBuildingProduce to UpdateProduceTimer, which drives the harvest gauge. Each path calls
 * StopAllCoroutines before starting, so at most one of these loops runs per slot. SetData must run
 * before the other methods, since they read mSiteData and mBuildingProduceData.
 */
using System;
using System.Text;
using System.Collections;
using UnityEngine;
using M2;
using SytaVia;
using M2Client;
using SiteData = M2Client.SiteData;

public class UISiteSlot : UIObject
{
	/// <summary>
	/// Widget that the completion effect is sorted in front of, in SetFunction.
	/// </summary>
	public UIWidget				ThisWidget;

	/// <summary>
	/// Each indicator below is placed against its root once in Awake. Its visibility is then set in
	/// SetData, or in UpdateProduceTimer for the produce indicator.
	/// </summary>
	public Transform			EmptyIndicatorRoot;
	public UIIndicator			EmptyIndicator;

	public Transform			BuildingIndicatorRoot;
	public UIIndicator			BuildingIndicator;

	public Transform			ProduceIndicatorRoot;
	public UIIndicator			ProduceIndicator;

	public Transform			ConstructIndicatorRoot;
	public UIIndicator			ConstructIndicator;

	public Transform			SiteRoot;
	public UISprite				SiteIcon;

	public GameObject			FunctionRoot;
	public UISprite				FunctionIcon;

	public GameObject			ProgressRoot;
	public UILabel				ProgressLabel;

	public GameObject			CompleteRoot;
	public UILabel				CompleteLabel;

	/// <summary>
	/// SelectArrow's active state is the selection flag itself: Select, Deselect and IsSelect only
	/// touch or read it.
	/// </summary>
	public GameObject			SelectArrow;
	public GameObject			MovementArrow;

	public GameObject			TimerRoot;
	public UISlider				TimerSlider;
	public UILabel				TimerLabel;

	public Transform			NameRoot;
	public UILabel				Name;

	/// <summary>
	/// The icon, name and harvest listeners all receive the same delegates in SetListener, so a
	/// press on any of them is handled alike.
	/// </summary>
	public UIEventListener		IconListener;
	public UIEventListener		NameListener;

	public GameObject           ProduceRoot;
	public UISlider             ProduceSlider;
	public UILabel              ProduceTimerLabel;
	public UIEventListener      ProduceHarvestListener;
	/// <summary>
	/// Turned on by UpdateProduceTimer once goods are ready; IsHarvest reads its active state.
	/// </summary>
	public GameObject           HarvestIcon;
	public UITexture            ProduceIcon;
	public UITexture            ProduceTimerIcon;
	public HUDText				GainGoodsText;

	/// <summary>
	/// Site last given to SetData; null until then, which UpdateBuildingProduce checks for.
	/// </summary>
	private SiteData							mSiteData;

	/// <summary>
	/// Click handler kept so that OnClickSite can raise, from code, the same callback a tap does.
	/// </summary>
	private UIEventListener.VoidDelegate		mOnClickFunc;

	/// <summary>
	/// Time production was last started for this building's category, taken from the player;
	/// DateTime.MinValue means no production, and then the produce timer is not started.
	/// </summary>
	private DateTime						    mBuildingProduce			= DateTime.MinValue;
	/// <summary>
	/// Production table row for the current category and level, looked up in SetData; null keeps
	/// the produce display off.
	/// </summary>
	private Building_Generate_Data				mBuildingProduceData;

	/// <summary>
	/// Completion effect on the function icon; it is stopped before a new one is made and whenever
	/// UpdateRemainTime resets the slot.
	/// </summary>
	private Fx									mCompleteFx;

	/// <summary>
	/// Site index cast through byte in SetData, so it stays within 0 to 255.
	/// </summary>
	public int			 Index				{ get; private set; }
	public BuildingCategory BuildingCategory { get; private set; }

	public override UI3DObjectType Type { get { return UI3DObjectType.SiteSlot; } }

	/// <summary>
	/// Places each indicator relative to its root once; later code only toggles visibility.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		EmptyIndicator.UpdateIndicatorPos(EmptyIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		BuildingIndicator.UpdateIndicatorPos(BuildingIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT, false);
		ProduceIndicator.UpdateIndicatorPos(ProduceIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		ConstructIndicator.UpdateIndicatorPos(ConstructIndicatorRoot, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
	}

	/// <summary>
	/// Wires the same click, press and drag delegates to all three listeners and keeps the click
	/// delegate for OnClickSite, which does nothing until one is stored.
	/// </summary>
	public void SetListener(UIEventListener.VoidDelegate onClick, UIEventListener.BoolDelegate onPress, UIEventListener.VectorDelegate onDrag)
	{
		IconListener.onClick	= onClick;
		IconListener.onPress	= onPress;
		IconListener.onDrag		= onDrag;

		NameListener.onClick	= onClick;
		NameListener.onPress	= onPress;
		NameListener.onDrag		= onDrag;

		ProduceHarvestListener.onClick = onClick;
		ProduceHarvestListener.onPress = onPress;
		ProduceHarvestListener.onDrag = onDrag;

		mOnClickFunc			= onClick;
	}

	/// <summary>
	/// Raises the stored click delegate with this slot's GameObject, as a tap would, but only while
	/// the slot is active in the hierarchy.
	/// </summary>
	public void OnClickSite()
	{
		if (gameObject.activeInHierarchy)
		{
			if (mOnClickFunc != null)
				mOnClickFunc(gameObject);
		}
	}

	/// <summary>
	/// Rebuilds the slot's look for a site. The building's category and level feed the production
	/// table lookup, and a missing building counts as NONE at level 0. Focus info is cleared and
	/// three indicators are hidden before the branches below decide what to show again, so nothing
	/// carries over from the previous site.
	/// </summary>
	public void SetData(SiteData siteData)
	{
		mSiteData	= siteData;
		
		Index		= (byte)siteData.Index;

		HarvestIcon.SafeSetActive( false );
		short buildingLevel = 0;
		if( mSiteData.Building != null ) {
			BuildingCategory = mSiteData.Building.Category;
			buildingLevel = (short) mSiteData.Building.Level;
		}
		else {
			BuildingCategory = BuildingCategory.NONE;
		}
		mBuildingProduceData = GBuildingHelper.GetBuildingProduceData(BuildingCategory, buildingLevel);


		gameObject.SetActive(true);
		UIFocusInfo.RemoveAllFocusInfo(gameObject, false);

		// Resets the timer, function and produce displays and starts whichever countdown or
		// produce loop the building's state calls for.
		UpdateRemainTime(siteData.Building);

		UIIndicatorHelper.SafeSetVisible(BuildingIndicator, false);
		UIIndicatorHelper.SafeSetVisible(EmptyIndicator, false);
		UIIndicatorHelper.SafeSetVisible(ConstructIndicator, false);

		// A positive table id means a building stands here; zero or less is handled as an empty
		// site.
		if (siteData.Building.BuildingTableId > 0)
		{
			SiteIcon.enabled = false;

			if (siteData.Building.State == BuildingState.DESTROY)
			{
				// Destroyed buildings get an extra focus entry keyed by the one-based site index,
				// e.g. Index 3 gives 4.
				UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.TOWNMAP_DESTROY_BUILDING, Index + 1);
			}

			UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.TOWNMAP_BUILDING, siteData.Building.BuildingTableId);

			if (siteData.Building.Category == BuildingCategory.TOWN_HALL)
				UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.TOWNMAP_BUILDING_TOWNHALL, 0L);

			if (siteData.Building.Category == BuildingCategory.GESTHOF)
				UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.TOWNMAP_BUILDING_INN, 0L);

			UIIndicatorHelper.SafeSetVisible(
				ConstructIndicator,
				IndicatorMgr.Instance.IsBuildingConstructCompleteEnable(siteData.Building)
			);

			UIIndicatorHelper.SafeSetVisible(
				BuildingIndicator,
				IndicatorMgr.Instance.IsTownMapBuildingEnable(siteData.Building)
			);

			NameRoot.gameObject.SetActive(true);
			Name.text = GBuildingHelper.GetBuildingFullName(siteData.Building);
			AnchorsController.SetAnchors(NameRoot, UIRect.AnchorUpdate.OnEnable);
		}
		else
		{
			// While visiting, an empty site shows no build button, indicator or name.
			if( User.Instance.IsVisit )
			{
				SiteIcon.enabled = false;
				UIIndicatorHelper.SafeSetVisible(EmptyIndicator, false);
				NameRoot.gameObject.SetActive(false);
			}
			else
			{
				SiteIcon.enabled = true;

				bool	build	= false;

				// The centre spot offers a main building and other spots offer sub buildings. In
				// both cases the icon switches to its disabled sprite when the player can't build,
				// and the empty indicator appears only when building is possible.
				if (siteData.Type == BuildSpotType.CENTER)
				{

					if(Player.Instance.CanConstructBuilding )
					{
						SiteIcon.spriteName = "BUTTON_VILLAGEMAP_BUILD_001";
						build = true;
					} else {
						SiteIcon.spriteName = "BUTTON_VILLAGEMAP_BUILD_DISABLE";
					}

					UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.TOWNMAP_OPENED_GROUND_BUTTON, siteData.Index + 1);
				}
				else
				{

					if(Player.Instance.CanConstructAnySubBilding())
					{
						SiteIcon.spriteName = "BUTTON_VILLAGEMAP_GUARDTOWER_001";
						build = true;
					} else {
						SiteIcon.spriteName = "BUTTON_VILLAGEMAP_GUARDTOWER_DISABLE";
					}
					// The sub-spot focus value subtracts 128 from the one-based index, e.g. site
					// index 129 gives 129 + 1 - 128 = 2.
					UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.TOWNMAP_OPENED_SUB_GROUND_BUTTON, siteData.Index + 1 - 128);
				}
				UIIndicatorHelper.SafeSetVisible(
					EmptyIndicator,
					build
				);

				NameRoot.gameObject.SetActive(false);
			}
		}
	}

	public void Select()
	{
		SelectArrow.SetActive(true);
	}
	public void Deselect()
	{
		SelectArrow.SetActive(false);
	}
    public bool IsSelect()
    {
        return SelectArrow.activeSelf;
    }

    public bool IsHarvest()
    {
        return HarvestIcon.activeSelf;
    }

	public void ShowMovement()
	{
		MovementArrow.SetActive(true);
	}

	public void HideMovement()
	{
		MovementArrow.SetActive(false);
	}

	/// <summary>
	/// Shows or hides the icon, function and name parts together. The name returns only for a site
	/// with a building. Showing calls UpdateRemainTime to restart the right loop, while hiding only
	/// turns the timer off.
	/// </summary>
	public void ShowIconAndDesc(bool show)
	{
		// The harvest icon is hidden here; a running UpdateProduceTimer turns it back on within
		// half a second if goods are ready.
		HarvestIcon.SafeSetActive( false );

		SiteRoot.gameObject.SetActive(show);

		FunctionRoot.SetActive(show);
		
        NameRoot.gameObject.SetActive(show);
		if( show && mSiteData.Building.BuildingTableId != 0 )
		{
			NameRoot.gameObject.SetActive(show);
		} else {
			NameRoot.gameObject.SetActive(false);
		}

		if (show)
		{
			UpdateRemainTime(mSiteData.Building);
		}
		else
		{
			TimerRoot.SetActive(false);
		}
	}

    /// <summary>
    /// Restarts the harvest display for a completed building. It returns without changes when data
    /// is missing or the building isn't complete, so an unfinished building keeps its countdown.
    /// Otherwise it hides the produce root and, if production has started and the building meets
    /// the row's level requirement, sets the reward icons and starts UpdateProduceTimer.
    /// </summary>
    public void UpdateBuildingProduce(BuildingCategory category)
    {
        if (mSiteData == null || mSiteData.Building == null || mBuildingProduceData == null)
        {
            return;
        }

        if (mSiteData.Building.State != BuildingState.COMPLETE)
        {
            return;
        }

        StopAllCoroutines();
        ProduceRoot.SafeSetActive(false);

        BuildingData buildingData = mSiteData.Building;

		// Looked up by the BuildingCategory stored in SetData.
		mBuildingProduce = Player.Instance.GetBuildingProduceTime(BuildingCategory);

		if( mBuildingProduce != DateTime.MinValue && (short)mBuildingProduceData.REQUIRE_LEVEL <= buildingData.Level)
        {
            // The reward item is found by the name the production row gives, and its icon is used
            // for both the gauge and the timer.
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(mBuildingProduceData.GENERATE_REWARD);

            GItemHelper.SetItemIcon((int)itemData.ID, ProduceIcon);
            GItemHelper.SetItemIcon((int)itemData.ID, ProduceTimerIcon);

            // Coroutines are started only off the default loading page and while the slot is
            // active, since StartCoroutine needs an active GameObject.
            if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_Loading_Default && gameObject.activeInHierarchy)
            {
                StartCoroutine(UpdateProduceTimer());
            }
        }
    }

    /// <summary>
    /// Resets the slot's timer displays and chooses what to run next. Empty sites and visits stop
    /// here, and completed buildings switch to the produce display. Any other state gets a
    /// countdown to its end time, with a total duration in minutes for the progress bar.
    /// </summary>
    private void UpdateRemainTime(BuildingData buildingData)
	{
		// A completion effect left from the previous state is removed first, so it does not stay
		// on a slot that has moved on.
		if (mCompleteFx != null)
			Fx.StopImmediately(ref mCompleteFx);

		TimerRoot.SetActive(false);
		FunctionRoot.SetActive(false);
		ProduceRoot.SafeSetActive(false);

		StopAllCoroutines();
        
		if (buildingData == null || buildingData.BuildingTableId <= 0)
			return;

		if (User.Instance.IsVisit)
			return;

		if (buildingData.State == BuildingState.COMPLETE)
		{
			UpdateBuildingProduce(buildingData.Category);
			return;
		}

		DateTime endTime  = buildingData.StateEndTime;
		int		 runTime  = 0;
		
		// A level-up takes its duration from the next level's table row, e.g. a level 2 building
		// reads the level 3 row.
		if (buildingData.State == BuildingState.LEVELUP)
		{
			Building_Data		buildingTableData	= M2TableDB.Building.GetDataByID(buildingData.BuildingTableId);
			Building_Level_Data buildingLevelData	= GBuildingHelper.GetBuildingLevelTableData(buildingTableData.NAME, (short)(buildingData.Level + 1));
			
			runTime = (int)buildingLevelData.TIME;
		}
		else if (buildingData.State == BuildingState.WORK_NUM)
		{
			Building_Search_Data buildingSearchData	= M2TableDB.Building_Search.GetDataByID(buildingData.WorkNumberId);

			runTime = (int)buildingSearchData.SEARCH_TIME;
		}
		else if (buildingData.State == BuildingState.CRAFT_ONCE)
		{
			// Craft-once takes both its end time and its total minutes from the player's
			// calculations instead of the building's StateEndTime.
			endTime = Player.Instance.GetOperationEventCalculatedValue_CraftOnce_EndTime(buildingData);
			runTime = Player.Instance.GetOperationEventCalculatedValue_CraftOnce_TotalMinute(buildingData);
		}
		else if(buildingData.State == BuildingState.DESTROY)
		{
			endTime = DateTime.MinValue;
			runTime = 0;
		}

		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_Loading_Default && gameObject.activeInHierarchy)
		{
			StartCoroutine(UpdateTimer(endTime, runTime));
		}
	}

	/// <summary>
	/// Counts down to endTime once a second in real time. SetProgress shows the in-progress look
	/// first; when the remaining time reaches zero, SetComplete swaps in the finished look and the
	/// loop ends.
	/// </summary>
	IEnumerator UpdateTimer(DateTime endTime, int totalMinute)
	{
		if (TimerLabel == null)
			yield break;

		SetProgress();

		StringBuilder sb = new StringBuilder();

		while (true)
		{
			TimeSpan diff = TimeUtil.GetDiffRemainTime(endTime);

			if (diff <= TimeSpan.Zero)
			{
				SetComplete();
				break;
			}
			// Fraction elapsed, e.g. 10 total minutes with 150 s left gives (600 - 150) / 600 =
			// 0.75.
			TimerSlider.value = ( (totalMinute * 60) - (float)diff.TotalSeconds) / (totalMinute * 60);

			// The builder is reused each tick; resetting its length avoids a new allocation every
			// second.
			sb.Length = 0;

			// Hours use TotalHours, so waits over a day keep counting up, e.g. 1 day 2 h 3 min 4 s
			// shows 26:03:04.
			TimerLabel.text = sb.AppendFormat("{0:00}:{1:00}:{2:00}", (int)diff.TotalHours, diff.Minutes, diff.Seconds).ToString();

			// WaitForSecondsRealtime keeps ticking when Time.timeScale changes.
			yield return new WaitForSecondsRealtime(1.0f);
		}
	}

    /// <summary>
    /// Refreshes the harvest gauge twice a second. The loop has no exit of its own; it ends only
    /// through StopAllCoroutines or the slot being disabled.
    /// </summary>
    IEnumerator UpdateProduceTimer()
    {
        if (mBuildingProduceData == null || mBuildingProduce == DateTime.MinValue)
        {
            yield break;
        }

		ProduceRoot.SafeSetActive(true);

		int     harvestSec      = (int)mBuildingProduceData.GENERATE_TIME;
		int     maxHarvestCount = (int)mBuildingProduceData.GENERATE_MAX_VALUE;

		double  harvestCount    = 0;
        int     harvestRemainSec = 0;

        while (true)
        {
			// The amount ready comes from the cap, the cycle length in seconds and the production
			// start time.
			harvestCount = Util.GetRechargeAssetCountSec(maxHarvestCount, harvestSec, mBuildingProduce, TimeUtil.GetCurrentDateTime());
			// Seconds left in the cycle, floored at 0, e.g. a 300 s cycle started 120 s ago leaves
			// 180.
			harvestRemainSec = Mathf.Max(0, harvestSec - (int)TimeUtil.GetDiffPastTime(mBuildingProduce).TotalSeconds);

			// The harvest icon needs something ready and at least 60 s of the cycle elapsed; in
			// the 300 s example, 120 s have elapsed, which passes.
			HarvestIcon.SafeSetActive( harvestCount > 0 && (float)(harvestSec - harvestRemainSec) >= 60f );

			UIIndicatorHelper.SafeSetVisible(
				ProduceIndicator,
				IndicatorMgr.Instance.IsBuildingFullProduceEnable(mSiteData.Building)
			);

            TimeSpan remainTime = new TimeSpan(0, 0, harvestRemainSec);

			// The same example gives (300 - 180) / 300 = 0.4 and the label 00:03:00; Clamp keeps
			// the bar within 0 to 1.
			ProduceSlider.value         = Mathf.Clamp(( harvestSec - (float)remainTime.TotalSeconds) / harvestSec, 0.0f, 1.0f);
            ProduceTimerLabel.text = string.Format("{0:00}:{1:00}:{2:00}", remainTime.Hours, remainTime.Minutes, remainTime.Seconds);

			yield return new WaitForSecondsRealtime(0.5f);
        }
    }

    /// <summary>
    /// In-progress look: timer and progress label on, complete label and produce gauge off.
    /// </summary>
    private void SetProgress()
	{
		TimerRoot.SetActive(true);
		FunctionRoot.SetActive(true);
		ProgressRoot.SetActive(true);
		CompleteRoot.SetActive(false);

		ProduceRoot.SafeSetActive(false);
		

		SetFunction(false);
	}

	/// <summary>
	/// Finished look: the timer goes away, the complete label shows, and a completion focus entry
	/// keyed by building table id is added.
	/// </summary>
	private void SetComplete()
	{
		TimerRoot.SetActive(false);
		FunctionRoot.SetActive(true);
		ProgressRoot.SetActive(false);
		CompleteRoot.SetActive(true);

		ProduceRoot.SafeSetActive(false);

		SetFunction(true);

		UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.TOWNMAP_BUILDING_COMPLETE_BUILDING, mSiteData.Building.BuildingTableId);
	}

	/// <summary>
	/// Picks the function icon, label and effect for the building's state. complete chooses between
	/// the complete and progress labels, and on completion the old effect is stopped before a new
	/// one is made, so only one plays. Work states branch on category; categories not listed, and
	/// CRAFT_ONCE, leave the icon and labels as they were.
	/// </summary>
	private void SetFunction(bool complete)
	{
		switch (mSiteData.Building.State)
		{
			case BuildingState.DESTROY:
				FunctionIcon.spriteName = "ICON_REPAIR_02";
				ChangeIconSize();
				CompleteLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_COMPLETE_RESTORE, StringType.UI);
				break;

			case BuildingState.LEVELUP:
				FunctionIcon.spriteName = "ICON_BUILDING";
				ChangeIconSize();
				if (complete)
				{
					CompleteLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_COMPLETE_CONSTRUCT, StringType.UI);

					
					Fx.StopImmediately(ref mCompleteFx);
					mCompleteFx = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_COMPLETE", FunctionIcon.transform, FxUsage.UI);
				}
				else
				{
					ProgressLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_PROGRESS_CONSTRUCT, StringType.UI);
				}
				break;

			case BuildingState.WORK_NUM:
				switch (mSiteData.Building.Category)
				{
					case BuildingCategory.GESTHOF:
						FunctionIcon.spriteName = "THUMB_BUFF_FOLLOW";
						ChangeIconSize();
						if (complete)
						{
							CompleteLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_COMPLETE_SEARCH_INN, StringType.UI);

							Fx.StopImmediately(ref mCompleteFx);
							mCompleteFx = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_COMPLETE", FunctionIcon.transform, FxUsage.UI);
						}
						else
						{
							ProgressLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_PROGRESS_SEARCH_INN, StringType.UI);
						}
						break;

					case BuildingCategory.RESEARCH:
						FunctionIcon.spriteName = "ICON_SEARCH_LAND";
						ChangeIconSize();
						if (complete)
						{
							CompleteLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_COMPLETE_SEARCH_PROBE, StringType.UI);

							Fx.StopImmediately(ref mCompleteFx);
							mCompleteFx = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_COMPLETE", FunctionIcon.transform, FxUsage.UI);
						}
						else
						{
							ProgressLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_PROGRESS_SEARCH_PROBE, StringType.UI);
						}
						break;
					case BuildingCategory.GROCERY:
						FunctionIcon.spriteName = "ICON_PRESENT_001";
						// This icon keeps its sprite's own size instead of the fixed 70 × 70 from
						// ChangeIconSize.
						FunctionIcon.MakePixelPerfect();
						if (complete)
						{
							CompleteLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_COMPLETE_SEARCH_MARKET, StringType.UI);

							Fx.StopImmediately(ref mCompleteFx);
							mCompleteFx = Fx.CreateAndPlay("UI_EFFECT@TUTORIAL_FOCUS_COMPLETE", FunctionIcon.transform, FxUsage.UI);
						}
						else
						{
							ProgressLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_PROGRESS_SEARCH_MARKET, StringType.UI);
						}
						break;
				}
				break;
			case BuildingState.CRAFT_ONCE:
				break;
        }

		// Moves the completion effect's render order in front of ThisWidget, so it draws above the
		// slot.
		if (mCompleteFx != null)
			UIAutoRenderQueue.SetAutoRenderQueuePanelForward(ThisWidget, mCompleteFx.gameObject, true);
	}
    /// <summary>
    /// Fixed size given to the function icon in most states.
    /// </summary>
    public void ChangeIconSize()
	{
		FunctionIcon.width = 70;
		FunctionIcon.height = 70;
	}

	/// <summary>
	/// Floats a green gain number, e.g. 12345 becomes "+ 12,345" where the current culture groups
	/// with commas.
	/// </summary>
	public void SetGainGoodsText( int amount )
	{
		string text = string.Format( "+ {0:n0}", amount );
		GainGoodsText.Add( text, Color.green, 0.5f, false );
	}
}
