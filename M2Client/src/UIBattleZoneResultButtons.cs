/*
 * Drives the button bar shown on a battle result screen: Initialze copies the finished stage's id,
 * spot and type from Player, and SetButton hides every button, then turns on only those that fit
 * that stage type. Most click handlers first clear continuous battle and pass their real action to
 * CheckExpiredItem, which runs it at once or only after an expired-item check comes back from the
 * server. Server answers come back two ways: the packet handlers registered in Awake, and
 * HandlePacket, which splits a bundled answer and routes each part to a handler by packet id. The
 * Tower, land-event and world-boss flows request fresh data and finish their navigation inside
 * those handlers, so their outcome depends on fields such as mShowStageList, mIsRetryBtn and
 * mCheckItemExpirePostAction set before the request.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class UIBattleZoneResultButtons : MonoBehaviour
{
	/// <summary>
	/// Wires everything once per component. It registers focus targets, the three packet handlers
	/// (registered with this component as the owner), the ESC handler and every click delegate.
	/// Some listeners share a handler: ExitListener goes to the world map like WorldMapListener,
	/// MissionRetryListener retries and both MissionExit and MissionConfirm go to the lobby. The
	/// two indicators are placed inside their buttons here so SetButton only has to toggle their
	/// visibility.
	/// </summary>
	private void Awake()
	{
		UIFocusInfo.SetFocusInfo(this.LobbyListener, UIFocusKind.RESULT_TOWN_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.NextStageListener, UIFocusKind.RESULT_NEXT_STAGE_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.StageSelectListener, UIFocusKind.RESULT_STAGE_LIST_BUTTON, 0L, false);
		UIFocusInfo.SetFocusInfo(this.RetryListener, UIFocusKind.RESULT_RETRY_BUTTON, 0L, false);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_EnterStageAnsPacketId, new Action<PacketBase>(this.EnterStageAnsPacketHandler));
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_AbyssalEnterStageAnsPacketId, new Action<PacketBase>(this.AbyssalEnterStageAnsPacketHandler));
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_RealtimeMatchCreatePartyRoomAnsPacketId, new Action<PacketBase>(this.RealtimeMatchCreatePartyRoomAnsPacketHandler));
		ESCHandler.SetESCHandler(base.gameObject, new Func<bool>(this.HandleEsc));
		this.LobbyListener.onClick = new UIEventListener.VoidDelegate(this.OnClickLobby);
		this.OutpostListener.onClick = new UIEventListener.VoidDelegate(this.OnClickOutpost);
		this.WorldMapListener.onClick = new UIEventListener.VoidDelegate(this.OnClickWorldMap);
		this.StageSelectListener.onClick = new UIEventListener.VoidDelegate(this.OnClickStageSelect);
		this.RetryListener.onClick = new UIEventListener.VoidDelegate(this.OnClickRetry);
		this.ExitListener.onClick = new UIEventListener.VoidDelegate(this.OnClickWorldMap);
		this.NextStageListener.onClick = new UIEventListener.VoidDelegate(this.OnClickNextStage);
		this.HelpListener.onClick = new UIEventListener.VoidDelegate(this.OnClickHelp);
		this.DamageMeterListener.onClick = new UIEventListener.VoidDelegate(this.OnClickDamageMeter);
		this.ResearchListener.onClick = new UIEventListener.VoidDelegate(this.OnClickResearch);
		this.RematchListener.onClick = new UIEventListener.VoidDelegate(this.OnClickRematch);
		this.ReverseMatchListener.onClick = new UIEventListener.VoidDelegate(this.OnClickReverseMatch);
		this.MissionRetryListener.onClick = new UIEventListener.VoidDelegate(this.OnClickRetry);
		this.MissionExitListener.onClick = new UIEventListener.VoidDelegate(this.OnClickLobby);
		this.MissionConfirmListener.onClick = new UIEventListener.VoidDelegate(this.OnClickLobby);
		this.PracticeRetryListener.onClick = new UIEventListener.VoidDelegate(this.OnClickPracticeRetry);
		this.PracticeCommunityListener.onClick = new UIEventListener.VoidDelegate(this.OnClickPracticeCommunity);
		this.BackListener.onClick = new UIEventListener.VoidDelegate(this.OnClickBack);
		this.StageSelectIndicator.UpdateIndicatorPos(this.StageSelectListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		this.OutpostIndicator.UpdateIndicatorPos(this.OutpostListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
	}

	/// <summary>
	/// Registers the five main buttons with the auto-test system each time the panel is enabled,
	/// not only on first wake.
	/// </summary>
	private void OnEnable()
	{
		UIAutoTestButton.SetAutoTestButton(this.NextStageListener, AutoTestSystem.ButtonKind.BATTLEZONE_RESULT_BUTTONSET_NEXTSTAGE);
		UIAutoTestButton.SetAutoTestButton(this.WorldMapListener, AutoTestSystem.ButtonKind.BATTLEZONE_RESULT_BUTTONSET_WORLDMAP);
		UIAutoTestButton.SetAutoTestButton(this.RematchListener, AutoTestSystem.ButtonKind.BATTLEZONE_RESULT_BUTTONSET_REMATCH);
		UIAutoTestButton.SetAutoTestButton(this.LobbyListener, AutoTestSystem.ButtonKind.BATTLEZONE_RESULT_BUTTONSET_TOWN);
		UIAutoTestButton.SetAutoTestButton(this.ResearchListener, AutoTestSystem.ButtonKind.BATTLEZONE_RESULT_BUTTONSET_RESEARCH);
	}

	/// <summary>
	/// Drops the glow effect that SetButton may have spawned on the next-stage button so it does
	/// not outlive the panel; SetButton spawns it again on the next setup.
	/// </summary>
	private void OnDisable()
	{
		UIMgr.DespawnFocusFx<UIFocusFx>(ref this.NextStageListenerFx);
	}

	/// <summary>
	/// Returns false while the panel object is inactive, so ESC is not taken by a hidden result
	/// screen; otherwise it runs the same path as the back button and returns true.
	/// </summary>
	private bool HandleEsc()
	{
		if (!base.gameObject.activeSelf)
		{
			return false;
		}
		// OnClickBack ignores its GameObject argument, so passing null is enough.
		this.OnClickBack(null);
		return true;
	}

	/// <summary>
	/// Must run before the buttons are used: it snapshots the stage id, spot id and stage type from
	/// Player, since the handlers switch on these copies and they default to zero otherwise. The
	/// two flags and the stored post action are reset so a reused panel does not keep the Tower,
	/// land-event or expired-item state of the previous result.
	/// </summary>
	public void Initialze()
	{
		this.ResultStageId = Player.Instance.CurrentPartyStageId;
		this.ResultSpotId = Player.Instance.CurrentPartySpotId;
		this.ResultStageType = Player.Instance.CurrentStageType;
		this.mShowStageList = true;
		this.mIsRetryBtn = false;
		this.mCheckItemExpirePostAction = null;
		// Called last because it reads the three fields set just above.
		this.SetButton();
	}

	/// <summary>
	/// Rebuilds the button set from ResultStageType. Every optional button and label is first
	/// turned off or cleared, so only the case for the current type decides what shows; a type not
	/// listed keeps just town, outpost and an unlabelled world-map button. Afterwards the glow
	/// effect follows the next-stage button's final state and the grid is repositioned, because
	/// active children have changed.
	/// </summary>
	private void SetButton()
	{
		// The town button is hidden only when the TOWN content lock is in the HIDE state; other
		// lock states still show it.
		this.LobbyListener.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.TOWN) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
		this.OutpostListener.SafeSetActive(true);
		this.OutpostIndicator.SafeSetVisible(IndicatorMgr.Instance.IsQuestOutPostEnable() || IndicatorMgr.Instance.IsQuestOutPostAccumulateRewardEnable());
		this.WorldMapListener.SafeSetActive(true);
		this.WorldMapLabel.text = string.Empty;
		this.StageSelectListener.SafeSetActive(false);
		this.StageSelectIndicator.SafeSetVisible(false);
		this.RetryListener.SafeSetActive(false);
		this.NextStageListener.SafeSetActive(false);
		this.HelpListener.SafeSetActive(false);
		this.DamageMeterListener.SafeSetActive(false);
		this.ResearchListener.SafeSetActive(false);
		this.RetryRemainCount.text = string.Empty;
		this.RetryRemainRoot.SafeSetActive(false);
		this.RematchListener.SafeSetActive(false);
		this.ReverseMatchListener.SafeSetActive(false);
		this.MatchListenerLabel.text = string.Empty;
		this.ExitListener.SafeSetActive(false);
		this.LandEventEnd.SetActive(false);
		this.MissionExitListener.SafeSetActive(false);
		this.MissionRetryListener.SafeSetActive(false);
		this.MissionConfirmListener.SafeSetActive(false);
		this.PracticeRetryListener.SafeSetActive(false);
		this.PracticeCommunityListener.SafeSetActive(false);
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.NORMAL:
			this.StageSelectListener.SafeSetActive(true);
			this.RetryListener.SafeSetActive(true);
			// Next stage shows only for a cleared stage whose next normal stage id differs from
			// its own, so a stage whose next id maps back to itself shows no next button.
			this.NextStageListener.SafeSetActive(GStageHelper.IsClearStage(this.ResultStageId) && GStageHelper.GetNextStageIdByNormalStage(this.ResultStageId) != this.ResultStageId);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_STAGE);
			// Lights the stage-select indicator when any star-reward box of this spot is ready to
			// open. Each index from 0 to SPOT_STAR_REWARD_COUNT.Count - 1 is checked and the loop
			// stops at the first OPEN_READY box; if the spot is not open, or the list is empty,
			// the flag stays false.
			bool flag = false;
			for (int i = 0; i < M2SharedConfig.Instance.SPOT_STAR_REWARD_COUNT.Count; i++)
			{
				Spot_Data spot_Data;
				if (GStageHelper.TryGetOpenSpotData(this.ResultSpotId, out spot_Data))
				{
					StageAccumulateData stageAccumulateData = new StageAccumulateData(spot_Data, i);
					if (stageAccumulateData.GetRewardState() == REWARD_BOX_STATE.OPEN_READY)
					{
						flag = true;
						break;
					}
				}
			}
			this.StageSelectIndicator.SafeSetVisible(flag);
			break;
		case StageType.EVENT:
		case StageType.CO_OP:
			this.StageSelectListener.SafeSetActive(true);
			this.RetryListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		case StageType.EPICHERO:
			this.StageSelectListener.SafeSetActive(true);
			this.RetryListener.SafeSetActive(true);
			// Epic hero results have no world-map button, so the label is left empty.
			this.WorldMapListener.SafeSetActive(false);
			break;
		case StageType.TOWER:
			// Once CurClearLevel reaches ABYSSAL_TOWER_MAX_FLOOR neither tower button shows. Below
			// that, a STAGEFAILLOSS finish shows the next-stage button and any other finish reason
			// shows retry; all three paths go to the same tower logic in NextStage, Retry and
			// StageSelect.
			if (Player.Instance.AbyssalTowerData.CurClearLevel < M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR)
			{
				if (GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.STAGEFAILLOSS)
				{
					this.NextStageListener.SafeSetActive(true);
				}
				else
				{
					this.RetryListener.SafeSetActive(true);
				}
			}
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		// Retry and help start visible but are only provisional: the land-event request sent here
		// answers later through HandlePacket, and UpdateLandEventData then shows the clear count
		// and may swap retry for the exit button and end marker. mIsRetryBtn is false at this
		// point, so that answer takes the count branch.
		case StageType.LANDEVENT:
			this.RetryRemainCount.text = string.Empty;
			this.RetryListener.SafeSetActive(true);
			this.HelpListener.SafeSetActive(true);
			this.SendLandEventReqPacket();
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_LAND);
			break;
		// PVP3 offers a switch to the other realtime mode only while the REALTIME_MATCH lock is
		// OPEN; ReverseMatch then creates a TEAM room.
		case StageType.PVP3:
			this.RematchListener.SafeSetActive(true);
			if (GContentLockHelper.GetContentsLockType(ContentsLock.REALTIME_MATCH) == GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
			{
				this.ReverseMatchListener.SafeSetActive(true);
				this.MatchListenerLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_REAL_TIME_PVP);
			}
			this.DamageMeterListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		// The mirror of the PVP3 case: the switch depends on the REALTIME_MATCH_3VS3 lock and
		// ReverseMatch then creates a TEAM_3VS3 room.
		case StageType.PVP:
			this.RematchListener.SafeSetActive(true);
			if (GContentLockHelper.GetContentsLockType(ContentsLock.REALTIME_MATCH_3VS3) == GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
			{
				this.ReverseMatchListener.SafeSetActive(true);
				this.MatchListenerLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_REALTIMEPVP3VS3);
			}
			this.DamageMeterListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		// The community button is hidden only when PRACTICE_PARTY is in the HIDE state; for other
		// non-open states it stays visible and PracticeCommunity shows the lock dialog on click.
		case StageType.PRACTICE_PVP:
		{
			this.PracticeRetryListener.SafeSetActive(true);
			bool flag2 = GContentLockHelper.GetContentsLockType(ContentsLock.PRACTICE_PARTY) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
			this.PracticeCommunityListener.SafeSetActive(!flag2);
			this.DamageMeterListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		}
		// A town battle result splits on the current town battle type: practice gets the practice
		// retry and community buttons and a town-map label, other town battles get the research
		// button.
		case StageType.MYROOM:
			if (GBattleZoneHelper.CurrentTownBattleType == TownBattleType.PRACTICE)
			{
				this.PracticeRetryListener.SafeSetActive(true);
				bool flag3 = GContentLockHelper.GetContentsLockType(ContentsLock.PRACTICE_PARTY) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
				this.PracticeCommunityListener.SafeSetActive(!flag3);
				this.WorldMapLabel.text = M2Util.OutputString(M2StrID.TOWN_TOWNMAP_LABEL);
			}
			else
			{
				this.ResearchListener.SafeSetActive(true);
				this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			}
			break;
		case StageType.ASYNC_PVP:
			this.RematchListener.SafeSetActive(true);
			this.DamageMeterListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_STAGE);
			break;
		// Missions hide town, outpost and world map and offer only mission buttons: a single
		// confirm when the stage was cleared, otherwise exit plus retry.
		case StageType.MISSION:
			this.LobbyListener.SafeSetActive(false);
			this.OutpostListener.SafeSetActive(false);
			this.WorldMapListener.SafeSetActive(false);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_STAGE);
			if (GStageHelper.IsClearStage(this.ResultStageId))
			{
				this.MissionConfirmListener.SafeSetActive(true);
			}
			else
			{
				this.MissionExitListener.SafeSetActive(true);
				this.MissionRetryListener.SafeSetActive(true);
			}
			break;
		case StageType.WORLDBOSS:
		{
			// With the world boss open, retry shows; when it is closed, the exit button shows
			// instead.
			bool flag4 = Player.Instance.IsWorldBossOpen(false);
			this.RetryListener.SafeSetActive(flag4);
			this.ExitListener.gameObject.SetActive(!flag4);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_STAGE);
			break;
		}
		case StageType.PVP3_ASYNC:
			this.ReverseMatchListener.SafeSetActive(true);
			this.MatchListenerLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_ASYNC_PVP);
			this.RematchListener.SafeSetActive(true);
			this.DamageMeterListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		case StageType.PVP1_ASYNC:
			this.ReverseMatchListener.SafeSetActive(true);
			this.MatchListenerLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_SKYISLE_ASYNC_PVP3VS3);
			this.RematchListener.SafeSetActive(true);
			this.DamageMeterListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		case StageType.RAID:
			this.StageSelectListener.SafeSetActive(true);
			this.RematchListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		case StageType.RAID_REBATTLE:
			this.RetryListener.SafeSetActive(true);
			this.DamageMeterListener.SafeSetActive(true);
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		case StageType.RUNE_DUNGEON:
		case StageType.UNION_COLOSSEUM:
		{
			this.WorldMapLabel.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_MAIN);
			break;
		}
		}
		// The glow is tied to the button's final state after the switch, so turning the next-stage
		// button off also despawns an effect left from an earlier setup.
		if (this.NextStageListener.gameObject.activeSelf)
		{
			GUIHelper.UpdateButtonFocusFx(this.NextStageListener, "UI_EFFECT@BUTTON_GLOW_18", ref this.NextStageListenerFx);
		}
		else
		{
			UIMgr.DespawnFocusFx<UIFocusFx>(ref this.NextStageListenerFx);
		}
		this.LeftButtonsGrid.RepositionImmediately();
	}

	/// <summary>
	/// Continues the Tower flow after StageSelect, Retry, NextStage or a fresh abyssal info answer.
	/// If the tower's daily id no longer matches the current one, a one-button dialog is shown
	/// whose confirm goes to the world map, and nothing else happens. Otherwise, with
	/// mShowStageList false, it opens party setup for the tower stage; with it true, it opens the
	/// abyssal spot info page instead.
	/// </summary>
	private void UpdateAbyssalInfo()
	{
		if (Player.Instance.AbyssalTowerData.DailyId != Player.Instance.CurrentAbyssalDailyId)
		{
			SystemDialogData systemDialogData = SystemDialogData.Create(M2StrID.PAGE_BATTLEZONERESULT_END_ABYSSALTOWER_DIALOGINFO, DialogButtonType.ONE_BUTTON);
			systemDialogData.SetPositiveListener(new UIEventListener.VoidDelegate(this.OnClickWorldMap));
			systemDialogData.Show(false);
			return;
		}
		if (!this.mShowStageList)
		{
			List<Spot_Data> list;
			Spot_Data spot_Data;
			// Takes the first spot of today's abyssal set. The stage to open is the entry of its
			// STAGE_ list at the index equal to CurClearLevel, so with CurClearLevel 2 the entry
			// at index 2, the third, is looked up by name. The party page gets spot 0 and that
			// stage's id.
			if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.ABYSSAL_SET, Player.Instance.AbyssalTowerData.GetDailyAbyssalSetId(), out list) && ((spot_Data = list[0]) != null))
			{
				string stageName = spot_Data.STAGE_[(int)Player.Instance.AbyssalTowerData.CurClearLevel];
				Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(stageName);
				PagePartySetting.PageData playerData = new PagePartySetting.PageData(0, (int)dataByNAME.ID);
				M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
				return;
			}
		}
		else
		{
			PageWorldMapAbyssalSpotInfo.PageData playerData2 = new PageWorldMapAbyssalSpotInfo.PageData(null, Player.Instance.AbyssalTowerData, null);
			M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_AbyssalSpotInfo, playerData2);
		}
	}

	/// <summary>
	/// Applies land-event data from either a load answer or a notify. Null data, or data for a
	/// sequence other than the party's current one, switches to the ended state: retry off, exit
	/// and end marker on. With mIsRetryBtn set, it moves on to party setup, or shows an error
	/// dialog if the event is no longer available; without it, it only refreshes the count and
	/// buttons.
	/// </summary>
	private void UpdateLandEventData(LandEventStageCln landEventData)
	{
		if (landEventData == null || landEventData.Sequence != Player.Instance.CurrentPartyLandEventSequence)
		{
			this.RetryListener.SafeSetActive(false);
			this.ExitListener.SafeSetActive(true);
			this.LandEventEnd.SafeSetActive(true);
			return;
		}
		if (this.mIsRetryBtn)
		{
			if (!GLandHelper.IsAvailableLandEvent(landEventData))
			{
				NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ERROR_ENTER_LANDEVENT_END), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true));
				return;
			}
			PagePartySetting.LandEventPageData playerData = new PagePartySetting.LandEventPageData(Player.Instance.CurrentPartyLandOwnerId, landEventData.TableId, (int)landEventData.LandEventLevel, GStageHelper.GetSpawnEventType(landEventData.Type), landEventData.Sequence);
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
			return;
		}
		else
		{
			// Count branch: the label shows ClearCount and the type's maximum, for example 2 and 5
			// as the two format arguments. With ClearCount 2 retry stays visible; with ClearCount
			// 0 or less retry hides and the exit button and end marker show.
			Player.Instance.LandEventHelpListImmUpdate = true;
			int num = landEventData.ClearCount;
			int maxLandEventClearCount = GLandHelper.GetMaxLandEventClearCount(landEventData.Type);
			this.RetryRemainRoot.SafeSetActive(true);
			this.RetryRemainCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_BATTLEZONERESULT_BUTTON_BOTTOM_COUNT_INFO, new object[]
			{
				num,
				maxLandEventClearCount
			});
			this.RetryListener.SafeSetActive(num > 0);
			this.ExitListener.SafeSetActive(num <= 0);
			this.LandEventEnd.SafeSetActive(num <= 0);
			return;
		}
	}

	/// <summary>
	/// Gate that every deferred click action goes through. The action is stored first because the
	/// server-check path runs it later from ExpireItemListNotifyPacketHandler. If the player
	/// already holds expired items, the expire list is shown and the action is not run here. If
	/// every equipped item is an expiring one, a check packet is sent and the action waits for its
	/// answer. Otherwise the action runs at once.
	/// </summary>
	private void CheckExpiredItem(Action action)
	{
		this.mCheckItemExpirePostAction = action;
		if (Player.Instance.HasExpiredItem())
		{
			Player.Instance.ItemExpireListAction();
			return;
		}
		if (GItemHelper.IsAllEquipExpireItem())
		{
			Player.Instance.SendCheckExpireItemPacket(new Action<RecvedPacketMessage>(this.HandlePacket));
			return;
		}
		Action action2 = this.mCheckItemExpirePostAction;
		if (action2 != null)
		{
			action2();
		}
	}

	/// <summary>
	/// Leaving for town ends continuous battle before anything else, even if the expired-item check
	/// then holds the move.
	/// </summary>
	private void OnClickLobby(GameObject obj)
	{
		GBattleZoneHelper.SetContinuousBattle(false, false);
		this.CheckExpiredItem(new Action(this.Lobby));
	}

	/// <summary>
	/// If the current town set is past its time period, the expiry is checked with the server first
	/// and ExpiredTownSetNotiPacketHandler decides whether the town loads; otherwise the town loads
	/// directly.
	/// </summary>
	private void Lobby()
	{
		if (Player.Instance.IsOverTimePeriodTown((int)Player.Instance.TownSetId))
		{
			Player.Instance.SendCheckExpireTownPacket(new Action<RecvedPacketMessage>(this.HandlePacket));
			return;
		}
		this.LoadTown();
	}

	/// <summary>
	/// Only mission results pass a callback to the town load, one that pushes the mission quest
	/// page; other types pass null.
	/// </summary>
	private void LoadTown()
	{
		Action action = null;
		if (this.ResultStageType == StageType.MISSION)
		{
			action = delegate()
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission, null);
			};
		}
		PageTown.PageTownPlayerData playerData = new PageTown.PageTownPlayerData(action);
		WorldMgr.Instance.LoadTown(playerData, null);
	}

	private void OnClickOutpost(GameObject obj)
	{
		GBattleZoneHelper.SetContinuousBattle(false, false);
		this.CheckExpiredItem(new Action(this.Outpost));
	}

	/// <summary>
	/// Same mission callback as LoadTown, but the outpost is reached through TryLoginAndLoadOutpost
	/// rather than a plain town load.
	/// </summary>
	private void Outpost()
	{
		Action action = null;
		if (this.ResultStageType == StageType.MISSION)
		{
			action = delegate()
			{
				M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Mission, null);
			};
		}
		PageTown.PageTownPlayerData playerData = new PageTown.PageTownPlayerData(action);
		WorldMgr.Instance.TryLoginAndLoadOutpost(playerData);
	}

	private void OnClickPracticeRetry(GameObject obj)
	{
		this.CheckExpiredItem(new Action(this.PracticeRetry));
	}

	/// <summary>
	/// Town practice rebuilds a practice party setup against the stored town battle target's id. A
	/// practice PvP result instead sends a new practice request with -1 as the argument. Other
	/// types do nothing.
	/// </summary>
	private void PracticeRetry()
	{
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.MYROOM:
			if (GBattleZoneHelper.CurrentTownBattleType == TownBattleType.PRACTICE)
			{
				PageBaseData playerData = PagePartySetting.TownBattlePageData.CreatePracticeData((long)GBattleZoneHelper.TownBattleTarget.Id);
				M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
			}
			break;
		case StageType.PRACTICE_PVP:
			GBattleZoneHelper.SendPracticePvPReqPacket(-1L);
			break;
		}
	}

	private void OnClickPracticeCommunity(GameObject obj)
	{
		this.CheckExpiredItem(new Action(this.PracticeCommunity));
	}

	/// <summary>
	/// The PRACTICE_PARTY lock is checked again on click; when it is not OPEN the lock dialog call
	/// handles it and nothing opens. Both practice results open the friend page on its practice
	/// tab, the town one only when the town battle type is practice.
	/// </summary>
	private void PracticeCommunity()
	{
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.PRACTICE_PARTY, false) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
		{
			return;
		}
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.MYROOM:
			if (GBattleZoneHelper.CurrentTownBattleType == TownBattleType.PRACTICE)
			{
				PageFriend.PageData playerData = new PageFriend.PageData(PageFriend.TabType.PRACTICE_TAB, false);
				M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, playerData);
			}
			break;
		case StageType.PRACTICE_PVP:
		{
			PageFriend.PageData playerData2 = new PageFriend.PageData(PageFriend.TabType.PRACTICE_TAB, false);
			M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, playerData2);
			break;
		}
		}
	}

	/// <summary>
	/// Used by the world-map button, the exit button and the tower daily-change dialog.
	/// </summary>
	private void OnClickWorldMap(GameObject obj)
	{
		this.CheckExpiredItem(new Action(this.WorldMap));
	}

	/// <summary>
	/// Picks where the world map opens: NORMAL, MISSION and WORLDBOSS open at the spot root,
	/// LANDEVENT at the land root, and every other type, including ones not listed, at Main. Town
	/// practice is the exception: it loads the town and pushes the town map, then returns without
	/// loading the world map.
	/// </summary>
	private void WorldMap()
	{
		GBattleZoneHelper.SetContinuousBattle(false, false);
		WorldMapTargetType type = WorldMapTargetType.Main;
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.NORMAL:
			type = WorldMapTargetType.SpotRoot;
			break;
		case StageType.EVENT:
		case StageType.PVP:
		case StageType.CO_OP:
		case StageType.EPICHERO:
		case StageType.PVP3:
		case StageType.PRACTICE_PVP:
			type = WorldMapTargetType.Main;
			break;
		case StageType.MYROOM:
			if (GBattleZoneHelper.CurrentTownBattleType == TownBattleType.PRACTICE)
			{
				Player.Instance.AddFirstTownEnter(TownType.Town);
				WorldMgr.Instance.LoadTown(new PageTown.PageTownPlayerData(delegate()
				{
					M2.UI.PushPage(UIPageKind.Page_TownMap_Main, new PageTownMap.PageTownMapPlayerData());
				}), null);
				return;
			}
			type = WorldMapTargetType.Main;
			break;
		case StageType.TOWER:
			type = WorldMapTargetType.Main;
			break;
		case StageType.LANDEVENT:
			type = WorldMapTargetType.LandRoot;
			// Land events also record a first town entry before the world map load.
			Player.Instance.AddFirstTownEnter(TownType.Town);
			break;
		case StageType.ASYNC_PVP:
		case StageType.PVP3_ASYNC:
		case StageType.PVP1_ASYNC:
		case StageType.RAID:
		case StageType.RUNE_DUNGEON:
		case StageType.UNION_COLOSSEUM:
			type = WorldMapTargetType.Main;
			break;
		case StageType.MISSION:
			type = WorldMapTargetType.SpotRoot;
			break;
		case StageType.WORLDBOSS:
			type = WorldMapTargetType.SpotRoot;
			break;
		}
		PageWorldMap.PageWorldMapPlayerData playerData = new PageWorldMap.PageWorldMapPlayerData(type);
		WorldMgr.Instance.LoadTownAndMoveWorldMap(type, playerData, null);
	}

	private void Character()
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, null);
	}

	/// <summary>
	/// The indicator is hidden on click, so it stays off until SetButton runs again.
	/// </summary>
	private void OnClickStageSelect(GameObject obj)
	{
		this.StageSelectIndicator.SafeSetVisible(false);
		GBattleZoneHelper.SetContinuousBattle(false, false);
		this.CheckExpiredItem(new Action(this.StageSelect));
	}

	/// <summary>
	/// Opens the spot info page that fits the stage type. EVENT and CO_OP open only when the spot
	/// is open and the event-open check passes, which shows its own dialog otherwise. A closed epic
	/// hero event gets a message instead of a page. PVP, PVP3 and LANDEVENT do nothing.
	/// </summary>
	private void StageSelect()
	{
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.EVENT:
		case StageType.CO_OP:
		{
			Spot_Data spot_Data;
			if (GStageHelper.TryGetOpenSpotData(Player.Instance.CurrentPartySpotId, out spot_Data) && Player.Instance.IsOpenEventSpotShowDialog((int)spot_Data.ID, true))
			{
				PageWorldMapEventSpotInfo.EventSpotPageData playerData = new PageWorldMapEventSpotInfo.EventSpotPageData((int)spot_Data.SPOT_INDEX, Player.Instance.CurrentPartySpotId, null, true);
				M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_EventSpotInfo, playerData);
			}
			break;
		}
		case StageType.EPICHERO:
			if (!Player.Instance.IsEpicHeroEventOpen())
			{
				SystemMessageData.Create(M2StrID.MESSAGE_EPIC_HERO_EVENT_CLOSED, SystemMessageType.NORMAL).Show(false);
			}
			else
			{
				PageWorldMapEpicHeroSpotInfo.PageData playerData4 = new PageWorldMapEpicHeroSpotInfo.PageData(Player.Instance.GetEpicHeroSpotTableId());
				M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_EpicHeroSpotInfo, playerData4);
			}
			break;
		case StageType.PVP:
		case StageType.PVP3:
			break;
		// Tower: mShowStageList is cleared so UpdateAbyssalInfo goes to party setup. If the tower
		// data reports a reset, fresh abyssal info is requested first and
		// AbyssalInfoAnsPacketHandler resumes the flow on a good answer.
		case StageType.TOWER:
			this.mShowStageList = false;
			if (Player.Instance.AbyssalTowerData.IsReset())
			{
				CGAbyssalInfoReqPacket packet = new CGAbyssalInfoReqPacket();
				GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
			}
			else
			{
				this.UpdateAbyssalInfo();
			}
			break;
		case StageType.LANDEVENT:
			break;
		case StageType.RAID:
		{
			PageRaidSpotInfo.PageData playerData2 = new PageRaidSpotInfo.PageData(Player.Instance.CurrentPartySpotId);
			M2.UI.PushAdditivePage(UIPageKind.Page_RaidSpotInfo, playerData2);
			break;
		}
		case StageType.NORMAL:
		{
			PageWorldMapNormalSpotInfo.PageData playerData3 = new PageWorldMapNormalSpotInfo.PageData(Player.Instance.CurrentPartySpotId, null, false);
			M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_NormalSpotInfo, playerData3);
			break;
		}
		}
	}

	private void OnClickRetry(GameObject obj)
	{
		GBattleZoneHelper.SetContinuousBattle(false, false);
		this.CheckExpiredItem(new Action(this.Retry));
	}

	/// <summary>
	/// Retry sends NORMAL, MISSION, EVENT, CO_OP and EPICHERO back to party setup for the current
	/// party spot and stage. The PvP, async and RAID types do nothing here.
	/// </summary>
	private void Retry()
	{
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.EVENT:
		case StageType.CO_OP:
		case StageType.EPICHERO:
		{
			PagePartySetting.PageData playerData = new PagePartySetting.PageData(Player.Instance.CurrentPartySpotId, Player.Instance.CurrentPartyStageId);
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
			break;
		}
		case StageType.PVP:
		case StageType.PVP3:
		case StageType.PRACTICE_PVP:
			break;
		// Same tower flow as in StageSelect: clear mShowStageList, then refresh abyssal info if
		// reset or continue directly.
		case StageType.TOWER:
			this.mShowStageList = false;
			if (Player.Instance.AbyssalTowerData.IsReset())
			{
				CGAbyssalInfoReqPacket packet = new CGAbyssalInfoReqPacket();
				GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
			}
			else
			{
				this.UpdateAbyssalInfo();
			}
			break;
		// Sets mIsRetryBtn before re-requesting the land event so that the answer goes on to party
		// setup instead of just refreshing the count. It stays set for the rest of this result,
		// because only Initialze clears it.
		case StageType.LANDEVENT:
			this.mIsRetryBtn = true;
			this.SendLandEventReqPacket();
			break;
		case StageType.NORMAL:
		case StageType.MISSION:
		{
			PagePartySetting.PageData playerData2 = new PagePartySetting.PageData(Player.Instance.CurrentPartySpotId, Player.Instance.CurrentPartyStageId);
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData2);
			break;
		}
		case StageType.ASYNC_PVP:
		case StageType.PVP3_ASYNC:
		case StageType.PVP1_ASYNC:
		case StageType.RAID:
			break;
		// World boss retry goes through the server: when the open check passes, an info request is
		// sent and WorldBossInfoAnsPacketHandler opens the party setup.
		case StageType.WORLDBOSS:
			if (Player.Instance.IsWorldBossOpenCheck(true))
			{
				CGWorldBossInfoReqPacket packet2 = new CGWorldBossInfoReqPacket();
				GGameServer.Instance.Send(packet2, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
				return;
			}
			break;
		// When the rank calculation check returns true the retry is dropped; otherwise the rank
		// page opens on its rob battle tab.
		case StageType.RAID_REBATTLE:
		{
			if (Player.Instance.IsCalculateRankTime(true, StageType.RAID_REBATTLE))
			{
				return;
			}
			PageRank.PageData playerData3 = new PageRank.PageData(RankTabType.RANK_ROB, RankSubTabType.RANK_ROB_BATTLE, true, true);
			M2.UI.PushAdditivePage(UIPageKind.Page_Rank, playerData3);
			break;
		}
		}
	}

	private void OnClickNextStage(GameObject obj)
	{
		GBattleZoneHelper.SetContinuousBattle(false, false);
		this.CheckExpiredItem(new Action(this.NextStage));
	}

	/// <summary>
	/// Only NORMAL and TOWER act; every other type falls through to a no-op.
	/// </summary>
	private void NextStage()
	{
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.NORMAL:
		{
			// Rechecks what SetButton checked, then stops on three further conditions: a next
			// stage id of 0 or less logs an error, and a next stage whose spot is not open or
			// whose spot type is not NORMAL just returns with no message.
			if (!GStageHelper.IsClearStage(this.ResultStageId))
			{
				break;
			}
			int nextStageIdByNormalStage = GStageHelper.GetNextStageIdByNormalStage(this.ResultStageId);
			if (nextStageIdByNormalStage <= 0)
			{
				Debug.LogErrorFormat("NextStageId Is 0 - CurrentstageId : {0}", new object[]
				{
					this.ResultStageId
				});
				return;
			}
			Stage_Data dataByID = M2TableDB.Stage.GetDataByID(nextStageIdByNormalStage);
			Spot_Data spot_Data;
			if (!GStageHelper.TryGetOpenSpotData(dataByID.SPOT, out spot_Data))
			{
				return;
			}
			if (spot_Data.SPOT_TYPE != "NORMAL")
			{
				return;
			}
			PagePartySetting.PageData playerData = new PagePartySetting.PageData((int)spot_Data.ID, (int)dataByID.ID);
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
			break;
		}
		case StageType.EVENT:
		case StageType.LANDEVENT:
		case StageType.CO_OP:
		case StageType.EPICHERO:
			break;
		case StageType.PVP:
		case StageType.PVP3:
		case StageType.PRACTICE_PVP:
			break;
		// Same tower flow as in StageSelect and Retry.
		case StageType.TOWER:
			this.mShowStageList = false;
			if (Player.Instance.AbyssalTowerData.IsReset())
			{
				CGAbyssalInfoReqPacket packet = new CGAbyssalInfoReqPacket();
				GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
			}
			else
			{
				this.UpdateAbyssalInfo();
			}
			break;
		case StageType.MYROOM:
			break;
		case StageType.ASYNC_PVP:
			break;
		case StageType.MISSION:
			break;
		case StageType.PVP3_ASYNC:
		case StageType.PVP1_ASYNC:
		case StageType.RAID:
		case StageType.RAID_REBATTLE:
		case StageType.RUNE_DUNGEON:
		case StageType.UNION_COLOSSEUM:
			break;
		case StageType.WORLDBOSS:
			break;
		}
	}

	/// <summary>
	/// The help button is gated on the PRACTICE_PARTY lock before the expired-item check, and
	/// LandHelp acts only for LANDEVENT results, opening the friend page on its help tab.
	/// </summary>
	private void OnClickHelp(GameObject obj)
	{
		if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.PRACTICE_PARTY, false) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
		{
			return;
		}
		this.CheckExpiredItem(new Action(this.LandHelp));
	}

	private void LandHelp()
	{
		StageType stageType = this.ResultStageType;
		if (stageType != StageType.LANDEVENT)
		{
			return;
		}
		PageFriend.PageData playerData = new PageFriend.PageData(PageFriend.TabType.HELP_TAB, false);
		M2.UI.PushAdditivePage(UIPageKind.Page_Friend_Main, playerData);
	}

	private void OnClickRematch(GameObject obj)
	{
		this.CheckExpiredItem(new Action(this.Rematch));
	}

	/// <summary>
	/// Repeats the same mode with no mode switch. Realtime types pass the event and open-time check
	/// and then the matching check, in that order, before a room request. PVP uses a TEAM room and
	/// PVP3 a TEAM_3VS3 room, each with the stage table id looked up for the result type. The async
	/// types open a party setup page instead. The room answer arrives in
	/// RealtimeMatchCreatePartyRoomAnsPacketHandler.
	/// </summary>
	private void Rematch()
	{
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.PVP:
		{
			if (!Player.Instance.CheckPvpEventTimeDataAndOpenTime(StageType.PVP, true))
			{
				return;
			}
			if (!Player.Instance.CanRegisterMatching(true))
			{
				return;
			}
			int realtimeMatchStageTableId = GPvpBattleHelper.GetRealtimeMatchStageTableId(this.ResultStageType);
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.TEAM, realtimeMatchStageTableId);
			break;
		}
		case StageType.PVP3:
		{
			if (!Player.Instance.CheckPvpEventTimeDataAndOpenTime(StageType.PVP3, true))
			{
				return;
			}
			if (!Player.Instance.CanRegisterMatching(true))
			{
				return;
			}
			int realtimeMatchStageTableId2 = GPvpBattleHelper.GetRealtimeMatchStageTableId(this.ResultStageType);
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.TEAM_3VS3, realtimeMatchStageTableId2);
			break;
		}
		case StageType.RAID:
			// Raid rematch checks the raid schedule for the current party spot and reuses the
			// finished stage id as the room's stage.
			if (!Player.Instance.CheckRaidTimeDataAndOpenTime(Player.Instance.CurrentPartySpotId, true))
			{
				return;
			}
			if (!Player.Instance.CanRegisterMatching(true))
			{
				return;
			}
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.RAID, this.ResultStageId);
			break;
		case StageType.ASYNC_PVP:
			if (!Player.Instance.CanRegisterMatching(true))
			{
				return;
			}
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.RAID_REBATTLE, this.ResultStageId);
			break;
		case StageType.PVP1_ASYNC:
		{
			if (!Player.Instance.CanRegisterMatchingWithoutTime(true))
			{
				return;
			}
			PagePartySetting.AsyncBattlePageData playerData = PagePartySetting.AsyncBattlePageData.CreateAsyncPvP1Data();
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
			break;
		}
		case StageType.PVP3_ASYNC:
		{
			if (!Player.Instance.CanRegisterMatchingWithoutTime(true))
			{
				return;
			}
			PagePartySetting.AsyncBattlePageData playerData2 = PagePartySetting.AsyncBattlePageData.CreateAsyncPvP3Data();
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData2);
			break;
		}
		}
	}

	private void OnClickReverseMatch(GameObject obj)
	{
		this.CheckExpiredItem(new Action(this.ReverseMatch));
	}

	/// <summary>
	/// Switches to the other mode of the same family. PVP goes to a TEAM_3VS3 room and PVP3 to a
	/// TEAM room. Each first requires that the target mode's required stage is cleared, that no
	/// rank calculation is running for the current mode, that the target mode's event time is open
	/// and that matching is allowed. Async 1v1 and 3v3 swap to each other's party setup after their
	/// own clear check.
	/// </summary>
	private void ReverseMatch()
	{
		StageType stageType = this.ResultStageType;
		switch (stageType)
		{
		case StageType.PVP:
		{
			Stage_Data realtimeMatchStageTableData = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.TEAM_3VS3);
			if (!Player.Instance.IsClearStageShowDialog(realtimeMatchStageTableData.REQUIRE_STAGE, true))
			{
				return;
			}
			if (Player.Instance.IsCalculateRankTime(true, StageType.PVP))
			{
				return;
			}
			if (!Player.Instance.CheckPvpEventTimeDataAndOpenTime(StageType.PVP3, true))
			{
				return;
			}
			if (!Player.Instance.CanRegisterMatching(true))
			{
				return;
			}
			int realtimeMatchStageTableId = GPvpBattleHelper.GetRealtimeMatchStageTableId(RealtimeMatchType.TEAM_3VS3);
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.TEAM_3VS3, realtimeMatchStageTableId);
			break;
		}
		case StageType.PVP3:
		{
			Stage_Data realtimeMatchStageTableData2 = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.TEAM);
			if (!Player.Instance.IsClearStageShowDialog(realtimeMatchStageTableData2.REQUIRE_STAGE, true))
			{
				return;
			}
			if (Player.Instance.IsCalculateRankTime(true, StageType.PVP3))
			{
				return;
			}
			if (!Player.Instance.CheckPvpEventTimeDataAndOpenTime(StageType.PVP, true))
			{
				return;
			}
			if (!Player.Instance.CanRegisterMatching(true))
			{
				return;
			}
			int realtimeMatchStageTableId2 = GPvpBattleHelper.GetRealtimeMatchStageTableId(RealtimeMatchType.TEAM);
			GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.TEAM, realtimeMatchStageTableId2);
			break;
		}
		case StageType.PVP1_ASYNC:
		{
			if (!Player.Instance.CanRegisterMatchingWithoutTime(true))
			{
				return;
			}
			Stage_Data dataByNAME = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_3VS3_PVP);
			if (!Player.Instance.IsClearStageShowDialog(dataByNAME.REQUIRE_STAGE, true))
			{
				return;
			}
			PagePartySetting.AsyncBattlePageData playerData = PagePartySetting.AsyncBattlePageData.CreateAsyncPvP3Data();
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
			break;
		}
		case StageType.PVP3_ASYNC:
		{
			if (!Player.Instance.CanRegisterMatchingWithoutTime(true))
			{
				return;
			}
			Stage_Data dataByNAME2 = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_1VS1_PVP);
			if (!Player.Instance.IsClearStageShowDialog(dataByNAME2.REQUIRE_STAGE, true))
			{
				return;
			}
			PagePartySetting.AsyncBattlePageData playerData2 = PagePartySetting.AsyncBattlePageData.CreateAsyncPvP1Data();
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData2);
			break;
		}
		}
	}

	/// <summary>
	/// The damage meter page opens directly, without the expired-item check, but it still ends
	/// continuous battle first.
	/// </summary>
	private void OnClickDamageMeter(GameObject obj)
	{
		GBattleZoneHelper.SetContinuousBattle(false, false);
		M2.UI.PushAdditivePage(UIPageKind.Page_BattleZone_DamegeInfo, null);
	}

	private void OnClickResearch(GameObject obj)
	{
		this.CheckExpiredItem(new Action(this.Research));
	}

	private void Research()
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, PagePartySetting.TownBattlePageData.CreateNormalData());
	}

	private void OnClickBack(GameObject obj)
	{
		GBattleZoneHelper.SetContinuousBattle(false, false);
		this.CheckExpiredItem(new Action(this.Back));
	}

	/// <summary>
	/// Leaves the result screen through GBattleZoneHelper, passing the result type and the current
	/// town battle type.
	/// </summary>
	private void Back()
	{
		GBattleZoneHelper.ExitBattleZoneResult(this.ResultStageType, GBattleZoneHelper.CurrentTownBattleType);
	}

	private void SendRematchPacket(GameObject obj)
	{
		CGSearchTownBattleTargetReqPacket cgsearchTownBattleTargetReqPacket = new CGSearchTownBattleTargetReqPacket();
		cgsearchTownBattleTargetReqPacket.TownBattleRevengeType = Player.Instance.CurrentRevengeType;
		GGameServer.Instance.Send(cgsearchTownBattleTargetReqPacket, null, null, null, -1, true);
	}

	/// <summary>
	/// When the party's land owner is this player, their own land event is loaded; otherwise one
	/// shared event is requested by owner id and sequence. Both answers reach HandlePacket.
	/// </summary>
	private void SendLandEventReqPacket()
	{
		if (Player.Instance.CurrentPartyLandOwnerId == Player.Instance.PcDbId)
		{
			CGLoadMyLandEventReqPacket packet = new CGLoadMyLandEventReqPacket();
			GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
		}
		else
		{
			CGLoadLandEventShareOneReqPacket cgloadLandEventShareOneReqPacket = new CGLoadLandEventShareOneReqPacket();
			cgloadLandEventShareOneReqPacket.OwnerId = Player.Instance.CurrentPartyLandOwnerId;
			cgloadLandEventShareOneReqPacket.LandEventSequence = Player.Instance.CurrentPartyLandEventSequence;
			GGameServer.Instance.Send(cgloadLandEventShareOneReqPacket, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
		}
	}

	/// <summary>
	/// Only acts while continuous battle is on: a successful enter answer stores its stage info,
	/// and any error code ends continuous battle.
	/// </summary>
	private void EnterStageAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEnterStageAnsPacket gcenterStageAnsPacket = recvedPacket as GCEnterStageAnsPacket;
		if (gcenterStageAnsPacket.ErrorCode == ContentsErrorCode.NONE)
		{
			if (GBattleZoneHelper.IsContinuousBattle)
			{
				GStageHelper.SettingEnterStageAnsPacketInfo(gcenterStageAnsPacket);
			}
		}
		else
		{
			GBattleZoneHelper.SetContinuousBattle(false, false);
		}
	}

	/// <summary>
	/// Like EnterStageAnsPacketHandler, but a successful abyssal enter during continuous battle
	/// also sets continuous battle to true again after storing the info.
	/// </summary>
	private void AbyssalEnterStageAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalEnterStageAnsPacket gcabyssalEnterStageAnsPacket = recvedPacket as GCAbyssalEnterStageAnsPacket;
		if (gcabyssalEnterStageAnsPacket.ErrorCode == ContentsErrorCode.NONE)
		{
			if (GBattleZoneHelper.IsContinuousBattle)
			{
				GStageHelper.SettingEnterAbyssalAnsPacketInfo(gcabyssalEnterStageAnsPacket);
				GBattleZoneHelper.SetContinuousBattle(true, false);
			}
		}
		else
		{
			GBattleZoneHelper.SetContinuousBattle(false, false);
		}
	}

	/// <summary>
	/// Opens the realtime party setup from the returned room data. An answer with an error code
	/// does nothing here, and a success without room data only logs an error.
	/// </summary>
	private void RealtimeMatchCreatePartyRoomAnsPacketHandler(PacketBase recvedPacket)
	{
		GCRealtimeMatchCreatePartyRoomAnsPacket gcrealtimeMatchCreatePartyRoomAnsPacket = recvedPacket as GCRealtimeMatchCreatePartyRoomAnsPacket;
		if (gcrealtimeMatchCreatePartyRoomAnsPacket.ErrorCode == ContentsErrorCode.NONE)
		{
			if (gcrealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo == null)
			{
				Debug.LogError("GCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo is null.");
				return;
			}
			PagePartySetting.RealTimeBattlePageData playerData = PagePartySetting.RealTimeBattlePageData.CreateRealtimeData(gcrealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo);
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
		}
	}

	/// <summary>
	/// Unpacks a bundled request answer and handles its results in list order. Each known packet id
	/// goes to its handler, and ids not listed are ignored. This is the callback for the abyssal
	/// info, world boss info, land event, expired item and expired town requests sent from this
	/// class.
	/// </summary>
	protected void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket gcrequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < gcrequestAnsPacket.ResultList.Count; i++)
		{
			PacketBase recvedPacket2 = gcrequestAnsPacket.ResultList[i];
			switch (recvedPacket2.PacketId)
			{
			case 7:
				this.AbyssalInfoAnsPacketHandler(recvedPacket2);
				break;
			case 2117:
				this.ExpireItemListNotifyPacketHandler(recvedPacket2);
				break;
			case 2193:
				this.LandEventNotifyPacketHandler(recvedPacket2);
				break;
			case 2197:
				this.LoadLandEventShareOneAnsPacketHandler(recvedPacket2);
				break;
			case 3866:
				this.WorldBossInfoAnsPacketHandler(recvedPacket2);
				break;
			case 4129:
				this.ExpiredTownSetNotiPacketHandler(recvedPacket2);
				break;
			}
		}
	}

	/// <summary>
	/// Resumes the Tower flow only when the abyssal info answer has no error; an error leaves the
	/// screen as it is.
	/// </summary>
	private void AbyssalInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalInfoAnsPacket gcabyssalInfoAnsPacket = recvedPacket as GCAbyssalInfoAnsPacket;
		if (gcabyssalInfoAnsPacket.ErrorCode == ContentsErrorCode.NONE)
		{
			this.UpdateAbyssalInfo();
		}
	}

	private void LandEventNotifyPacketHandler(PacketBase recvedPacket)
	{
		this.UpdateLandEventData((recvedPacket as GCLandEventNotifyPacket).LandEventStage);
	}

	/// <summary>
	/// On error, the error dialog appears only when the request came from the retry button, but in
	/// both cases the buttons switch to the ended state.
	/// </summary>
	private void LoadLandEventShareOneAnsPacketHandler(PacketBase recvedPacket)
	{
		GCLoadLandEventShareOneAnsPacket gcloadLandEventShareOneAnsPacket = recvedPacket as GCLoadLandEventShareOneAnsPacket;
		if (gcloadLandEventShareOneAnsPacket.ErrorCode == ContentsErrorCode.NONE)
		{
			this.UpdateLandEventData(gcloadLandEventShareOneAnsPacket.LandEventStage);
		}
		else
		{
			if (this.mIsRetryBtn)
			{
				NotifyMgr.Instance.AddSystemErrorDialog(gcloadLandEventShareOneAnsPacket.ErrorCode, false);
			}
			this.RetryListener.SafeSetActive(false);
			this.ExitListener.SafeSetActive(true);
			this.LandEventEnd.SafeSetActive(true);
		}
	}

	private void WorldBossInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCWorldBossInfoAnsPacket gcworldBossInfoAnsPacket = recvedPacket as GCWorldBossInfoAnsPacket;
		PageBaseData playerData = new PagePartySetting.WorldBossPageData();
		M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, playerData);
	}

	/// <summary>
	/// After the town check answer, a still-expired town shows the town expire list and the town
	/// load stops; otherwise the town loads.
	/// </summary>
	private void ExpiredTownSetNotiPacketHandler(PacketBase recvedPacket)
	{
		if (Player.Instance.HasExpiredTown())
		{
			Player.Instance.TownExpireListAction();
			return;
		}
		this.LoadTown();
	}

	/// <summary>
	/// Server-side end of CheckExpiredItem: if expired items now exist their list is shown;
	/// otherwise the action stored before the check runs, or nothing runs when it is null.
	/// </summary>
	private void ExpireItemListNotifyPacketHandler(PacketBase recvedPacket)
	{
		if (Player.Instance.HasExpiredItem())
		{
			Player.Instance.ItemExpireListAction();
			return;
		}
		Action action = this.mCheckItemExpirePostAction;
		if (action != null)
		{
			action();
		}
	}

	/// <summary>
	/// Snapshots from Player taken in Initialze. SetButton and most handler switches read these
	/// copies, while several page requests still read the live Player party spot and stage ids.
	/// </summary>
	[NonSerialized]
	public int ResultStageId;

	[NonSerialized]
	public int ResultSpotId;

	[NonSerialized]
	public StageType ResultStageType;

	public UIGrid LeftButtonsGrid;

	public UIEventListener LobbyListener;

	public UIEventListener OutpostListener;

	public UIIndicator OutpostIndicator;

	public UIEventListener WorldMapListener;

	public UILabel WorldMapLabel;

	public UIEventListener StageSelectListener;

	public UIIndicator StageSelectIndicator;

	public UIEventListener RetryListener;

	public UILabel RetryRemainCount;

	public GameObject RetryRemainRoot;

	public UIEventListener ExitListener;

	public GameObject LandEventEnd;

	public UIEventListener NextStageListener;

	/// <summary>
	/// Glow effect on the next-stage button, spawned and despawned through a ref by SetButton and
	/// OnDisable.
	/// </summary>
	private UIFocusFx NextStageListenerFx;

	public UIEventListener HelpListener;

	public UIEventListener DamageMeterListener;

	public UIEventListener ResearchListener;

	public UIEventListener RematchListener;

	public UIEventListener ReverseMatchListener;

	public UILabel MatchListenerLabel;

	public UIEventListener MissionExitListener;

	public UIEventListener MissionRetryListener;

	public UIEventListener MissionConfirmListener;

	public UIEventListener PracticeRetryListener;

	public UIEventListener PracticeCommunityListener;

	public UIEventListener BackListener;

	/// <summary>
	/// Set only by Retry for land events and cleared by Initialze. It makes land-event answers open
	/// party setup, or show errors, instead of only refreshing the count.
	/// </summary>
	private bool mIsRetryBtn;

	/// <summary>
	/// The deferred click action held by CheckExpiredItem until the expired-item answer arrives; it
	/// is replaced on every guarded click.
	/// </summary>
	private Action mCheckItemExpirePostAction;

	/// <summary>
	/// True after Initialze; every tower click clears it before UpdateAbyssalInfo runs, which sends
	/// that method to party setup rather than the abyssal spot info page.
	/// </summary>
	private bool mShowStageList = true;
}
