/*
 * Drives the player's world map page: it routes taps on map sky isles and page buttons to content
 * checks, camera moves and pushed pages, and keeps the spot difficulty picker and the world boss
 * banner up to date. Most click handlers check a lock or a condition first, often through a call
 * that shows its own dialog. On success they set the target type on the shared WorldMapController,
 * scroll the camera to it, register a callback for that target that opens the info page, and
 * refresh the UI. Some flows first send a request, and HandlePacket sends each result in the
 * answer to a per-id handler, which then finishes the same move. The world boss banner is redrawn
 * from Update every frame, but its labels are only rewritten when the remaining whole seconds
 * change.
 */
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PageWorldMapPlayerController : PageWorldMapController
{
	/// <summary>
	/// Whole seconds of remaining time at the last label refresh. The value -1 matches no real
	/// time, so setting it forces the next timer pass to rewrite the labels.
	/// </summary>
	private int mWorldBossLastUpdateRemainTime = -1;

	/// <summary>
	/// Base height of the difficulty list background before rows are added. SetDifficultyButton
	/// resets SortBG to this value each time, so repeated calls never stack the height.
	/// </summary>
	private int mBasicSortBgHeight = 72;

	public PageWorldMapPlayerController()
	{
	}

	/// <summary>
	/// Registers the realtime party-room answer with the packet system, keyed by this object. That
	/// answer therefore reaches its handler directly and never passes through HandlePacket.
	/// </summary>
	private void Awake()
	{
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_RealtimeMatchCreatePartyRoomAnsPacketId, new Action<PacketBase>(this.RealtimeMatchCreatePartyRoomAnsPacketHandler));
	}

	/// <summary>
	/// Kills the abyssal tower effect at once when the page is disabled, so it does not keep
	/// playing over other pages.
	/// </summary>
	protected void OnDisable()
	{
		Fx.StopImmediately(ref this.mAbyssalTowerFx);
	}

	/// <summary>
	/// Runs every frame so the world boss countdown keeps ticking while the spot root view is
	/// shown.
	/// </summary>
	protected override void Update()
	{
		this.UpdateWolrdBossInfoTimer();
	}

	public override void SetListener()
	{
		// Base listeners are bound first. Each map object type below is then bound to its click
		// handler through the shared WorldMapController.
		base.SetListener();
		WorldMapController.Instance.SetListener(M2ObjectType.SKYISLE_START, new UIEventListener.VoidDelegate(this.OnClickDispatch));
		WorldMapController.Instance.SetListener(M2ObjectType.AbyssalTowerSkyIsle, new UIEventListener.VoidDelegate(this.OnClickAbyssalTower));
		WorldMapController.Instance.SetListener(M2ObjectType.TownSkyIsle, new UIEventListener.VoidDelegate(this.OnClickTownShortcut));
		WorldMapController.Instance.SetListener(M2ObjectType.SpotSkyIsle, new UIEventListener.VoidDelegate(this.OnClickSpot));
		WorldMapController.Instance.SetListener(M2ObjectType.EventSpotRootSkyIsle, new UIEventListener.VoidDelegate(this.OnClickEventSpotRoot));
		WorldMapController.Instance.SetListener(M2ObjectType.PvpRootSkyIsle, new UIEventListener.VoidDelegate(this.OnClickPvpRoot));
		WorldMapController.Instance.SetListener(M2ObjectType.PvpSkyIsle, new UIEventListener.VoidDelegate(this.OnClickPvp));
		WorldMapController.Instance.SetListener(M2ObjectType.RaidRootSkyIsle, new UIEventListener.VoidDelegate(this.OnClickRaidRoot));
		WorldMapController.Instance.SetListener(M2ObjectType.RaidSkyIsle, new UIEventListener.VoidDelegate(this.OnClickRaid));
		WorldMapController.Instance.SetListener(M2ObjectType.GuildSkyIsle, new UIEventListener.VoidDelegate(this.OnClickGuildWarSkyIsle));
		WorldMapController.Instance.SetListener(M2ObjectType.RealTimePvpRootSkyIsle, new UIEventListener.VoidDelegate(this.OnClickRealTimePvpRoot));
		WorldMapController.Instance.SetListener(M2ObjectType.RealTimePvpSkyIsle, new UIEventListener.VoidDelegate(this.OnClickRealTimePvp));
		WorldMapController.Instance.SetListener(M2ObjectType.RealTimePvp3vs3SkyIsle, new UIEventListener.VoidDelegate(this.OnClickRealTimePvp3vs3));
		WorldMapController.Instance.SetListener(M2ObjectType.AsyncPvpSkyIsle, new UIEventListener.VoidDelegate(this.OnClickAsyncPvp));
		WorldMapController.Instance.SetListener(M2ObjectType.RankRobPvpSkyIsle, new UIEventListener.VoidDelegate(this.OnClickRankRobPvp));
		WorldMapController.Instance.SetListener(M2ObjectType.AsyncPvp3vs3SkyIsle, new UIEventListener.VoidDelegate(this.OnClickAsyncPvp3vs3));
		WorldMapController.Instance.SetListener(M2ObjectType.BattleFieldSkyIsle, new UIEventListener.VoidDelegate(this.OnClickBattleField));
		WorldMapController.Instance.SetListener(M2ObjectType.TroubledAreas, new UIEventListener.VoidDelegate(this.OnClickTroubledAreas));
		this.mPageWorldMap.WorldListener.onClick = new UIEventListener.VoidDelegate(this.OnClickWorldShortcut);
		this.mPageWorldMap.SpotRootListener.onClick = new UIEventListener.VoidDelegate(this.OnClickSpotRootShortcut);
		// The toggle and the disabled area behind the panel share one handler, so a tap on either
		// flips the difficulty panel.
		this.mPageWorldMap.SpotDifficultyToggle.EventListener.onClick = new UIEventListener.VoidDelegate(this.OnClickSpotDifficult);
		this.mPageWorldMap.DifficultyDisableAreaListener.onClick = new UIEventListener.VoidDelegate(this.OnClickSpotDifficult);
		this.mPageWorldMap.WorldBossListener.onClick = new UIEventListener.VoidDelegate(this.OnClickWorldBossEnter);
	}

	/// <summary>
	/// Rebuilds the page for the current target type. It runs after every camera move in this
	/// class.
	/// </summary>
	public override void UpdateUI()
	{
		// The base refresh comes first, and the abyssal effect is stopped on every refresh so that
		// it never stays on after leaving that view.
		base.UpdateUI();
		Fx.StopImmediately(ref this.mAbyssalTowerFx);
		WorldMapTargetType targetType = WorldMapController.Instance.TargetType;
		// Only these two root views show the short description strip set at the end of this
		// method.
		bool flag = targetType == WorldMapTargetType.RealTimePvpRoot || targetType == WorldMapTargetType.RaidRoot;
		// Entering the spot root closes the difficulty panel, shows the difficulty and chapter
		// groups at full alpha, and rebuilds the tabs and the world boss banner.
		if (targetType == WorldMapTargetType.SpotRoot)
		{
			this.mPageWorldMap.SpotDifficultyToggle.Value = false;
			this.mPageWorldMap.SpotDifficultyPanel.SetActive(false);
			this.mPageWorldMap.DifficultyRoot.alpha = 1f;
			this.mPageWorldMap.DifficultyRoot.SafeSetActive(true);
			this.mPageWorldMap.ChapterInfoRoot.alpha = 1f;
			this.mPageWorldMap.ChapterInfoRoot.SafeSetActive(true);
			this.mPageWorldMap.WorldBossInfoRoot.SafeSetActive(true);
			this.SetDifficultyButton();
			this.SetWolrdBossInfo();
		}
		switch (targetType)
		{
		case WorldMapTargetType.Dispatch:
		case WorldMapTargetType.AbyssalTower:
		case WorldMapTargetType.Land:
		case WorldMapTargetType.Spot:
		case WorldMapTargetType.BattleField:
			// Zoomed-in content views hide the mini chat and quick PvP buttons.
			PageSystem.Instance.MiniChat.SafeSetActive(false);
			PageSystem.Instance.QuickPVP.SafeSetActive(false);
			break;
		default:
		{
			// In every other view both buttons follow whether the current page uses chat. With no
			// current page they stay hidden.
			bool active = false;
			IPageView currentPage = M2.UI.GetCurrentPage();
			if (currentPage != null)
			{
				active = M2UIDefine.IsUseChattingPage(currentPage);
			}
			PageSystem.Instance.MiniChat.SafeSetActive(active);
			PageSystem.Instance.QuickPVP.SafeSetActive(active);
			break;
		}
		}
		this.mPageWorldMap.TargetTypeInfoRoot.SetActive(flag);
		if (targetType == WorldMapTargetType.RealTimePvpRoot)
		{
			this.mPageWorldMap.TargetTypeInfo.text = M2Util.OutputString(M2StrID.QUICK_MATCH_PAGE_DESC, StringType.UI, true);
		}
		else if (targetType == WorldMapTargetType.RaidRoot)
		{
			this.mPageWorldMap.TargetTypeInfo.text = M2Util.OutputString(M2StrID.RAID_STAGE_PARTY_SETTING_GUILD_REWARD_DESC, StringType.UI, true);
		}
	}

	/// <summary>
	/// Fills the difficulty picker from the current DifficultySpotData. It builds one tab per open
	/// spot at index 1, marks reward-ready dots, and sizes the list background.
	/// </summary>
	protected void SetDifficultyButton()
	{
		Stage_Difficulty_Data difficultyData = GStageHelper.GetDifficultyData(WorldMapController.Instance.DifficultySpotData);
		// The label, chapter and icon are set only for a valid entry with an ID above zero.
		// Otherwise the previous texts stay as they were.
		if (difficultyData != null && (int)difficultyData.ID > 0)
		{
			this.mPageWorldMap.SpotDifficultyToggle.Label = M2Util.OutputString(difficultyData.STRING, StringType.NORMAL, true);
			this.mPageWorldMap.ChapterLabel.text = M2Util.OutputString(difficultyData.STR_CHAPTER, StringType.NORMAL, true);
			GUIHelper.SetSpotDifficulty(this.mPageWorldMap.SpotDifficultyIcon, null, difficultyData);
		}
		WorldMapController.Instance.UpdateSpotSkyIsle();
		// The summary dot starts hidden and is only turned back on below when another difficulty
		// has a reward ready.
		UIIndicatorHelper.SafeSetVisible(this.mPageWorldMap.DifficultyIndicator, false);
		this.mPageWorldMap.SortBG.height = this.mBasicSortBgHeight;
		List<Spot_Data> list;
		// Each entry in this list is one difficulty of the first spot, and tab i shows list[i].
		// Tabs past the end of the list are hidden.
		if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, 1, out list))
		{
			for (int i = 0; i < this.mPageWorldMap.SpotDifficultyTabs.Length; i++)
			{
				if (i >= list.Count)
				{
					this.mPageWorldMap.SpotDifficultyTabs[i].gameObject.SetActive(false);
				}
				else
				{
					this.mPageWorldMap.SpotDifficultyTabs[i].gameObject.SetActive(true);
					// This variable is declared inside the loop, so each tab's click closure
					// captures its own spot and not the last one.
					Spot_Data difficultySpotData = list[i];
					string difficult = list[i].DIFFICULTY;
					// The tab whose difficulty name matches the current difficulty is shown as
					// selected.
					this.mPageWorldMap.SpotDifficultyTabs[i].Value = difficult.Equals(difficultyData.NAME);
					// On a click the panel always closes. Tapping the current difficulty does
					// nothing more, and a spot that is not yet open shows the player's dialog and
					// stops. Otherwise the chosen spot becomes current, the tabs are rebuilt
					// through SetSpotId, and the camera moves.
					this.mPageWorldMap.SpotDifficultyTabs[i].EventListener.onClick = delegate(GameObject obj)
					{
						this.mPageWorldMap.SpotDifficultyToggle.Value = false;
						this.mPageWorldMap.SpotDifficultyPanel.SetActive(false);
						if ((int)difficultyData.ID == (int)difficultySpotData.ID)
						{
							return;
						}
						if (!Player.Instance.IsOpenSpotShowDialog((int)difficultySpotData.ID, true))
						{
							return;
						}
						this.SetSpotId((int)difficultySpotData.ID);
						WorldMapController.Instance.SpotDifficultyCamera();
					};
					UIIndicatorHelper.SafeSetVisible(this.mPageWorldMap.DifficultyIndicators[i], false);
					List<Spot_Data> spotList;
					// Reward dots are checked only on tabs that are not selected, so the current
					// difficulty never lights its own dot here.
					if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.DIFFICULTY, difficult, out spotList) && !this.mPageWorldMap.SpotDifficultyTabs[i].Value)
					{
						// Every star-reward level j is tried for every open spot of that
						// difficulty. A box in OPEN_READY lights both this tab's dot and the
						// summary dot. The break ends only the spot loop for that level.
						for (int j = 0; j < M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT.Count; j++)
						{
							for (int k = 0; k < spotList.Count; k++)
							{
								Spot_Data openSpotData;
								if (GStageHelper.TryGetOpenSpotData((int)spotList[k].ID, out openSpotData))
								{
									StageAccumulateData stageAccumulateData = new StageAccumulateData(openSpotData, j);
									if (stageAccumulateData.GetRewardState() == REWARD_BOX_STATE.OPEN_READY)
									{
										UIIndicatorHelper.SafeSetVisible(this.mPageWorldMap.DifficultyIndicators[i], true);
										UIIndicatorHelper.SafeSetVisible(this.mPageWorldMap.DifficultyIndicator, true);
										break;
									}
								}
							}
						}
					}
					// The background grows by one grid cell for every tab except the last. For
					// example, with three tabs and a cell height of 40, the height becomes 72 + 40
					// + 40 = 152.
					if (i + 1 != list.Count)
					{
						this.mPageWorldMap.SortBG.height += (int)this.mPageWorldMap.DifficultyGrid.cellHeight;
					}
				}
			}
		}
	}

	/// <summary>
	/// Resets the countdown and redraws it at once, then shows the boss icon of the open world boss
	/// stage. A stage id of 0 means no boss, and the icon is left untouched.
	/// </summary>
	protected void SetWolrdBossInfo()
	{
		this.mWorldBossLastUpdateRemainTime = -1;
		this.UpdateWolrdBossInfoTimer();
		if (Player.Instance.WorldBossOpenStageId == 0)
		{
			return;
		}
		Stage_Data dataByID = M2TableDB.Stage.GetDataByID(Player.Instance.WorldBossOpenStageId);
		SpawnData spawnData = ResourceMgr.LoadSpawnData(dataByID.SPAWN, false);
		if (spawnData != null)
		{
			// Uses the boss spawn event at index 0 and one random instance name from it. The icon
			// slot is cleared first, so it stays empty when no monster row matches the name.
			SpawnEventData bossSpawnEventData = SpawnDataUtil.GetBossSpawnEventData(spawnData, 0);
			if (bossSpawnEventData != null)
			{
				string randomSpawnInstanceName = SpawnDataUtil.GetRandomSpawnInstanceName(bossSpawnEventData);
				this.mPageWorldMap.WorldBossIcon.ResetSlot();
				if (!randomSpawnInstanceName.IsNullOrEmtpyOrZero())
				{
					Monster_Data dataByNAME = M2TableDB.Monster.GetDataByNAME(randomSpawnInstanceName);
					if (dataByNAME != null)
					{
						this.mPageWorldMap.WorldBossIcon.SetIconWithoutMask(dataByNAME.ICON);
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows, hides and fills the world boss banner from the player's boss state. It runs every
	/// frame from Update and once from SetWolrdBossInfo.
	/// </summary>
	protected void UpdateWolrdBossInfoTimer()
	{
		// The banner belongs only to the spot root view, so every other view hides it.
		if (WorldMapController.Instance.TargetType != WorldMapTargetType.SpotRoot)
		{
			this.mPageWorldMap.WorldBossInfoRoot.SafeSetActive(false);
			return;
		}
		TimeSpan timeSpan = TimeSpan.Zero;
		// While waiting for the boss to open, the countdown is time until open. In every other
		// state it is time until close.
		if (Player.Instance.CurrentWorldBossStateType == BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN_WAIT)
		{
			timeSpan = Player.Instance.GetWorldBossOpenRemainTime();
		}
		else
		{
			timeSpan = Player.Instance.GetWorldBossCloseRemainTime();
		}
		BasePlayer.WORLD_BOSS_STATE_TYPE currentWorldBossStateType = Player.Instance.CurrentWorldBossStateType;
		switch (currentWorldBossStateType)
		{
		// CLOSE hides the banner and stops. OPEN_WAIT shows the "ready" label without the enter
		// button, and OPEN shows the "open" label with the enter button.
		case BasePlayer.WORLD_BOSS_STATE_TYPE.CLOSE:
			this.mPageWorldMap.WorldBossInfoRoot.SafeSetActive(false);
			return;
		case BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN_WAIT:
			this.mPageWorldMap.WorldBossInfoRoot.SafeSetActive(true);
			this.mPageWorldMap.WorldBossOpenLabel.SafeSetActive(false);
			this.mPageWorldMap.WorldBossOpenReadyLabel.SafeSetActive(true);
			this.mPageWorldMap.WorldBossListener.SafeSetActive(false);
			break;
		case BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN:
			this.mPageWorldMap.WorldBossInfoRoot.SafeSetActive(true);
			this.mPageWorldMap.WorldBossOpenLabel.SafeSetActive(true);
			this.mPageWorldMap.WorldBossOpenReadyLabel.SafeSetActive(false);
			this.mPageWorldMap.WorldBossListener.SafeSetActive(true);
			break;
		}
		// The comparison runs against the stored whole seconds, so labels and the enter indicator
		// are rewritten only when this test fails.
		if (this.mWorldBossLastUpdateRemainTime == timeSpan.TotalSeconds)
		{
			return;
		}
		this.mWorldBossLastUpdateRemainTime = (int)timeSpan.TotalSeconds;
		this.mPageWorldMap.WorldBossEnterIndicator.SetVisible(Player.Instance.IsWorldBossOpen(false));
		// Hours are not wrapped at 24, and minutes are the remainder within the hour. For example,
		// 2 h 35 m 10 s gives 2 and 155 % 60 = 35, and 27 h 5 m gives 27 and 5.
		int totalHours = (int)timeSpan.TotalHours;
		int num = (int)timeSpan.TotalMinutes % 60;
		if (timeSpan.TotalSeconds > 0.0)
		{
			if (Player.Instance.CurrentWorldBossStateType == BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN_WAIT)
			{
				this.mPageWorldMap.WorldBossOpenReadyLabel.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_OPEN_READY_DESC, new object[]
				{
					totalHours,
					num
				});
			}
			else
			{
				this.mPageWorldMap.WorldBossOpenLabel.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_OPEN_DESC, new object[]
				{
					totalHours,
					num
				});
			}
		}
		else if (Player.Instance.CurrentWorldBossStateType == BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN_WAIT)
		{
			this.mPageWorldMap.WorldBossOpenReadyLabel.text = M2Util.OutputString(M2StrID.WORLD_MAP_WORLD_BOSS_START, StringType.UI, true);
		}
		else
		{
			this.mPageWorldMap.WorldBossInfoRoot.SafeSetActive(false);
		}
	}

	/// <summary>
	/// Makes the given spot the current difficulty only if it is open. The tabs are rebuilt either
	/// way.
	/// </summary>
	protected void SetSpotId(int id)
	{
		Spot_Data worldMapSpotData;
		if (GStageHelper.TryGetOpenSpotData(id, out worldMapSpotData))
		{
			WorldMapController.Instance.DifficultySpotData = worldMapSpotData;
		}
		this.SetDifficultyButton();
	}

	public override void UpdateCheck()
	{
		// Periodic checks are skipped while any of these singletons is missing.
		if (WorldMgr.Instance == null || GGameServer.Instance == null || WorldMgr.Instance == null || NotifyMgr.Instance == null)
		{
			return;
		}
		base.UpdateCheck();
		this.CheckQuestIndicator();
		this.CheckGuildIndicator();
		// The battlefield guild count is requested only while the spot root isles are shown. Its
		// answer just refreshes those isles.
		if (WorldMapController.Instance.TargetType == WorldMapTargetType.SpotRoot)
		{
			this.CheckBattleFieldRankGuildInfo();
		}
	}

	private void CheckQuestIndicator()
	{
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.QUEST);
	}

	/// <summary>
	/// Guildless players have both guild flags cleared locally. Members and deputy masters ask the
	/// server, and GuildNewMarkAnsPacketHandler applies the answer. Any other position neither
	/// sends nor clears anything.
	/// </summary>
	private void CheckGuildIndicator()
	{
		GuildPosition guildPosition = this.mPlayerData.GuildPosition;
		switch (guildPosition)
		{
		case GuildPosition.NONE:
			IndicatorMgr.Instance.HasNotHelpedMember = false;
			IndicatorMgr.Instance.HasWantJoin = false;
			break;
		case GuildPosition.MEMBER:
		case GuildPosition.DEPUTY_MASTER:
		{
			CGGuildNewMarkReqPacket packet = new CGGuildNewMarkReqPacket();
			GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
			break;
		}
		}
	}

	private void CheckBattleFieldRankGuildInfo()
	{
		CGLoadBattleFieldSpotGuildCountReqPacket packet = new CGLoadBattleFieldSpotGuildCountReqPacket();
		GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
	}

	/// <summary>
	/// Below the dispatch open level a one-button notice names the required level. Otherwise the
	/// dispatch page is pushed.
	/// </summary>
	private void OnClickDispatch(GameObject obj)
	{
		if (!GDispatchHelper.IsDispatchOpen((short)Player.Instance.TownLevel))
		{
			SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.POPUP_DISPATCH_ENTER_LEVEL, new object[]
			{
				GDispatchHelper.DispatchOpenLevel()
			}), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
			NotifyMgr.Instance.AddNotifyData(data);
			return;
		}
		M2.UI.PushAdditivePage(UIPageKind.Page_Dispatch_Main, null);
	}

	private void OnClickDispatchClose()
	{
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, this.mPageWorldMap.ScrollArea);
		this.UpdateUI();
	}

	/// <summary>
	/// Entry needs the configured stage to be cleared. If the tower data reports a reset, fresh
	/// info is requested and AbyssalInfoAnsPacketHandler does the camera move. Otherwise the move
	/// happens here at once.
	/// </summary>
	private void OnClickAbyssalTower(GameObject obj)
	{
		Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ABYSSAL_TOWER_REQUIRE_STAGE);
		if (!Player.Instance.IsClearStage((int)dataByNAME.ID))
		{
			SystemDialogData data = new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, new object[]
			{
				GStageHelper.GetStageNameWithDifficulty((int)dataByNAME.ID)
			}), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
			NotifyMgr.Instance.AddNotifyData(data);
			return;
		}
		if (Player.Instance.AbyssalTowerData.IsReset())
		{
			CGAbyssalInfoReqPacket packet = new CGAbyssalInfoReqPacket();
			GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
		}
		else
		{
			// This callback is stored for the AbyssalTower target with SetEndUIFunction and opens
			// the tower info when that target's camera move ends.
			Action<PageWorldMap> onEndCameraFunction = delegate(PageWorldMap mPageWorldMap)
			{
				this.ShowAbyssalTowerInfo();
			};
			WorldMapController.Instance.SetTargetType(WorldMapTargetType.AbyssalTower, true);
			WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.AbyssalTower, this.mPageWorldMap.ScrollArea);
			this.SetEndUIFunction(WorldMapTargetType.AbyssalTower, onEndCameraFunction);
			this.UpdateUI();
		}
	}

	private void OnClickLandRootShortcut(GameObject obj)
	{
		// The land event request is sent with no answer callback, and the camera moves without
		// waiting for it.
		CGLoadMyLandEventReqPacket packet = new CGLoadMyLandEventReqPacket();
		GGameServer.Instance.Send(packet, null, null, null, -1, true);
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.LandRoot, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.LandRoot, this.mPageWorldMap.ScrollArea);
		this.UpdateUI();
	}

	/// <summary>
	/// The tapped object sits under a UISkyIsleInfo whose isle is taken to be a spot isle. The
	/// spot's index drives the camera, and its id drives the open check.
	/// </summary>
	private void OnClickSpot(GameObject obj)
	{
		Spot_Data worldMapSpotData;
		UISkyIsleInfo componentInParent = obj.GetComponentInParent<UISkyIsleInfo>();
		M2SpotSkyIsle m2SpotSkyIsle = componentInParent.SkyIsle as M2SpotSkyIsle;
		int spotIndex = m2SpotSkyIsle.SpotIndex;
		int spotId = m2SpotSkyIsle.SpotId;
		// A closed spot shows the player's own dialog, and the move stops.
		if (!this.mPlayerData.IsOpenSpotShowDialog(spotId, true))
		{
			return;
		}
		if (!GStageHelper.TryGetOpenSpotData(spotId, out worldMapSpotData))
		{
			return;
		}
		Action<PageWorldMap> onEndCameraFunction = delegate(PageWorldMap mPageWorldMap)
		{
			this.ShowNormalSpotInfo((int)worldMapSpotData.ID);
		};
		// SpotIndex is set before the target type and camera calls, which read or follow that
		// index.
		WorldMapController.Instance.SpotIndex = spotIndex;
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.Spot, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Spot, spotIndex, this.mPageWorldMap.ScrollArea);
		this.SetEndUIFunction(WorldMapTargetType.Spot, onEndCameraFunction);
		this.UpdateUI();
	}

	private void ShowNormalSpotInfo(int spotId)
	{
		// Closing the spot info page runs OnClickStageClose with no object.
		PageWorldMapNormalSpotInfo.PageData data = new PageWorldMapNormalSpotInfo.PageData(spotId, delegate
		{
			this.OnClickStageClose(null);
		}, true);
		M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo, data);
	}

	private void ShowWorldBossSpotInfo(GCWorldBossInfoAnsPacket packet)
	{
		// Passes the boss stage id and the damage and rank values from the server answer into the
		// world boss info page.
		PageWorldMapWorldBossInfo.PageData data = new PageWorldMapWorldBossInfo.PageData(Player.Instance.WorldBossOpenStageId, new PageWorldMapWorldBossInfo.DisableDelegate(this.OnClickStageClose), packet.WorldBossCelDamage, packet.WorldBossDemDamage, packet.WorldBossGuildDamage, packet.WorldBossGuildRank, packet.WorldBossPrimaryDamage, packet.WorldBossPrimaryRank);
		M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_WorldBossStageInfo, data);
	}

	private void OnClickEventSpotRoot(GameObject obj)
	{
		// A failed check here shows its own dialog.
		if (!Player.Instance.CanAllOpenEventSpot(true))
		{
			return;
		}
		int openEventSpotIndex = this.mPlayerData.GetOpenEventSpotIndex();
		// An index of zero or less means no event spot is open, and the player's dialog explains
		// why instead of moving the camera.
		if (openEventSpotIndex <= 0)
		{
			Player.Instance.IsOpenEventSpotIndexShowDialog(openEventSpotIndex, true, true);
			return;
		}
		Action<PageWorldMap> onEndCameraFunction = delegate(PageWorldMap mPageWorldMap)
		{
			this.ShowEventSpot(openEventSpotIndex);
		};
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.EventSpotRoot, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.EventSpotRoot, this.mPageWorldMap.ScrollArea);
		this.SetEndUIFunction(WorldMapTargetType.EventSpotRoot, onEndCameraFunction);
		this.UpdateUI();
	}

	public void ShowEventSpot(int spotIndex)
	{
		// Opens the event spot info page for the given index. Closing it runs
		// OnClickEventStageClose.
		PageWorldMapEventSpotInfo.EventSpotPageData data = new PageWorldMapEventSpotInfo.EventSpotPageData(spotIndex, 0, delegate
		{
			this.OnClickEventStageClose(null);
		}, false);
		M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_EventSpotInfo, data);
	}

	private void OnClickRaidRoot(GameObject obj)
	{
		// Anything but UNLOCK stops here, after the lock helper has shown its dialog.
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.RAID_STAGE, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
		{
			return;
		}
		// The raid view opens only when matching may be registered now. If not, that check shows
		// its own dialog.
		if (Player.Instance.CanRegisterMatching(true))
		{
			Action<PageWorldMap> onEndCameraFunction = delegate(PageWorldMap mPageWorldMap)
			{
				this.ShowRaidInfo();
			};
			WorldMapController.Instance.SetTargetType(WorldMapTargetType.RaidRoot, true);
			WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.RaidRoot, this.mPageWorldMap.ScrollArea);
			this.SetEndUIFunction(WorldMapTargetType.RaidRoot, onEndCameraFunction);
			this.UpdateUI();
		}
	}

	private void OnClickRaid(GameObject obj)
	{
	}

	private void OnClickPvpRoot(GameObject obj)
	{
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.PvpRoot, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.PvpRoot, this.mPageWorldMap.ScrollArea);
		this.UpdateUI();
	}

	private void OnClickRealTimePvpRoot(GameObject obj)
	{
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.RealTimePvpRoot, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.RealTimePvpRoot, this.mPageWorldMap.ScrollArea);
		this.UpdateUI();
	}

	private void OnClickPvp(GameObject obj)
	{
		// Additive pages are cleared before the check, so they are gone even when town battle is
		// not enabled.
		M2.UI.ClearAdditivePage();
		if (Player.Instance.IsTownBattleEnable(true))
		{
			PageTownBattle.PageInfo data = new PageTownBattle.PageInfo(null, PageTownBattle.TabType.TOWNBATTLE_TAB);
			M2.UI.PushAdditivePage(UIPageKind.Page_TownBattle, data);
		}
	}

	/// <summary>
	/// The order is: rank-calculation period, required stage, event open time, then matching. Each
	/// failing check shows its own dialog. On success a single room is requested, and the page
	/// opens from the party-room answer handler.
	/// </summary>
	private void OnClickRealTimePvp(GameObject obj)
	{
		if (this.mPlayerData.IsCalculateRankTime(true, StageType.REALTIME_PVP))
		{
			return;
		}
		Stage_Data realtimeMatchStageTableData = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.SINGLE);
		if (!this.mPlayerData.IsClearStageShowDialog(realtimeMatchStageTableData.REQUIRE_STAGE, true))
		{
			return;
		}
		if (!this.mPlayerData.CheckPvpEventTimeDataAndOpenTime(StageType.REALTIME_PVP, true))
		{
			return;
		}
		if (Player.Instance.CanRegisterMatching(true))
		{
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.SINGLE, (int)realtimeMatchStageTableData.ID);
		}
	}

	private void OnClickRealTimePvp3vs3(GameObject obj)
	{
		// Same checks as the single version, but the required stage is tested before the
		// rank-calculation period.
		Stage_Data realtimeMatchStageTableData = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.PARTY);
		if (!this.mPlayerData.IsClearStageShowDialog(realtimeMatchStageTableData.REQUIRE_STAGE, true))
		{
			return;
		}
		if (this.mPlayerData.IsCalculateRankTime(true, StageType.PARTY_PVP))
		{
			return;
		}
		if (!this.mPlayerData.CheckPvpEventTimeDataAndOpenTime(StageType.PARTY_PVP, true))
		{
			return;
		}
		if (Player.Instance.CanRegisterMatching(true))
		{
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.PARTY, (int)realtimeMatchStageTableData.ID);
		}
	}

	private void OnClickAsyncPvp(GameObject obj)
	{
		// This matching check ignores open times. The party setting page opens in async 1v1 mode
		// only after the required stage is cleared.
		if (Player.Instance.CanRegisterMatchingWithoutTime(true))
		{
			Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_1VS1_PVP);
			if (!this.mPlayerData.IsClearStageShowDialog(dataByNAME.REQUIRE_STAGE, true))
			{
				return;
			}
			PagePartySetting.AsyncBattlePageData data = PagePartySetting.AsyncBattlePageData.CreateAsyncPvP1Data();
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
		}
	}

	private void OnClickAsyncPvp3vs3(GameObject obj)
	{
		// The 3v3 version of the async flow above, with its own configured stage and page data.
		if (Player.Instance.CanRegisterMatchingWithoutTime(true))
		{
			Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_3VS3_PVP);
			if (!this.mPlayerData.IsClearStageShowDialog(dataByNAME.REQUIRE_STAGE, true))
			{
				return;
			}
			PagePartySetting.AsyncBattlePageData data = PagePartySetting.AsyncBattlePageData.CreateAsyncPvP3Data();
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
		}
	}

	/// <summary>
	/// Needs a guild. It is blocked during rank calculation. During selection time it opens the
	/// selection page, and during play time it needs a selected spot. Outside both periods it shows
	/// an error.
	/// </summary>
	private void OnClickBattleField(GameObject obj)
	{
		if (Player.Instance.GuildId > 0L)
		{
			if (Player.Instance.IsCalculateRankTime(true, StageType.BATTLEFIELD))
			{
				return;
			}
			if (M2TablesExt.IsBattleFieldSelectTime())
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_BattleFieldSelect, null);
			}
			else if (M2TablesExt.IsBattleFieldPlayTime())
			{
				int battleFieldSelectSpotIndex = Player.Instance.GetBattleFieldSelectSpotIndex();
				// A spot index of 0 means no spot is selected yet. A random spot is requested, and
				// the answer handler calls this method again.
				if (battleFieldSelectSpotIndex == 0)
				{
					CGSelectRandomBattleFieldReqPacket packet = new CGSelectRandomBattleFieldReqPacket();
					GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
				}
				else if (Player.Instance.CanRegisterMatching(true))
				{
					Action<PageWorldMap> onEndCameraFunction = delegate(PageWorldMap mPageWorldMap)
					{
						this.ShowBattleFieldInfo();
					};
					WorldMapController.Instance.SetTargetType(WorldMapTargetType.BattleField, true);
					WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.BattleField, this.mPageWorldMap.ScrollArea);
					this.SetEndUIFunction(WorldMapTargetType.BattleField, onEndCameraFunction);
					this.UpdateUI();
				}
			}
			else
			{
				NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.BATTLE_FIELD_NOT_FIND_OPEN_DATA, false);
			}
		}
		else
		{
			// Players without a guild get a one-button notice instead.
			SystemDialogData.Create(M2StrID.BATTLE_FIELD_NEED_GUILD, DialogButtonType.ONE_BUTTON).Show(false);
		}
	}

	private void OnClickTroubledAreas(GameObject obj)
	{
	}

	private void OnClickRankRobPvp(GameObject obj)
	{
		// Needs the required stage first, then the rank-rob account check, and only then opens the
		// rank page on the rank-rob battle tab.
		Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);
		if (!Player.Instance.IsClearStageShowDialog(dataByNAME.REQUIRE_STAGE, true))
		{
			return;
		}
		if (!Player.Instance.IsRankRobEnable())
		{
			SystemDialogData data = new SystemDialogData(M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ACCOUNT, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true);
			NotifyMgr.Instance.AddNotifyData(data);
			return;
		}
		M2.UI.PushAdditivePage(UIPageKind.Page_Rank, new PageRank.PageData(RankTabType.RANK_ROB, RankSubTabType.RANK_ROB_BATTLE, true, true));
	}

	private void OnClickGuildWarSkyIsle(GameObject obj)
	{
		// Checks the guild war lock, then guild membership. The info request is sent with no
		// answer callback.
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD_WAR, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
		{
			return;
		}
		if (Player.Instance.GuildId <= 0L)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.NOT_JOINED_GUILD, false);
			return;
		}
		GGameServer.Instance.Send(new CGGuildWarInfoDataReqPacket(), null, null, null, -1, true);
	}

	private void OnClickWorldShortcut(GameObject obj)
	{
		// Tapping the shortcut for the view already shown does nothing, so the camera and UI are
		// not reset.
		if (WorldMapController.Instance.TargetType == WorldMapTargetType.Main)
		{
			return;
		}
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.Main, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Main, this.mPageWorldMap.ScrollArea);
		this.UpdateUI();
	}

	private void OnClickSpotRootShortcut(GameObject obj)
	{
		if (WorldMapController.Instance.TargetType == WorldMapTargetType.SpotRoot)
		{
			return;
		}
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.SpotRoot, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.SpotRoot, this.mPageWorldMap.ScrollArea);
		this.UpdateUI();
	}

	/// <summary>
	/// Calls SetWorldBossInfo, which is a different method from SetWolrdBossInfo in this class.
	/// </summary>
	public void OnClickWorldBossEnter(GameObject obj)
	{
		this.SetWorldBossInfo();
	}

	private void OnClickSpotDifficult(GameObject obj)
	{
		// Flips the toggle and then makes the panel match it, so the two never disagree.
		if (!this.mPageWorldMap.SpotDifficultyToggle.Value)
		{
			this.mPageWorldMap.SpotDifficultyToggle.Value = true;
		}
		else
		{
			this.mPageWorldMap.SpotDifficultyToggle.Value = false;
		}
		this.mPageWorldMap.SpotDifficultyPanel.SafeSetActive(this.mPageWorldMap.SpotDifficultyToggle.Value);
	}

	/// <summary>
	/// Base handling runs first. Each result inside the combined answer is then dispatched by
	/// packet id. Ids 262 and 1704 are consumed with no action, and unknown ids are skipped.
	/// </summary>
	protected override void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		base.HandlePacket(recvedPacket);
		GCRequestAnsPacket gCRequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < gCRequestAnsPacket.ResultList.Count; i++)
		{
			PacketBase packetBase = gCRequestAnsPacket.ResultList[i];
			switch (packetBase.PacketId)
			{
			case 261:
				this.LoadBattleFieldSpotGuildCountAnsPacketHandler(packetBase);
				break;
			case 262:
				break;
			case 263:
				this.SelectRandomBattleFieldAnsPacketHandler(packetBase);
				break;
			default:
				switch (packetBase.PacketId)
				{
				case 1703:
					this.GuildNewMarkAnsPacketHandler(packetBase);
					// Inside the loop, continue moves on to the next result and leaves the switch.
					continue;
				case 1704:
					continue;
				default:
					if (packetBase.PacketId == 7)
					{
						this.AbyssalInfoAnsPacketHandler(packetBase);
						continue;
					}
					if (packetBase.PacketId == 3866)
					{
						this.WorldBossInfoAnsPacketHandler(packetBase);
						continue;
					}
					continue;
				}
			}
		}
	}

	/// <summary>
	/// Copies both guild marks into the indicator manager. A GUILD indicator update is queued only
	/// when neither mark is set.
	/// </summary>
	private void GuildNewMarkAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGuildNewMarkAnsPacket gCGuildNewMarkAnsPacket = recvedPacket as GCGuildNewMarkAnsPacket;
		IndicatorMgr.Instance.HasNotHelpedMember = gCGuildNewMarkAnsPacket.Help;
		IndicatorMgr.Instance.HasWantJoin = gCGuildNewMarkAnsPacket.Join;
		if (!gCGuildNewMarkAnsPacket.Help && !gCGuildNewMarkAnsPacket.Join)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.GUILD);
		}
	}

	private void AbyssalInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalInfoAnsPacket gCAbyssalInfoAnsPacket = recvedPacket as GCAbyssalInfoAnsPacket;
		// The camera moves to the tower only when the info answer carries no error. On any error
		// nothing changes.
		if (gCAbyssalInfoAnsPacket.ErrorCode == ContentsErrorCode.NONE)
		{
			Action<PageWorldMap> onEndCameraFunction = delegate(PageWorldMap mPageWorldMap)
			{
				this.ShowAbyssalTowerInfo();
			};
			WorldMapController.Instance.SetTargetType(WorldMapTargetType.AbyssalTower, true);
			WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.AbyssalTower, this.mPageWorldMap.ScrollArea);
			this.SetEndUIFunction(WorldMapTargetType.AbyssalTower, onEndCameraFunction);
			this.UpdateUI();
		}
	}

	/// <summary>
	/// Zooms to the spot where the world boss is open. The answer is captured, so the info page
	/// shows its damage and rank values once the camera stops.
	/// </summary>
	public void WorldBossInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCWorldBossInfoAnsPacket packet = recvedPacket as GCWorldBossInfoAnsPacket;
		Action<PageWorldMap> onEndCameraFunction = delegate(PageWorldMap mPageWorldMap)
		{
			this.ShowWorldBossSpotInfo(packet);
		};
		WorldMapController.Instance.SpotIndex = Player.Instance.WorldBossOpenSpotIndex;
		WorldMapController.Instance.SetTargetType(WorldMapTargetType.Spot, true);
		WorldMapController.Instance.SetCamDataWorldMapScroll(WorldMapTargetType.Spot, Player.Instance.WorldBossOpenSpotIndex, this.mPageWorldMap.ScrollArea);
		this.SetEndUIFunction(WorldMapTargetType.Spot, onEndCameraFunction);
		this.UpdateUI();
	}

	private void SelectRandomBattleFieldAnsPacketHandler(PacketBase recvedPacket)
	{
		GCSelectRandomBattleFieldAnsPacket gCSelectRandomBattleFieldAnsPacket = recvedPacket as GCSelectRandomBattleFieldAnsPacket;
		// The battlefield flow runs again when a spot was just picked, or when the server says one
		// was already picked and reports a nonzero spot index. The null object is not used there.
		if (gCSelectRandomBattleFieldAnsPacket.ErrorCode == ContentsErrorCode.NONE || (gCSelectRandomBattleFieldAnsPacket.ErrorCode == ContentsErrorCode.BATTLE_FIELD_ALREADY_SELECTED && gCSelectRandomBattleFieldAnsPacket.SpotIndex != 0))
		{
			this.OnClickBattleField(null);
		}
	}

	/// <summary>
	/// Only redraws the spot isles. The answer's contents are not read here.
	/// </summary>
	private void LoadBattleFieldSpotGuildCountAnsPacketHandler(PacketBase recvedPacket)
	{
		WorldMapController.Instance.UpdateSpotSkyIsle();
	}

	private void RealtimeMatchCreatePartyRoomAnsPacketHandler(PacketBase recvedPacket)
	{
		// Only a successful answer with room data opens the party setting page in realtime mode. A
		// success with no room data logs an error and stops.
		GCRealtimeMatchCreatePartyRoomAnsPacket gCRealtimeMatchCreatePartyRoomAnsPacket = recvedPacket as GCRealtimeMatchCreatePartyRoomAnsPacket;
		if (gCRealtimeMatchCreatePartyRoomAnsPacket.ErrorCode == ContentsErrorCode.NONE)
		{
			if (gCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo == null)
			{
				Debug.LogError("GCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo is null.");
				return;
			}
			PagePartySetting.RealTimeBattlePageData data = PagePartySetting.RealTimeBattlePageData.CreateRealtimeData(gCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo);
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
		}
	}
}
