/*
 * Handles server answers and notifications for class skill upgrades, stage entry and finish, the
 * abyssal tower, spot star rewards, battlefield selection, offline battle, town battles, break-in
 * history and building starts. Each handler casts the incoming PacketBase to its concrete packet
 * type with `as`. Where the packet carries an ErrorCode, the handler either shows a system error
 * dialog or writes the result into the Player singleton, table data or battle helpers. A few
 * handlers also send a packet back: the stage progress notify answers with a finish-stage request,
 * and the town battle notify asks for a town sync when the player is outside a stage. Town battle
 * lists held on Player (revenge history, break-in history, defense deck) are replaced wholesale by
 * the answer handlers and patched entry by entry by the notify handlers.
 */
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;

using M2Network;
using System.Collections.Generic;
using System.Linq;
using M2;
using M2Client;

public partial class SessionOwner : MonoBehaviour
{
	/// <summary>
	/// Applies a PC class skill-level result, keyed by class DB id, or shows the error dialog
	/// instead. The PC skill-up indicator is re-added in both cases, so it is refreshed even when
	/// the upgrade was rejected.
	/// </summary>
	public void DetermineSkillLevelAnsPacketHandler(PacketBase recvedPacket)
	{
		GCDetermineSkillLevelAnsPacket recvData = recvedPacket as GCDetermineSkillLevelAnsPacket;
		
		if(recvData.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(recvData.ErrorCode);
		}
		else
		{
			Player.Instance.UpdatePcClassSkillByDbId(recvData.ClassDbId, recvData.SkillId, recvData.SkillLevel);
		}

		IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_PC();
			
	}

	/// <summary>
	/// Does the same as the PC handler above, but looks the class up by NpcId and refreshes the NPC
	/// skill-up indicator.
	/// </summary>
	public void NpcDetermineSkillLevelAnsPacketHandler(PacketBase recvedPacket)
	{
		GCNpcDetermineSkillLevelAnsPacket recvData = recvedPacket as GCNpcDetermineSkillLevelAnsPacket;
		
		if(recvData.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(recvData.ErrorCode);
		}
		else
		{
			Player.Instance.UpdateNpcClassSkill(recvData.NpcId, recvData.SkillId, recvData.SkillLevel);
		}

		IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();
	}

