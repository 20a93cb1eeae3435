/*
 * Handles realtime PvP packets from two servers. Game-server (CG) packets cover guild war
 * invitations, party room invite, accept, refuse and exit answers, and matching registration.
 * Battle-server (CB) packets cover login, room entry, reconnect, room state, battle results, and
 * replaying opponents' skills, moves, attacks, pets and knockdowns. Each handler carries a
 * RecvFromServer packet id and casts the received PacketBase to that packet's class. The handlers
 * share state in Player.Instance (matching type and queue), GPvpBattleHelper (BattleRoomId,
 * RealtimePVPMatchStart, spawn slot characters) and the GBattleServer connection. A successful
 * battle-server login sends the room enter request, and the enter response then loads the PvP
 * stage.
 */
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;
using M2Share.Packet.CBPacket;
using System.Collections.Generic;
using M2Share;

public partial class SessionOwner : MonoBehaviour {

	/// <summary>
	/// Drops the invitation when a match confirm page is already open or sync content is running.
	/// Otherwise it cancels any queue registration the player already holds and adopts the
	/// invitation's match type and time. The spot index and the notification are skipped while a
	/// tutorial plays, though the type and time are still stored.
	/// </summary>
	[RecvFromServer(Packet=(int)CGPacketId.GC_GuildWarInvitationNotifyPacketId)]
	public void GuildWarInvitationNotifyPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCGuildWarInvitationNotifyPacket;

		// Without this check a second invitation would queue another confirmation while one is
		// already on screen.
		if (M2.UI.IsExistsPageKind(UIPageKind.Page_RealTimePvpMatchConfirm)) {
			return;
		}

		if (GBattleZoneHelper.IsSyncContents()) {
			// 이미 매칭 된 상태.
			return;
		}

		// The cancel request goes out before the matching type is overwritten below. No answer is
		// awaited, so the new type is set at once.
		if (Player.Instance.HasMatchingQueue())
		{
			GGameServer.Instance.Send(new CGRealtimeMatchRegisterCancelReqPacket());
		}

		Player.Instance.SetMatchingType(pck.MatchType);
		Player.Instance.SetMatchingTime(pck.MatchingTime);

