/*
 * Shows one building entry in a build list: its name, icon and cost, plus a state that is ready to
 * build, under construction with a live countdown, or already built. SetDefenceBuildingData is the
 * entry point. It stops any running countdown and hides every state panel through Init. It then
 * picks a state from the player's building data for BASIC spots, and treats every other spot type
 * as ready to build. In the ready state the timer shows the construction time after event and VIP
 * adjustments, and a VIP level-up packet refreshes that value. When a countdown reaches zero, the
 * coroutine reads the table row again and calls SetDefenceBuildingData, so the slot redraws
 * itself.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using M2Share.Packet.CGPacket;
using M2Client;

public class UIBuildingSlot : MonoBehaviour
{
	public UILabel Name;
	public UITexture Icon;

	public GameObject CostRoot;
	public UIPoint Point_Food;
	public UIPoint Point_Resource;
	public UIPoint Point_Rubit;

	public GameObject Constructing;
	public GameObject Built;
	public GameObject Dimmed;
	public UILabel CompleteLabel;
	public GameObject TimerRoot;
	public UILabel Timer;
	public GameObject TimerEventIconRoot;

    public GameObject RequireTownLevelRoot;
    public UILabel RequireTownLevel;

	public UIEventListener Listener;
	public GameObject ComingSoon;

	/// <summary>
	/// Set at runtime by SetDefenceBuildingData, not by the inspector.
	/// </summary>
	[System.NonSerialized]
	public SytaVia.BuildingCategory Category = SytaVia.BuildingCategory.TOWN_LEVEL;
	/// <summary>
	/// Kept so that Co_UpdateTimer can fetch the table row again when the construction time runs
	/// out.
	/// </summary>
	[System.NonSerialized]
	public int BuildingTableId;
	bool mDimmed;
	bool mShowComingSoon;

	Building_Data				mBuildingTableData = null;
	SytaVia.BuildSpotType		mSpotType = SytaVia.BuildSpotType.BASIC;

	/// <summary>
	/// True while Co_UpdateTimer is writing the countdown into Timer; UpdateVipPowerState returns
	/// early while it is set, so the countdown text is not replaced by the construction time.
	/// </summary>
	bool mIsRunningTimeCount;
	
	void Awake()
	{
        // The handler stays registered for the lifetime of this slot and refreshes the
        // construction time on a VIP level-up.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
	}

	void OnDisable()
	{
		// Drops the icon texture reference while the slot is hidden; UpdateIcon assigns it again
		// on the next SetDefenceBuildingData.
		if(Icon != null)
			Icon.mainTexture = null;
	}

	/// <summary>
	/// Hides every state-specific object, so each UpdateBuilding_* method only has to turn on what
	/// its own state needs.
	/// </summary>
	void Init()
	{
		Built.SetActive(false);
		TimerRoot.SetActive(false);
		Dimmed.SetActive(false);
		ComingSoon.SafeSetActive(false);
		CostRoot.SetActive(false);
		RequireTownLevelRoot.SetActive(false);
		Constructing.SetActive(false);
	}

    public void SetDefenceBuildingData(Building_Data buildingTableData, SytaVia.BuildSpotType spotType, SytaVia.BuildingCategory category)
	{
		// Stopping coroutines and clearing the flag first keeps a countdown from an earlier
		// building from writing into a slot that now shows a different one.
		StopAllCoroutines();
		mIsRunningTimeCount = false;
		Init();

		mBuildingTableData = buildingTableData;
		mSpotType = spotType;
		Category = category;
		mDimmed = false;
		mShowComingSoon = false;

		BuildingTableId = (int)buildingTableData.ID;

        // For BASIC spots, a built category shows the Built panel, a record in BUILDING state
        // shows a countdown, and anything else is ready to build; other spot types always take the
        // ready path.
        if (mSpotType == SytaVia.BuildSpotType.BASIC)
		{
			if(Player.Instance.IsBuiltByCategory(Category))
			{
				UpdateBuilding_Complete();
			}
			else
			{
				BuildingData buildingData = Player.Instance.GetBuildingData(Category);
                if (buildingData != null && buildingData.State == SytaVia.BuildingState.BUILDING)
				{
					UpdateBuilding_Building(buildingData);
				}
				else
				{
					UpdateBuilding_Ready();
				}
			}
		}
		else
		{
			UpdateBuilding_Ready();
		}

		Name.text = GBuildingHelper.GetBuildingName(buildingTableData);

        TimerEventIconRoot.SafeSetActive(false);

		UpdateIcon();
	}

	/// <summary>
	/// Level 0 of the building's level table supplies the cost and the build requirements. A
	/// building that is not AVAILABLE shows ComingSoon, dimmed, with no cost. An available building
	/// is dimmed and shows the requirement text only when the error string is not null, empty or
	/// zero.
	/// </summary>
	void UpdateBuilding_Ready()
	{
		Building_Level_Data levelData = GBuildingHelper.GetBuildingLevelTableData(mBuildingTableData.NAME, 0);
		
		bool available = StringExt.ToBool(mBuildingTableData.AVAILABLE);
		bool dimmed = !available;
		bool disableClick = available;

		ComingSoon.SetActive(!available);
		CostRoot.SetActive(available);

		if (available)
		{
			string randomError = GetBuildingConstructErrorString(levelData);
			bool isError = !StringExt.IsNullOrEmtpyOrZero(randomError);
			dimmed = isError;
			disableClick = isError;
            RequireTownLevel.text = randomError;

            UpdateVipPowerState();
		}

		// disableClick starts out false for unavailable buildings, so for them both the timer and
		// the requirement label stay hidden; the timer appears only for available buildings that
		// have no requirement error.
		TimerRoot.SetActive(available && !disableClick);
		RequireTownLevelRoot.SetActive(disableClick);
		Dimmed.SetActive(dimmed);
		// UpdateCost returns early unless CostRoot was turned on above, so cost points are filled
		// in only for available buildings.
		UpdateCost(levelData);
	}

    void UpdateBuilding_Building(BuildingData buildingData)
	{
		TimerRoot.SetActive(true);
		Constructing.SetActive(true);

		DateTime endTime = buildingData.StateEndTime;

        // A remaining time above zero starts a countdown; an end time already past shows the
        // completion text with a zeroed timer and no coroutine.
        if (TimeUtil.GetDiffRemainTime(endTime).TotalSeconds > 0)
		{
			CompleteLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_PROGRESS_CONSTRUCT, StringType.UI);
			StartCoroutine(Co_UpdateTimer(endTime));
		}
		else
		{
			mIsRunningTimeCount = false;
			CompleteLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_SITESLOT_COMPLETE_CONSTRUCT, StringType.UI);
			Timer.text = "00:00:00";
		}
	}

	void UpdateBuilding_Complete()
	{
		Built.SetActive(true);
	}

	void UpdateIcon()
	{
        // BASIC spots take the icon from the player's own building record; other spots take it
        // from the table row at level 1.
        if (mSpotType == SytaVia.BuildSpotType.BASIC)
		{
            BuildingData buildingData = Player.Instance.GetBuildingData(Category, true);
            GBuildingHelper.SetBuildingIcon(Icon, buildingData, Player.Instance.Faction);
		}
		else
		{
			GBuildingHelper.SetBuildingIcon(Icon, mBuildingTableData, 1, Player.Instance.Faction);
		}
	}

	void UpdateCost(Building_Level_Data levelData)
	{
		if (CostRoot.activeSelf == false)
			return;

        Point_Food.SetValue(SytaVia.ItemCategory.FOOD, levelData.FOOD, true, false, false);
        Point_Resource.SetValue(SytaVia.ItemCategory.RESOURCES, levelData.RESOURCES, true, false, false);
        Point_Rubit.SetValue(SytaVia.ItemCategory.RUBIT, levelData.RUBIT, true, false, false);
	}

	/// <summary>
	/// Returns an empty string when construction is allowed. For a BASIC spot with town level 3 and
	/// REQUIRE_TOWN_LEVEL 5, it returns the formatted requirement message; at town level 5 it
	/// returns empty. Other spot types use the helper's requirement string.
	/// </summary>
	string GetBuildingConstructErrorString(Building_Level_Data buildingLevelTableData)
	{
		string errorString = string.Empty;

		if (mSpotType == SytaVia.BuildSpotType.BASIC)
		{
			int requireTownLevel = buildingLevelTableData.REQUIRE_TOWN_LEVEL;

			if (Player.Instance.TownLevel < requireTownLevel)
            {
                errorString = M2Util.OutputStringFormat(M2StrID.REQUIRE_TOWN_LEVEL, buildingLevelTableData.REQUIRE_TOWN_LEVEL);
            }
		}
		else
		{
			errorString = GBuildingHelper.GetStartBuildingRequireString(mBuildingTableData);
		}

		return errorString;
	}

	/// <summary>
	/// Updates once per real-time second; WaitForSecondsRealtime is not slowed by Time.timeScale.
	/// On expiry it fetches the row by BuildingTableId and calls SetDefenceBuildingData with
	/// BUILD_SPOT parsed as a spot type (BASIC by default), which selects the state again; yield
	/// break then ends this coroutine.
	/// </summary>
	IEnumerator Co_UpdateTimer(DateTime endTime)
	{
		mIsRunningTimeCount = true;

		while (true)
		{
        	TimeSpan timeDiff = TimeUtil.GetDiffRemainTime(endTime);

			if (timeDiff.TotalSeconds > 0)
			{
				// The hour part is the total hours, so a time left of 1 day and 2 hours shows as
				// 26:00:00.
				Timer.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeDiff.TotalHours, timeDiff.Minutes, timeDiff.Seconds);
				yield return new WaitForSecondsRealtime(1.0f);
			}
			else
			{
				mIsRunningTimeCount = false;

				Building_Data buildingData = M2TableDB.Building.GetDataByID(BuildingTableId);
				SetDefenceBuildingData(buildingData, M2EnumHelper.ToEnumFast(buildingData.BUILD_SPOT,SytaVia.BuildSpotType.BASIC), Category);
				yield break;
			}
		}
	}

	/// <summary>
	/// With TIME 60, an event-adjusted value of 50 and a VIP add value of -10, the total is 40
	/// minutes, shown as "00:40:00" in the buff colour because 40 differs from 60. A negative total
	/// is clamped to 0 after the buff check, so it still counts as buffed.
	/// </summary>
	void UpdateVipPowerState()
	{
		if (mIsRunningTimeCount)
			return;

		if (null == mBuildingTableData)
			return;

		bool available = StringExt.ToBool(mBuildingTableData.AVAILABLE);

		if (available)
		{
			Building_Level_Data levelData = GBuildingHelper.GetBuildingLevelTableData(mBuildingTableData.NAME, 0);

			int originConstructTimeMin = levelData.TIME;

			int calculatedMinutesByLat = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.BUILDING_CONSTRUCT, originConstructTimeMin);
			
			int addedConstructTimeMinByVip = VipSystem.Instance.GetAddValue(SytaVia.VIPPowerType.CONSTRUCT_LESS_TIME, originConstructTimeMin);

			int constructTimeMin = calculatedMinutesByLat + addedConstructTimeMinByVip;

			bool isEventBuff = originConstructTimeMin != constructTimeMin;

			if (constructTimeMin < 0)
				constructTimeMin = 0;

			TimeSpan timeSpan = new TimeSpan(0, constructTimeMin, 0);
			// Hours are total hours, so 90 minutes shows as "01:30:00" and 1500 minutes as
			// "25:00:00".
			Timer.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);

			if(isEventBuff)
				GUIHelper.UpdateLabelColor(Timer, GUIColor.BuffText);
		}
	}
	/// <summary>
	/// Only packets with IsLevelup set cause a refresh; other VIP updates are ignored.
	/// </summary>
	void UpdateVIPLevelAndExpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

		if (false == packet.IsLevelup)
			return;

		UpdateVipPowerState();
	}
}