	/// <summary>
	/// This handler does no ErrorCode check. The new-skill indicator is added before the skill list
	/// is merged, so it reads the class data as it stood before the added and changed skill ids
	/// were applied.
	/// </summary>
	public void PcSkillListNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCPcSkillListNotifyPacket packet = recvedPacket as GCPcSkillListNotifyPacket;
		IndicatorMgr.Instance.AddCharSelect_NewSKill_PC(Player.Instance.GetPcClassDataByDbId(packet.ClassDbId), packet.AddSkillIdList);
		Player.Instance.UpdatePcClassSkillListByDbId(packet.ClassDbId, packet.AddSkillIdList, packet.ChangeSkillIdList);
	}

	/// <summary>
	/// This is the NPC counterpart of the PC skill list notify, with the same order: indicator
	/// first, then the skill list update.
	/// </summary>
	public void NpcSkillListNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCNpcSkillListNotifyPacket packet = recvedPacket as GCNpcSkillListNotifyPacket;
		
		IndicatorMgr.Instance.AddCharSelect_NewSKill_NPC(Player.Instance.GetNpcClassData(packet.NpcId), packet.AddSkillIdList);
		Player.Instance.UpdateNpcClassSkillList(packet.NpcId, packet.AddSkillIdList, packet.ChangeSkillIdList);
	}

	/// <summary>
	/// The packet's own fields are never read; its arrival alone triggers this sequence. Time is
	/// synced, all effect sounds stop, and a finish-stage request goes out with reason NONE and the
	/// enemy ids that LevelController has collected.
	/// </summary>
	public void StageProgressNotifyPacketHandler( PacketBase recvedPacket)
	{
		GCStageProgressNotifyPacket recvData = recvedPacket as GCStageProgressNotifyPacket;

		TimeUtil.SendTimeSyncPacket();

		SoundMgr.Instance.StopAllEffectSound();

		CGFinishStageReqPacket packet = new CGFinishStageReqPacket();
		packet.BreakInEnemyIdList = LevelController.Instance.BreakInEnemyIdList;
		packet.FinishReason = StageFinishReason.NONE;

		GGameServer.Instance.Send(packet);
	}

    /// <summary>
    /// On success, the BOX guild share NPC reuse times are updated, and the stage start is reported
    /// both to tracking and to the SDK mission start, each using the name id derived from StageId.
    /// SNS_INVITATION_SMSMSG_ERROR is excluded from the dialog, while every other failure code is
    /// shown.
    /// </summary>
    public void EnterStageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEnterStageAnsPacket packet = recvedPacket as GCEnterStageAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.UpdateGuildShareNpcAvailableTime(GuildNpcContentsType.BOX, packet.ReuseTimeUpdateList);
			GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.STAGE_START, GStageHelper.GetStageNameId(packet.StageId));
			SDKBinderManager.Instance.CurrentBinder.AccountMissionStart(GStageHelper.GetStageNameId(packet.StageId));


		}
		else if( packet.ErrorCode != ContentsErrorCode.SNS_INVITATION_SMSMSG_ERROR )
		{
			NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
		}
    }

	/// <summary>
	/// Only failures are acted on here; a successful answer changes no state in this handler.
	/// </summary>
	public void AbyssalEnterStageAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalEnterStageAnsPacket packet = recvedPacket as GCAbyssalEnterStageAnsPacket;
		if( packet.ErrorCode != ContentsErrorCode.SUCCESS )
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// Only failures are surfaced; the rank list data itself is not stored by this handler.
	/// </summary>
	public void UserRankListAnsPacketHandler( PacketBase recvedPacket )
	{
		GCUserRankListAnsPacket packet = recvedPacket as GCUserRankListAnsPacket;
		if(packet.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// On success, the current reset count is stored against the key's item table id.
	/// </summary>
	public void RefillDungeonKeyAnsPacketHandler( PacketBase recvedPacket )
	{
		GCRefillDungeonKeyAnsPacket packet = recvedPacket as GCRefillDungeonKeyAnsPacket;
		if( packet.ErrorCode != ContentsErrorCode.SUCCESS )
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
		else
		{
			Player.Instance.SetEventKeyResetAmount(packet.ItemTableId, packet.CurrResetCount);
		}
	}

	/// <summary>
	/// Applies the whole DungeonKeyResetList in one call, without checking an error code.
	/// </summary>
	public void NotifyDungeonKeyResetAnsPacketHandler( PacketBase recvedPacket )
	{
		GCNotifyDungeonKeyResetAnsPacket packet = recvedPacket as GCNotifyDungeonKeyResetAnsPacket;
		Player.Instance.UpdateEventKeyResetAmount( packet.DungeonKeyResetList );
	}

	/// <summary>
	/// Failures are silent here and show no dialog. AdditionalBonusDataList feeds both
	/// SetPCExpBonusData and SetBonusData, and AdditionalNpcBonusDataList feeds both
	/// SetNPCBonusData and SetBonusData, so SetBonusData is called twice in a row.
	/// </summary>
	public void AbyssalFinishStageAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalFinishStageAnsPacket packet = recvedPacket as GCAbyssalFinishStageAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.AbyssalTowerData.UpdateLevelData( packet.CurLevel, packet.MaxLevel );
			
			GBattleZoneHelper.SetPCExpBonusData( packet.AdditionalBonusDataList );
			GBattleZoneHelper.SetNPCBonusData( packet.AdditionalNpcBonusDataList );
			GBattleZoneHelper.SetBonusData( packet.AdditionalBonusDataList );
			GBattleZoneHelper.SetBonusData( packet.AdditionalNpcBonusDataList );

			// The third argument is the time elapsed since the player's creation, truncated to
			// whole seconds; three days, for example, gives 259200.
			SDKBinderManager.Instance.CurrentBinder.AccountMissionCompleted( MissionType.ABYSSAL_TOWER, string.Empty, (int)TimeUtil.GetDiffPastTime(Player.Instance.CreationTime).TotalSeconds, packet.CurLevel);
		}
	}

	/// <summary>
	/// On success, both the reset count and the mop-up count are written together.
	/// </summary>
	public void AbyssalResetMopUpCountAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalResetMopUpCountAnsPacket packet = recvedPacket as GCAbyssalResetMopUpCountAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.AbyssalTowerData.UpdateResetMopUpCount( packet.ResetMopUpCount, packet.MopUpCount );
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// No ErrorCode check is made. Each reward info is stored under its SpotId cast to M2Int; a
	/// null list adds nothing.
	/// </summary>
	public void LoadSpotStarRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCLoadSpotStarRewardAnsPacket packet = recvedPacket as GCLoadSpotStarRewardAnsPacket;
		if( packet.SpotRewardInfoList != null )
		{
			for( int i = 0; i < packet.SpotRewardInfoList.Count; i++ )
			{
				Player.Instance.AddSpotStarRewardData( (M2Int)packet.SpotRewardInfoList[i].SpotId, packet.SpotRewardInfoList[i] ); 
			}
		}
	}

	/// <summary>
	/// This is the single-entry form of the load handler above, applied only on success.
	/// </summary>
	public void GetSpotStarRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCGetSpotStarRewardAnsPacket packet = recvedPacket as GCGetSpotStarRewardAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.AddSpotStarRewardData( (M2Int)packet.SpotRewardInfo.SpotId, packet.SpotRewardInfo );
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// On success, the whole packet is handed to Player, which extracts the tower data itself.
	/// </summary>
	public void AbyssalInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalInfoAnsPacket packet = recvedPacket as GCAbyssalInfoAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.SetAbyssalTowerData( packet );
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// On success, only the mop-up count is updated; the level data is left as it is.
	/// </summary>
	public void AbyssalMopUpAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalMopUpAnsPacket packet = recvedPacket as GCAbyssalMopUpAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.AbyssalTowerData.UpdateMopUpCount( packet.MopUpCount );
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// This notify form updates current and max level without any error check.
	/// </summary>
	public void AbyssalMoveLevelNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCAbyssalMoveLevelNotifyPacket packet = recvedPacket as GCAbyssalMoveLevelNotifyPacket;
		Player.Instance.AbyssalTowerData.UpdateLevelData( packet.CurLevel, packet.MaxLevel );
	}
	
    /// <summary>
    /// Errors end the handler after the dialog. If a party-setting page is already open as an
    /// additive page, no second one is pushed; otherwise one is opened carrying the stage id, the
    /// battle objects and the target PC data.
    /// </summary>
    public void PracticePvPAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPracticePvPAnsPacket packet = recvedPacket as GCPracticePvPAnsPacket;
		if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
			return;
		}

		if (M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_PartySetting))
		{
			return;
		}

		PagePartySetting.PracticePvPPageData data = PagePartySetting.PracticePvPPageData.CreatePracticePVPData(packet.StageId, packet.BattleObjectInfoList, packet.TargetPcData);
		M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
    }

	/// <summary>
	/// The packet is cast but none of its data is used.
	/// </summary>
	public void EventOpenDataAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEventOpenDataAnsPacket packet = recvedPacket as GCEventOpenDataAnsPacket;
	}

	/// <summary>
	/// Maps the stage type to the info-table key whose sequence is refreshed; for example, PVP_TOWN
	/// updates PVP3_TIME. Stage types not listed are ignored.
	/// </summary>
	public void RefreshEventOpenTimeNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCRefreshEventOpenTimeNotifyPacket packet = recvedPacket as GCRefreshEventOpenTimeNotifyPacket;
		switch (packet.Type)
		{
			case SytaVia.StageType.PVP_GUILD:
				TableDataMgr.Instance.SetInfoSequence( InfoTableType.PVP1_TIME, packet.Sequence );
				break;
			case SytaVia.StageType.PVP_TOWN:
				TableDataMgr.Instance.SetInfoSequence( InfoTableType.PVP3_TIME, packet.Sequence );
				break;
			case SytaVia.StageType.RAID:
				TableDataMgr.Instance.SetInfoSequence( InfoTableType.RAID_TIME, packet.Sequence );
				break;
			case SytaVia.StageType.WORLDBOSS_EVENT:
				TableDataMgr.Instance.SetInfoSequence( InfoTableType.WORLDBOSS_EVENT, packet.Sequence );
				break;
			case SytaVia.StageType.EVENT_RAID2:
				TableDataMgr.Instance.SetInfoSequence( InfoTableType.EPICHERO_EVENT, packet.Sequence );
				break;
		}
	}

	/// <summary>
	/// The new spot index is stored before the notice is built. The notice names the first spot for
	/// that index and is passed through Korean.ReplaceJosa before it is shown.
	/// </summary>
	public void SelectBattleFieldAnsPacketHandler( PacketBase recvedPacket )
	{
		GCSelectBattleFieldAnsPacket packet = recvedPacket as GCSelectBattleFieldAnsPacket;
		Player.Instance.SetBattleFieldSelectSpotIndex(packet.SpotIndex);

		string areaName = GStageHelper.GetFirstSpotNameBySpotIndex(packet.SpotIndex);
		string msg = Korean.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.BATTLE_FIELD_CHANGE_SELECT_NOTIFY_FORMAT, areaName));
		SystemMessageData.Create(msg, SystemMessageType.NORMAL).Show();
	}

	/// <summary>
	/// This is the silent form of the handler above: it stores the spot index and shows no message.
	/// </summary>
	public void SelectBattleFieldNotiPacketHandler(PacketBase recvedPacket)
	{
		GCSelectBattleFieldNotiPacket packet = recvedPacket as GCSelectBattleFieldNotiPacket;
		Player.Instance.SetBattleFieldSelectSpotIndex(packet.SpotIndex);
	}

	/// <summary>
	/// BATTLEFIELD_ALREAD_RANKING is treated like success, so the spot index is still stored and no
	/// dialog is shown.
	/// </summary>
	public void SelectRandomBattleFieldAnsPacketHandler(PacketBase recvedPacket)
	{
		GCSelectRandomBattleFieldAnsPacket packet = recvedPacket as GCSelectRandomBattleFieldAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS || packet.ErrorCode == ContentsErrorCode.BATTLEFIELD_ALREAD_RANKING )
		{
			Player.Instance.SetBattleFieldSelectSpotIndex(packet.SpotIndex);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

	/// <summary>
	/// Both the per-spot guild counts and the rank guild list are overwritten from the packet, with
	/// no error check.
	/// </summary>
	public void LoadBattleFieldSpotGuildCountAnsPacketHandler(PacketBase recvedPacket)
	{
		GCLoadBattleFieldSpotGuildCountAnsPacket packet = recvedPacket as GCLoadBattleFieldSpotGuildCountAnsPacket;
		Player.Instance.SetBattleFieldSpotGuildCount(packet.SpotGuildCount);
		Player.Instance.SetBattleFieldRankGuildInfo(packet.RankGuildInfoList);
	}

	/// <summary>
	/// On success, a local push is registered for EndBattleTime with the packet's message id, and
	/// only then is the return to the title screen started with reason OFFLINE_BATTLE.
	/// </summary>
	public void StartOfflineBattleAnsPacketHandler(PacketBase recvPacket)
	{
		GCStartOfflineBattleAnsPacket packet = recvPacket as GCStartOfflineBattleAnsPacket;
		if( packet.ErrorCode != ContentsErrorCode.SUCCESS )
		{
			NotifyMgr.Instance.AddSystemErrorDialog( packet.ErrorCode );
		}
		else
		{
			SDKBinderManager.Instance.RegisterLocalPush( LocalPushType.EndOfflineBattle, new M2Client.OfflineBattlePushData( packet.EndBattleTime, packet.MessageId ) );
			GameManager.Instance.ConfirmReturnToTitleWithReason(ReturnToMainReason.OFFLINE_BATTLE);
		}
	}

	/// <summary>
	/// The whole packet is stored as the offline battle reward data.
	/// </summary>
	public void OfflineBattleRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCOfflineBattleRewardAnsPacket packet = recvedPacket as GCOfflineBattleRewardAnsPacket;
		Player.Instance.SetOfflineBattleRewardData( packet );
	}
	
	/// <summary>
	/// Errors are shown with the extra true flag and end the handler. An answer that arrives while
	/// the default loading page is current is dropped before any town battle state is set.
	/// </summary>
	public void SearchTownBattleTargetAnsPacketHandler( PacketBase recvedPacket )
	{
		GCSearchTownBattleTargetAnsPacket packet = recvedPacket as GCSearchTownBattleTargetAnsPacket;
		if( packet.ErrorCode != ContentsErrorCode.SUCCESS )
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, true);
			return;
		}

		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default)
			return;

		WorldMgr.Instance.IsTownBattle = true;

		TownBattleType type = TownBattleType.NORMAL;
		// This default is overwritten in both branches below.
		int townID = 1;
		// For the tutorial, the town set is found by name through the tutorial table's TOWN_SET,
		// and the packet's TownSetId is not used. Otherwise a nonzero RevengeTargetID selects
		// REVENGE, and zero selects NORMAL.
		if( packet.IsTutorial == true )
		{
			type = TownBattleType.TUTORIAL;
			TownBattle_NPC_Data tutorialData = GTownBattleHelper.GetTownBattleTutorialTableData();
			townID = (int)M2TableDB.Town_Set.GetDataByNAME(tutorialData.TOWN_SET).ID;
			LevelController.Instance.SetTownBattleTownSetId(townID);
		}
		else
		{
			if (packet.RevengeTargetID != 0)
			{
				type = TownBattleType.REVENGE;
			}
			else
			{
				type = TownBattleType.NORMAL;
			}
			
			townID = packet.TownSetId;
			LevelController.Instance.SetTownBattleTownSetId(packet.TownSetId);
		}


		// The battle data is prepared before the preview is loaded, and the battle type chosen
		// above is passed to both calls.
		GBattleZoneHelper.PrepareTownBattleData( packet.TargetPcData, packet.SpawnInfoList, packet.BuildingSkillList, packet.lowerPvpTierID, packet.TargetTownLevel, packet.CombatPowerAverage, type);
		
		WorldMgr.Instance.LoadTownBattlePreview( townID, type );
	}

	/// <summary>
	/// Follows the same early returns and state setup as the search handler above, but always uses
	/// PRACTICE and also installs the enemy stage buff skill list.
	/// </summary>
	public void SearchTownBattlePracticeAnsPacketHandler( PacketBase recvedPacket )
	{
		GCSearchTownBattlePracticeAnsPacket packet = recvedPacket as GCSearchTownBattlePracticeAnsPacket;
		if( packet.ErrorCode != ContentsErrorCode.SUCCESS )
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, true);
			return;
		}

		if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default)
			return;

		WorldMgr.Instance.IsTownBattle = true;
		int townID = packet.TownSetId;
		LevelController.Instance.SetTownBattleTownSetId(packet.TownSetId);

		GBattleZoneHelper.PrepareTownBattleData(packet.TargetPcData, packet.SpawnInfoList, packet.BuildingSkillList, packet.lowerPvpTierID, packet.TargetTownLevel, packet.CombatPowerAverage, TownBattleType.PRACTICE);
		GBattleZoneHelper.SetEnemyStageBuffSkillList(packet.EnemySkillList);
		WorldMgr.Instance.LoadTownBattlePreview(townID, TownBattleType.PRACTICE);
	}

	/// <summary>
	/// Reports the result of a defense of the player's town.
	/// </summary>
	public void NotifyTownBattleAnsPacketHandler( PacketBase recvedPacket )
	{
		GCNotifyTownBattleAnsPacket packet = recvedPacket as GCNotifyTownBattleAnsPacket;

		string msg;
		bool enableFx = false;
		if( packet.IsWin )
		{
			enableFx = true;
			// On a win with a non-empty defense deck, one deck NPC is named in the message.
			// Range(0, Count) with int arguments excludes the upper bound, so a deck of 3 yields
			// index 0, 1 or 2.
			if (Player.Instance.TownBattleDefenseDeck != null && Player.Instance.TownBattleDefenseDeck.Count > 0)
			{
				int randValue = UnityEngine.Random.Range(0, Player.Instance.TownBattleDefenseDeck.Count);
				long usedNpcId = Player.Instance.TownBattleDefenseDeck[randValue];
				M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(usedNpcId);
				msg = StringExt.ReplaceJosa( M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_DEFENCE_SUCCESS_NPC,GClassHelper.GetNpcClassName(npcData),packet.AttackerName) );
			}
			else
			{
				msg = StringExt.ReplaceJosa( M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_DEFENCE_SUCCESS,packet.AttackerName) );
			}
		}
		else
		{
			msg = StringExt.ReplaceJosa( M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_DEFENCE_FAIL,packet.AttackerName) );
			// Only a loss sets the town battle defeat flag.
			Player.Instance.SetTownBattleDefeatNotify( true );
		}

		// Building production times are updated from the key/value pairs whatever the battle
		// outcome.
		if( packet.TimeAssetInfoList != null )
		{
			for( int i = 0; i < packet.TimeAssetInfoList.Count; i++ )
			{
				Player.Instance.SetBuildingProduceTime( packet.TimeAssetInfoList[i].Key, packet.TimeAssetInfoList[i].Value );
			}
		}
		
		SystemMessageData.Create(msg, SystemMessageType.NORMAL).SetEnableFx( enableFx ).Show(true);

		// Outside the STAGE controller, a town sync is requested with the last known update
		// sequence. Inside a stage, no sync request is sent.
		if( WorldMgr.Instance.GetCurrentControllerType() != WorldControllerType.STAGE )
		{
			CGSyncTownNotifyPacket syncPacket = new CGSyncTownNotifyPacket();
			syncPacket.LastUpdateSequence = Player.Instance.GetTownDataLastUpdateSequence();
			GGameServer.Instance.Send(syncPacket);
		}
	}
	
	/// <summary>
	/// On success with a non-null list, the revenge list is cleared and refilled; a null list
	/// leaves it untouched. DATA_NOT_FOUND is silent, while other errors are shown.
	/// </summary>
	public void TownBattleHistoryAnsPacketHandler( PacketBase recvedPacket )
	{
		GCTownBattleHistoryAnsPacket packet = recvedPacket as GCTownBattleHistoryAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			if( packet.DefenseHistoryList != null )
			{
				Player.Instance.TownBattleRevengeList.Clear();
				Player.Instance.TownBattleRevengeList.AddRange(packet.DefenseHistoryList);
			}
		}
		else if(packet.ErrorCode != ContentsErrorCode.DATA_NOT_FOUND)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}
	
	/// <summary>
	/// An entry is patched only when both Id and IssueTime match. The loop does not break, so every
	/// matching entry gets IsWin and ResultType.
	/// </summary>
	public void TownBattleHistoryNotifyPacketHandler( PacketBase recvedPacket )
	{
		GCTownBattleHistoryNotifyPacket packet = recvedPacket as GCTownBattleHistoryNotifyPacket;
		if( packet.History != null )
		{
			for( int i = 0; i < Player.Instance.TownBattleRevengeList.Count; i++ )
			{
				if(Player.Instance.TownBattleRevengeList[i].Id == packet.History.Id && Player.Instance.TownBattleRevengeList[i].IssueTime == packet.History.IssueTime)
				{
					Player.Instance.TownBattleRevengeList[i].IsWin = packet.History.IsWin;
					Player.Instance.TownBattleRevengeList[i].ResultType = packet.History.ResultType;
				}
			}
		}
	}
	
	/// <summary>
	/// The town battle tutorial is cleared only when a tutorial battle ends with COMPLETE or
	/// GAMEOVER. The result screen is shown on every success, and failures are silent.
	/// </summary>
	public void EndTownBattleAnsPacketHandler( PacketBase recvedPacket )
	{
		GCEndTownBattleAnsPacket packet = recvedPacket as GCEndTownBattleAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
			if( packet.IsTutorial == true )
			{
				StageFinishReason reason = packet.FinishReason;
				if( reason == StageFinishReason.COMPLETE || reason == StageFinishReason.GAMEOVER )
				{
					GameManager.Instance.TutorialSystem.ClearTownBattleTutorial();
				}
			}
            GBattleZoneHelper.ShowTownBattleResult(packet);
        }
	}
	
	/// <summary>
	/// The current deck list is cleared first, so the deck stays empty when NpcIdList is null.
	/// Otherwise it is replaced by a new list copied from the packet.
	/// </summary>
	public void TownBattleDefenseDeckNotifyPacketHandler( PacketBase recvedPacket )
	{
		GCTownBattleDefenseDeckNotifyPacket packet = recvedPacket as GCTownBattleDefenseDeckNotifyPacket;
		if (packet == null || Player.Instance == null)
			return;

		Player.Instance.TownBattleDefenseDeck.Clear();
		if (packet.NpcIdList != null)
		{
			Player.Instance.TownBattleDefenseDeck = new System.Collections.Generic.List<long>(packet.NpcIdList);
		}
	}
	
	/// <summary>
	/// Errors are shown as a dialog, and the MAIN indicator update is queued on both success and
	/// failure.
	/// </summary>
	public void SaveTownBattleDefenseDeckReqPacketHandler( PacketBase recvedPacket )
	{
		GCSaveTownBattleDefenseDeckReqPacket packet = recvedPacket as GCSaveTownBattleDefenseDeckReqPacket;
		if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
	}
	
	/// <summary>
	/// Follows the same replace-on-success rule as the town battle history, applied to the break-in
	/// revenge list.
	/// </summary>
	public void BreakInEnemyHistoryAnsPacketHandler( PacketBase recvedPacket )
	{
		GCBreakInEnemyHistoryAnsPacket packet = recvedPacket as GCBreakInEnemyHistoryAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			if( packet.BreakInEnemyHistoryList != null )
			{
				Player.Instance.BreakInRevengeList.Clear();
				Player.Instance.BreakInRevengeList.AddRange(packet.BreakInEnemyHistoryList);
			}
		}
		else if(packet.ErrorCode != ContentsErrorCode.DATA_NOT_FOUND)
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}
	
	public void BreakInEnemyHistoryNotiPacketHandler(PacketBase recvedPacket)
	{
		GCBreakInEnemyHistoryNotiPacket packet = recvedPacket as GCBreakInEnemyHistoryNotiPacket;
		if (GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial())//튜토리얼에서 뜬 결과는 무시
		{
			string msg = string.Empty;
			if(packet.EnemyCount > 1)
			{
				// Counts above 1 use the count format; 0 or 1 use the plain message.
				msg = M2Util.OutputStringFormat(M2StrID.ADD_BREAKIN_ATTACK_LIST_COUNT_MESSAGE, packet.TargetName, packet.EnemyCount);
			}
			else
			{
				msg = M2Util.OutputStringFormat(M2StrID.ADD_BREAKIN_ATTACK_LIST_MESSAGE, packet.TargetName);
			}
			
			SystemMessageData.Create(msg,SystemMessageType.NORMAL).SetPriority(PriorityType.RESULT_BREAKIN_MESSAGE).Show();
		}

		// The break-in defeat flag is set even when the message above is suppressed.
		Player.Instance.SetBreakInDefeatNotify( true );
	}
	
	/// <summary>
	/// Replaces the first entry whose Id matches with the whole History object, then stops. Unlike
	/// the town history notify, IssueTime is not compared.
	/// </summary>
	public void BreakInEnemyRevengeDoneNotifyPacketHandler( PacketBase recvedPacket )
	{
		GCBreakInEnemyRevengeDoneNotifyPacket packet = recvedPacket as GCBreakInEnemyRevengeDoneNotifyPacket;
		for( int i = 0; i < Player.Instance.BreakInRevengeList.Count; i++ )
		{
			if( Player.Instance.BreakInRevengeList[i].Id == packet.History.Id )
			{
				Player.Instance.BreakInRevengeList[i] = packet.History;
				break;
			}
		}
	}

	/// <summary>
	/// On success, the guild skill level returned for the battle is stored; failures are silent.
	/// </summary>
	public void StartTownBattleAnsPacketHandler( PacketBase recvedPacket )
	{
		GCStartTownBattleAnsPacket packet = recvedPacket as GCStartTownBattleAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.SetGuildSkillLevel(packet.GuildSkillLv);
		}
	}

	/// <summary>
	/// The practice form stores the guild skill level the same way.
	/// </summary>
	public void StartTownBattlePracticeAnsPacketHandler( PacketBase recvedPacket )
	{
		GCStartTownBattlePracticeAnsPacket packet = recvedPacket as GCStartTownBattlePracticeAnsPacket;
		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.SetGuildSkillLevel(packet.GuildSkillLv);
		}
	}

	/// <summary>
	/// The same town data is both stored on Player and used to update the building search local
	/// push.
	/// </summary>
	public void TownDataPacketHandler( PacketBase recvedPacket )
	{
		GCTownDataPacket packet = recvedPacket as GCTownDataPacket;
		Player.Instance.SetTownData( packet.TownData );
		SDKBinderManager.Instance.UpdateBuildingSearchLocalPush(packet.TownData);
	}

	/// <summary>
	/// When CheckErrorCodeBuildingRestore returns true, the handler returns before anything else
	/// runs. In that case neither the building data nor the generic error dialog is applied.
	/// </summary>
	public void StartBuildingAnsPacketHandler( PacketBase recvedPacket )
	{
		GCStartBuildingAnsPacket packet = recvedPacket as GCStartBuildingAnsPacket;
		if (CheckErrorCodeBuildingRestore(packet.ErrorCode))
		{
			return;
		}

		if( packet.ErrorCode == ContentsErrorCode.SUCCESS )
		{
			Player.Instance.SetBuildingData(packet.BuildingData);
		}
		else
		{
			NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
		}
	}

}