		if (!GameManager.Instance.TutorialSystem.IsPlayingTutorial())
		{
			// The spot index is stored only outside tutorials, so during a tutorial it keeps
			// whatever value it held before.
			Player.Instance.InvitedGuildWarSpotIndex = pck.PlaceId;
			var matchingData = new SystemRealTimePVPMatchingData(pck.MatchingTime, MatchingBattleType.Guild_War);
			NotifyMgr.Instance.AddNotifyData(matchingData);
			NotifyMgr.Instance.UpdateImmedeately();
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchAskInvitePartyRoomAnsPacketId)]
	public void RealtimeMatchAskInvitePartyRoomAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchAskInvitePartyRoomAnsPacket;

		// Only match types that IsInvitableRealtimeMatchType accepts become an invite entry; any
		// other type is dropped without a message.
		if (GPvpBattleHelper.IsInvitableRealtimeMatchType(pck.RealtimeMatchType)) {
			EventInviteTeamPVPData data = new EventInviteTeamPVPData(pck.RealtimeMatchType, pck.StageId, pck.Friend, pck.RequestorPcId, pck.RequestorName);
			EventInviteMgr.Instance.AddInviteData(data);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchAcceptPartyRoomAnsPacketId)]
	public void RealtimeMatchAcceptPartyRoomAnsPacketHandler(PacketBase recvedPacket) {
		// Seven specific error codes each map to their own localized system message at realtime
		// priority. Any other code except OK and TRIBE_PARTY_INVENTORY_INITIALISZING falls through
		// to the generic error dialog.
		var pck = recvedPacket as GCRealtimeMatchAcceptPartyRoomAnsPacket;

		if (pck.ErrorCode == ContentsErrorCode.ALREADY_REGISTER_PARTY_PVP) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputString(M2StrID.TEAMPVP_ACCEPT_FAIL_TYPE_ALREADY_REGISTER_PARTY_PVP, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.NOT_EXIST_PARTY_PVP_ROOM) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputString(M2StrID.TEAMPVP_ACCEPT_FAIL_TYPE_NOT_EXIST_PARTY_PVP_ROOM, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.ALREADY_PARTY_PVP_ROOM) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputString(M2StrID.TEAMPVP_ACCEPT_FAIL_TYPE_ALREADY_JOIN_PARTY_PVP_ROOM, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.PARTY_PVP_FULL) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputString(M2StrID.TEAMPVP_ACCEPT_FAIL_TYPE_ALREADY_PARTY_PVP_FULL, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.COMMON_TARGET_NOT_EXISTS) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputString(M2StrID.TEAMPVP_ACCEPT_FAIL_TYPE_COMMON_TARGET_NOT_EXISTS, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.DIFFERENT_FACTION_CANNOT_INVITED) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputString(M2StrID.TEAMPVP_ACCEPT_FAIL_TYPE_DIFFERENT_FACTION, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.NOT_CLEARED_REQUIRED_STAGE) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputString(M2StrID.TEAMPVP_ACCEPT_FAIL_TYPE_NOT_CLEARED_REQUIRED_STAGE, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode != ContentsErrorCode.OK && pck.ErrorCode != ContentsErrorCode.TRIBE_PARTY_INVENTORY_INITIALISZING) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchRefusePartyInviteAnsPacketId)]
	public void RealtimeMatchRefusePartyInviteAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchRefusePartyInviteAnsPacket;
		if (pck.RefuseType != RefusePartyPvpInviteType.TRIBE_INVENTORY_INITIALISZING) {
			// The string id is built from the enum by {0} formatting, which yields the member
			// name. A refuse type named X becomes "CODE_TEAMPVP_INVITE_REFUSE_TYPE_X", so any new
			// refuse type needs a string entry with that exact id.
			string id = string.Format("CODE_TEAMPVP_INVITE_REFUSE_TYPE_{0}", pck.RefuseType);
			SystemMessageData.Create(M2Util.OutputStringFormat(id, StringType.UI, pck.RefuseName), SystemMessageType.NORMAL).Show();
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchPartyRoomDataNotiPacketId)]
	public void RealtimeMatchPartyRoomDataNotiPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchPartyRoomDataNotiPacket;

		// A null room info is logged and ignored, so no page is opened.
		var pcktData = pck.PartyPvpRoomDataInfo;
		
		if (pcktData == null) {
			Debug.LogError("GCRealtimeMatchPartyRoomDataNotiPacket.PartyPvpRoomDataInfo is null.");
			return;
		}
		
		// If the party setting page is already on the additive stack, this packet changes nothing
		// here and the existing page stays as it is.
		if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_PartySetting) == false) {
			var eventType = PageSystem.Instance.EventInviteMessage.GetEventInviteType();
			// Only Pve, Pvp3VS3 and BattleField invite messages are closed, and the additive pages
			// are cleared, before the party page is pushed. Invite messages of other types stay on
			// screen.
			if (eventType == EVENT_INVITE_TYPE.Pve || eventType == EVENT_INVITE_TYPE.Pvp3VS3 || eventType == EVENT_INVITE_TYPE.BattleField) {
				M2.UI.ClearAdditivePage();
				PageSystem.Instance.EventInviteMessage.HideEventInviteMessage();
			}

			var pageData = PagePartySetting.RealTimeBattlePageData.CreateRealtimeData(pcktData);
			M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchChangeClassAnsPacketId)]
	public void RealtimeMatchChangeClassAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchChangeClassAnsPacket;
		
		// Same error rule as the other party answers: OK and TRIBE_PARTY_INVENTORY_INITIALISZING
		// stay silent, and any other code opens the generic dialog.
		if (pck.ErrorCode != ContentsErrorCode.OK && pck.ErrorCode != ContentsErrorCode.TRIBE_PARTY_INVENTORY_INITIALISZING) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchInvitePartyRoomAnsPacketId)]
	public void RealtimeMatchInvitePartyRoomAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchInvitePartyRoomAnsPacket;

		// A failed cast leaves pck null, so the handler returns before reading ErrorCode.
		if (pck == null) {
			return;
		}

		// Three of the four messages are formatted with TargetName, while NOT_EXIST_PARTY_PVP_ROOM
		// uses a fixed string.
		if (pck.ErrorCode == ContentsErrorCode.ALREADY_REGISTER_PARTY_PVP) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputStringFormat(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_ALREADY_REGISTER_PARTY_PVP, pck.TargetName),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.NOT_EXIST_PARTY_PVP_ROOM) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
					M2Util.OutputString(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_NOT_EXIST_PARTY_PVP_ROOM, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.ALREADY_PARTY_PVP_ROOM) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputStringFormat(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_ALREADY_JOIN_PARTY_PVP_ROOM, pck.TargetName),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode == ContentsErrorCode.FAIL_MATCH_PVP_IS_PVPING) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
				M2Util.OutputStringFormat(M2StrID.TEAMPVP_INVITE_FAIL_TYPE_CANNOT_INVITE_PVP_PLAYING, pck.TargetName),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else if (pck.ErrorCode != ContentsErrorCode.OK && pck.ErrorCode != ContentsErrorCode.TRIBE_PARTY_INVENTORY_INITIALISZING && pck.ErrorCode != ContentsErrorCode.COMMON_TARGET_NOT_EXISTS) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchExitPartyAnsPacketId)]
	public void RealtimeMatchExitPartyAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchExitPartyAnsPacket;
		// Three codes end silently: OK, TRIBE_PARTY_INVENTORY_INITIALISZING and
		// TEAM_PVP_LEADER_CANNOT_EXIT. Every other code opens the error dialog.
		if (pck.ErrorCode == ContentsErrorCode.OK) {
			return;
		}

		if (pck.ErrorCode == ContentsErrorCode.TRIBE_PARTY_INVENTORY_INITIALISZING ||
			pck.ErrorCode == ContentsErrorCode.TEAM_PVP_LEADER_CANNOT_EXIT) {		// 서버에서 처리
			return;
		}

		NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchPartyKickUserAnsPacketId)]
	public void RealtimeMatchPartyKickUserAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchPartyKickUserAnsPacket;

		// Kick failures follow the same rule: every code except OK and tribe inventory
		// initialising opens the generic dialog.
		if (pck.ErrorCode != ContentsErrorCode.OK && pck.ErrorCode != ContentsErrorCode.TRIBE_PARTY_INVENTORY_INITIALISZING) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchPartyReadyAnsPacketId)]
	public void RealtimeMatchPartyReadyAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchPartyReadyAnsPacket;
		// Ready failures use the same two silent codes before the generic dialog.
		if (pck.ErrorCode != ContentsErrorCode.OK && pck.ErrorCode != ContentsErrorCode.TRIBE_PARTY_INVENTORY_INITIALISZING) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_RealtimeMatchStartMatchingNotiPacketId)]
	public void RealtimeMatchStartMatchingNotiPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCRealtimeMatchStartMatchingNotiPacket;

		// Returns quietly when the cast fails, before any connection change.
		if (pck == null) {
			return;
		}
		
		if (GBattleServer.Instance.Connected) {
			// 게임 서버와 연결을 시도하기 전에 배틀 서버 연결 종료 (DisConnect 가 위치하는 곳은 의도에 따라 주의)
			GBattleServer.Instance.Disconnect();
		}

		// A re-registration only shows its message; the matching type is left as it was.
		if (pck.ReRegister) {
			NotifyMgr.Instance.AddNotifyData(
				new SystemMessageData(
					M2Util.OutputString(M2StrID.REALTIME_BATTLE_MATCHING_REREGISTER, StringType.UI, true),
				                       NotifyType.SYSTEM_MESSAGE,
				                       SystemMessageType.NORMAL,
				                       priority: PriorityType.REALTIME_PRIORITY)
				);
		} else {
			// HasMatchingQueue is read before SetMatchingType, so it reflects the state before
			// this packet. The register message therefore appears only when no queue was held yet.
			if (Player.Instance.HasMatchingQueue() == false) {
				NotifyMgr.Instance.AddNotifyData(
					new SystemMessageData(
						M2Util.OutputString(M2StrID.REALTIME_BATTLE_MATCHING_REGISTER, StringType.UI, true),
				                           NotifyType.SYSTEM_MESSAGE,
				                           SystemMessageType.NORMAL,
				                           priority: PriorityType.REALTIME_PRIORITY)
					);
			}

			Player.Instance.SetMatchingType(pck.RealtimeMatchType);
		}
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_MatchingCancelForEventCloseAnsPacketId)]
	public void MatchingCancelForEventCloseAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCMatchingCancelForEventCloseAnsPacket;
		// The matching type is reset to NONE before the expiry message is shown.
		Player.Instance.SetMatchingType(RealtimeMatchType.NONE);
		SystemMessageData.Create(M2StrID.REALTIME_BATTLE_MACHING_CANCEL_EXPIRE_TIME, SystemMessageType.NORMAL).Show();
	}


	[RecvFromServer(Packet=(int)CBPacketId.BC_DisconnectUserPacketId)]
	public void BC_DisconnectUserPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as BCDisconnectUserPacket;
		// The battle-server connection is closed for every reason. The return-to-title
		// confirmation follows for every reason except FORCE_LODE_TOWN.
		GBattleServer.Instance.Disconnect();
		// Battle Sever에서 Disconnect Packet이오면
		// 배틀서버 Disconnect 한다.
		if (pck.Reason != ReturnToMainReason.FORCE_LODE_TOWN) {
			GameManager.Instance.ConfirmReturnToTitleWithReason(pck.Reason);
		}
	}
	
	[RecvFromServer(Packet=(int)CBPacketId.BC_UseMonsterSkillAnsPacketId)]
	public void BC_UseMonsterSkillAnsPacketHandler(PacketBase recvedPacket){
		var pck = recvedPacket as BCUseMonsterSkillAnsPacket;
		// The skill is replayed only for a slot character that exists and reports IsServer. The
		// common PvP-enter skill id is ignored.
		var monster = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(pck.MonsterRoomObjId);
		
		if (monster != null && monster.IsServer()) {
			if (pck.SkillId == (int)CombatSkillID.SKILL_BATTLE_ROOM_COMMON_PVP_ENTER) {
				return;
			}

			// The server sends a skill id, but TryUseSkill takes a slot index, so the slot is
			// looked up first.
			SkillSlotInfo slot_info = monster.SkillSystem.GetSkillSlotInfo(pck.SkillId);
			monster.TryUseSkill(slot_info.SlotIndex);
		}
	}

	#region Realtime Pvp
	[RecvFromServer(Packet=(int)CBPacketId.BC_BattleRoomEnterResPacketId)]
	public void BC_BattleRoomEnterResPacketHandler(PacketBase recvedPacket)
	{
		// Checked before the cast: while the default loading page is current, any enter response
		// is dropped.
		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default)
		{
			return;
		}

		var pck = recvedPacket as BCBattleRoomEnterResPacket;

		if (pck.ReturnCode == ContentsErrorCode.BATTLEROOM_ENTERED_INSTANCE)	// 이미 BattleRoom에 접속해 있어서 무시한다
		{
			return;
		}

		// On OK the player list and stage type are set up before LoadPvpBattle starts. Any other
		// code, apart from the already-entered case above, opens the error dialog.
		if (pck.ReturnCode == ContentsErrorCode.OK) {
			GPvpBattleHelper.SettingPvpStage(pck.RealtimeBattlePlayerInfoList);
			// Stays 0 when the stage has no spot table row.
			int map_spot = 0;
			Stage_Data stage = M2TableDB.Stage.GetDataByID(pck.StageId);
			Spot_Data spot = GStageHelper.GetSpotTableData((int)stage.ID);
			if (spot != null)
			{
				map_spot = (int)spot.ID;
			}

			Player.Instance.UpdateRealTimePvpBattlePartyData((int)stage.ID, map_spot, SpawnEventType.None);
			// StageType.NONE is passed as the fallback for the stage's TYPE value.
			GBattleZoneHelper.SetStageType(M2EnumHelper.ToEnumFast(stage.TYPE, StageType.NONE));

			WorldMgr.Instance.LoadPvpBattle(pck.StageId);
		} else {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ReturnCode);
		}
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_LoginBattleServerResPacketId)]
	public void BC_LoginBattleServerResPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as BCLoginBattleServerResPacket;

		// This is the step that triggers BC_BattleRoomEnterRes: it uses the room id already stored
		// in GPvpBattleHelper.BattleRoomId.
		if (pck.ReturnCode == ContentsErrorCode.OK) {
			CBBattleRoomEnterReqPacket send_packet = new CBBattleRoomEnterReqPacket();
			send_packet.BattleRoomId = GPvpBattleHelper.BattleRoomId;
			GBattleServer.Instance.Send(send_packet);
		} else {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ReturnCode);
		}
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_ReconnectBattleServerAnsPacketId)]
	public void BC_ReconnectBattleServerAnsPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as BCReconnectBattleServerAnsPacket;

		if (pck.ErrorCode != ContentsErrorCode.OK) {
			// A failed reconnect is acted on only while sync content runs on the battle zone
			// battle page; in any other state it is ignored.
			if (!GBattleZoneHelper.IsSyncContents() || M2.UI.GetCurrentPageKind() != UIPageKind.Page_BattleZone_Battle) {
				return;
			}

			UnityEngine.Debug.LogErrorFormat("Battle Server Reconnect Fail : {0}", pck.ErrorCode);
			// AI is stopped and the connection closed, with its pending jobs cleared, before the
			// dialog appears. Nothing keeps running behind the dialog.
			LevelController.Instance.SetEnableAI(false);

			GBattleServer.Instance.Disconnect();
			GBattleServer.Instance.ClearJob();

			var dlg = SystemDialogData.Create(M2StrID.BATTLE_SERVER_RECONNECT_FAIL, DialogButtonType.ONE_BUTTON);
			// The single button leaves the battle zone using the player's current stage type and
			// TownBattleType.NORMAL.
			dlg.SetPositiveListener(obj => {
				GBattleZoneHelper.ExitBattleZoneResult(Player.Instance.CurrentStageType, TownBattleType.NORMAL);
			});
			dlg.SetPriority(PriorityType.IGNORE_RESTRICT_PRIORITY);
			dlg.Show(true);
		}
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_BattleRoomStateUpdateResPacketId)]
	public void BC_BattleRoomStateUpdateResPacketHandler(PacketBase recvedPacket)	{
		var pck = recvedPacket as BCBattleRoomStateUpdateResPacket;

		// The helper receives the packet before the return code is checked, so it also sees failed
		// updates.
		GPvpBattleHelper.ExternalHandlePacket(pck);

		if (pck.ReturnCode != ContentsErrorCode.OK) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ReturnCode);
		}
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_StateChangeBroadcastResPacketId)]
	public void BC_StateChangeBroadcastResPacketHandler(PacketBase recvedPacket)
	{
		var pck = recvedPacket as BCStateChangeBroadcastResPacket;
		// The slot's state is stored before the packet is forwarded, so the helper's handling sees
		// the new state.
		GPvpBattleHelper.SetBattleBoomPlayerState(pck.SlotIndex, pck.State);
		GPvpBattleHelper.ExternalHandlePacket(pck);
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_EndBattleNotiPacketId)]
	public void BC_EndBattleNotiPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as BCEndBattleNotiPacket;

		// On error the handler returns before RealtimePVPMatchStart is cleared, so the flag keeps
		// its earlier value.
		if (pck.ErrorCode != ContentsErrorCode.OK) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
			return;
		}

		GPvpBattleHelper.RealtimePVPMatchStart = false;

		if (GBattleZoneHelper.IsSyncContents()) {
			// AI is disabled only for sync contents. The result is shown in either case.
			LevelController.Instance.SetEnableAI(false);
		}

		GBattleZoneHelper.ShowRealtimePvpResult(pck);
	}

	[RecvFromServer(Packet=(int)CGPacketId.GC_EndGuildWarNotiPacketId)]
	public void EndGuildWarNotiPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as GCEndGuildWarNotiPacket;

		// The match confirm page is popped whatever the result.
		M2.UI.PopAdditivePage(UIPageKind.Page_RealTimePvpMatchConfirm);

		var reward_item_list = new List<IRewardData>();
		// Only WIN builds rewards. Each entry is added only when its amount is above zero, so the
		// list can be empty and the reward page is still pushed.
		if (pck.Result == BattleResult.WIN) {
			if (pck.GainGloryPoint > 0) {
				// Glory points are resolved to an item row by the name GLORY_POINT_01; the reward
				// item is found by the name the packet sends.
				Item_Data gloryData = M2TableDB.Item.GetDataByNAME("GLORY_POINT_01");
				RewardItemData rewardGloryPoint = new RewardItemData((int)gloryData.ID, pck.GainGloryPoint);
				reward_item_list.Add(rewardGloryPoint);
			}
			if (pck.RewardCount > 0) {
				Item_Data rewardItemData = M2TableDB.Item.GetDataByNAME(pck.Reward);
				RewardItemData reward = new RewardItemData((int)rewardItemData.ID, pck.RewardCount);
				reward_item_list.Add(reward);
			}
			var title = M2Util.OutputString(M2StrID.GUILD_WAR_UNEARNED_WIN_RESULT_NOTIFY, StringType.UI, true);
			var help = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI, true);
			var help_back = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI, true);
			PageRewardList.PageData rewardPageData = new PageRewardList.PageData(reward_item_list, help, help_back, title, true);
			M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, rewardPageData);
		} else {
				// Every non-WIN result shows a one-button dialog with no button callbacks.
				NotifyMgr.Instance.AddNotifyData(
				new SystemDialogData(M2Util.OutputString(M2StrID.GUILD_WAR_UNEARNED_LOSE_RESULT_NOTIFY, StringType.UI, true),
				                     DialogButtonType.ONE_BUTTON,
				                     priorityType: PriorityType.DIALOG_PRIORITY,
				                     positiveDelegate: null,
				                     negativeDelegate: null,
				                     notifyType: NotifyType.SYSTEM_DIALOG));
		}
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_EndGuildWarNotiPacketId)]
	public void BC_EndGuildWarNotiPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as BCEndGuildWarNotiPacket;

		// Same flow as BC_EndBattleNoti, plus StopPvpReadyCamera for sync contents.
		if (pck.ErrorCode != ContentsErrorCode.OK) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
			return;
		}

		GPvpBattleHelper.RealtimePVPMatchStart = false;

		if (GBattleZoneHelper.IsSyncContents()) {
			LevelController.Instance.SetEnableAI(false);
			LevelController.Instance.StopPvpReadyCamera();
		}

		GBattleZoneHelper.ShowGuildWarResult(pck);
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_EndBattleFieldNotiPacketId)]
	public void BC_EndBattleFieldNotiPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as BCEndBattleFieldNotiPacket;

		// Battlefield end follows the realtime battle pattern: errors return early, and otherwise
		// the match flag is cleared and AI stopped before the result.
		if (pck.ErrorCode != ContentsErrorCode.OK) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
			return;
		}

		GPvpBattleHelper.RealtimePVPMatchStart = false;

		if (GBattleZoneHelper.IsSyncContents()) {
			LevelController.Instance.SetEnableAI(false);
		}

		GBattleZoneHelper.ShowRealtimeBattleFieldResult(pck);
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_EndPveBattleNotiPacketId)]
	public void BC_EndPveBattleNotiPacketHandler(PacketBase recvedPacket) {
		var pck = recvedPacket as BCEndPveBattleNotiPacket;

		// Errors return before the clear level is recorded, so a failed end leaves the stage
		// progress unchanged.
		if (pck.ErrorCode != ContentsErrorCode.OK) {
			NotifyMgr.Instance.AddSystemErrorDialog(pck.ErrorCode);
			return;
		}

		GPvpBattleHelper.RealtimePVPMatchStart = false;

		if (GBattleZoneHelper.IsSyncContents()) {
			LevelController.Instance.SetEnableAI(false);
		}

		// The clear level is saved for CurrentPartyStageId before the result screen is shown.
		Player.Instance.UpdateStageClearLevel(Player.Instance.CurrentPartyStageId, pck.ClearLevel);

		GBattleZoneHelper.ShowRealtimePveResult(pck);
	}

	//상대방이 쓰는 스킬 정보 옴.
	[RecvFromServer(Packet=(int)CBPacketId.BC_SkillCastNotifyPacketId)]
	public void BC_SkillCastNotifyPacketHandler(PacketBase recvedPacket) {
		// CheckVaildPlayer runs before the null and death checks. Dead or missing casters are
		// ignored. For IsServer characters only the cooldown starts. Other characters get the
		// packet's random seed, and when SyncId is nonzero they are also turned and slid into
		// place and replay the skill under SyncId. For example, SyncId 0 and CastSequenceID 7
		// gives no repositioning and sequence 7.
		var pck = recvedPacket as BCSkillCastNotifyPacket;
		var player = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(pck.AttackerKey);

		GPvpBattleHelper.CheckVaildPlayer(player);

		if (player == null || player.IsDead) {
			return;
		}

		if (player.IsServer()) {
			player.StartPvpCooltime(pck.SkillId, pck.ResetSkillGroup);
			return;
		}

		// The seed is set before RemoteUseSkill, which comes later in this method.
		player.SetRandomSeed(pck.RandomSeed);
		int cast_sequence_id = 0;

		if (pck.SyncId != 0) {
			M2CombatCharacterBase target = null;

			// A positive TargetId turns the character toward that target. Otherwise only the yaw
			// from Rotation is applied.
			if (pck.TargetId > 0) {
				target = player.CharacterNetwork.RemoteLookAt(pck.Rotation, pck.TargetId);
			} else {
				player.transform.rotation = Quaternion.Euler(0.0f, pck.Rotation, 0.0f);
			}

			UnityEngine.Vector3 position = VectorUtil.ToVector3(pck.Position);
			player.CharacterNetwork.RemoteSlideAction(position, target);
			cast_sequence_id = pck.SyncId;
		} else {
			cast_sequence_id = pck.CastSequenceID;
		}

		player.RemoteUseSkill(pck.SkillId, cast_sequence_id);
		OnReceiveActionBroadCastResPacket();
	}

	/// <summary>
	/// Every remote action packet, whether skill, move, attack, pet or knockdown, skips the
	/// INTRO_PVP cutscene.
	/// </summary>
	void OnReceiveActionBroadCastResPacket()
	{
		CutSceneMgr.Instance.Skip(CutSceneTag.INTRO_PVP);
	}

	//상대방이 이동하고 있음
	[RecvFromServer(Packet=(int)CBPacketId.BC_SyncDestinationResPacketId)]
	public void BC_SyncDestinationResPacketHandler(PacketBase recvedPacket) {
		// Opponent movement is replayed only for characters that do not report IsServer. Packets
		// for IsServer characters are logged as errors and ignored.
		var pck = recvedPacket as BCSyncDestinationResPacket;
		int id = pck.CasterIndex;
		var enemy = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(id);

		GPvpBattleHelper.CheckVaildPlayer(enemy);

		if (enemy == null) {
			return;
		}

		if (enemy.IsServer()) {
			UnityEngine.Debug.LogError("Host가 보낸 BCSyncDestinationResPacket 패킷이 오고 있음. 확인 필요");
			return;
		}

		enemy.CharacterNetwork.RemoteMoveDestination(VectorUtil.ToVector3(pck.Destination));
		OnReceiveActionBroadCastResPacket();
	}

	//상대방이 기본 공격을 시전하고 있음
	[RecvFromServer(Packet=(int)CBPacketId.BC_TryAttackResPacketId)]
	public void BC_TryAttackResPacketHandler(PacketBase recvedPacket) {
		// The basic attack replay sends position, rotation, combo index, sync id and target id to
		// RemoteTryAttack, with the same IsServer guard as movement.
		var pck = recvedPacket as BCTryAttackResPacket;
		int id = pck.CasterIndex;
		var enemy = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(id);

		GPvpBattleHelper.CheckVaildPlayer(enemy);

		if (enemy == null) {
			return;
		}

		if (enemy.IsServer()) {
			UnityEngine.Debug.LogError("Host가 보낸 BCTryAttackResPacket 패킷이 오고 있음. 확인 필요");
			return;
		}

		enemy.CharacterNetwork.RemoteTryAttack(VectorUtil.ToVector3(pck.Position), pck.Rotation, pck.ComboIndex, pck.SyncId, pck.TargetId);
		OnReceiveActionBroadCastResPacket();
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_SpawnPetResPacketId)]
	public void BC_SpawnPetResPacketHandler(PacketBase recvedPacket) {
		// The pet spawn is replayed at the given position and rotation for characters that do not
		// report IsServer.
		var pck = recvedPacket as BCSpawnPetResPacket;
		int id = pck.CasterIndex;
		var enemy = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(id);

		GPvpBattleHelper.CheckVaildPlayer(enemy);

		if (enemy == null) {
			return;
		}

		if (enemy.IsServer()) {
			UnityEngine.Debug.LogError("Host가 보낸 BCSpawnPet 패킷이 오고 있음. 확인 필요");
			return;
		}

		enemy.CharacterNetwork.RemoteSpawnPet(VectorUtil.ToVector3(pck.Position), pck.Rotation);
		OnReceiveActionBroadCastResPacket();
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_DespawnPetResPacketId)]
	public void BC_DespawnPetResPacketHandler(PacketBase recvedPacket) {
		// The pet despawn needs no position. The same null and IsServer guards apply before the
		// cutscene skip.
		var pck = recvedPacket as BCDespawnPetResPacket;
		int id = pck.CasterIndex;
		var enemy = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(id);

		GPvpBattleHelper.CheckVaildPlayer(enemy);

		if (enemy == null) {
			return;
		}

		if (enemy.IsServer()) {
			UnityEngine.Debug.LogError("Host가 보낸 BCDespawnPet 패킷이 오고 있음. 확인 필요");
			return;
		}

		enemy.CharacterNetwork.RemoteDespawnPet();
		OnReceiveActionBroadCastResPacket();
	}

	[RecvFromServer(Packet=(int)CBPacketId.BC_PlayKnockdownResPacketId)]
	public void BC_PlayKnockdownResPacketHandler(PacketBase recvedPacket) {
		// The knockdown is replayed at the packet's position and rotation. IsServer characters are
		// logged and skipped, as in the other action handlers.
		var pck = recvedPacket as BCPlayKnockdownResPacket;
		int id = pck.CasterIndex;
		var enemy = GPvpBattleHelper.GetBattleRoomSpawnSlotChar(id);

		GPvpBattleHelper.CheckVaildPlayer(enemy);

		if (enemy == null) {
			return;
		}

		if (enemy.IsServer()) {
			UnityEngine.Debug.LogError("Host가 보낸 BCPlayKnockdownResPacket 패킷이 오고 있음. 확인 필요");
			return;
		}

		enemy.CharacterNetwork.RemotePlayKnockdown(VectorUtil.ToVector3(pck.Position), pck.Rotation);
		OnReceiveActionBroadCastResPacket();
	}		
	#endregion
}
