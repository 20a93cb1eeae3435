/*
 * Partial SessionOwner handlers that each cast an incoming PacketBase to one concrete answer or
 * notify packet and apply it to the client. They cover NPC classes, NPC storage, the illustrated
 * NPC collection, composing, exchange, operation events, the outpost town, faction quests and PC
 * class level-up. A successful answer usually updates Player.Instance first, then queues popups or
 * cutscenes through NotifyMgr, then refreshes IndicatorMgr markers; a failed answer usually
 * becomes a system error dialog. Several item-consuming handlers report the success flag to
 * SDKBinderManager on both branches. Outpost packets drive the shared OutpostController singleton,
 * which holds the remote characters that later packets look up by PcId.
 */
using System.Collections.Generic;
using SytaVia;
using UnityEngine;
using M2Network;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CFPacket;
using M2Client;
using M2;

public partial class SessionOwner : MonoBehaviour
{
    #region Npc
    /// <summary>
    /// Handles the NPC level answer. On success it snapshots the stored class data, applies the
    /// server's data, queues a LEVEL class-up cutscene, then refreshes grade caps, equip slots,
    /// skill marks and indicators.
    /// </summary>
    public void NpcDetermineLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcDetermineLevelAnsPacket recv = (GCNpcDetermineLevelAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {           
            var npcClassId = recv.NpcClassData.Id;
            // The stored entry is looked up by the server's Id; the code that follows dereferences
            // it without a null check, so the NPC class must already be held locally.
            var oldNpcClassData = Player.Instance.GetNpcClassData(npcClassId);
            // The clone and the scalar locals below are taken before UpdateNpcClassData runs, so
            // the popup receives values captured ahead of the update.
            var oldBaseClassData = oldNpcClassData.Clone() as M2Client.BaseClassData;

            var oldLevel = (int)oldNpcClassData.Level;
            var oldExp = (int)oldNpcClassData.Exp;
            var oldGrade = (int)oldNpcClassData.Grade;
            var oldBreakLimitCount = oldNpcClassData.GetBreakLimitLevel();
            Player.Instance.UpdateNpcClassData(recv.NpcClassData); //Player Update            

            // This is the same object reference as oldNpcClassData, not a copy; UpdateSkill and
            // the popup both act on whatever that object holds after the update.
            var newNpcClassData = oldNpcClassData;
            newNpcClassData.UpdateSkill();

            // 팝업 UI 데이터 세팅
            ClassLevelUpData levelupData = new ClassLevelUpData(oldLevel, oldExp, oldGrade, oldBreakLimitCount, newNpcClassData);
            // The true argument and null callback are passed through unchanged to the cutscene
            // data; the cutscene is queued through NotifyMgr rather than shown at once.
            NotifyMgr.Instance.AddNotifyData(new CutSceneClassUp.CutSceneItemData(levelupData
                , oldBaseClassData, CutSceneClassUp.CLASS_UP_TYPE.LEVEL, null, true));

            Player.Instance.UpdateMaxLevelOfGradeNpc(recv.NpcClassData.Id);
            // Receives both the pre-update level and the current level, so slots can be compared
            // across the range, e.g. old level 9 and new level 12.
            Player.Instance.CheckNpcNewAvailableEquipSlot(newNpcClassData.ClassId, (int)newNpcClassData.BaseGrade, oldLevel, (int)newNpcClassData.Level);

            Player.Instance.UpdateNpcClassAcquireSkillNewMark(recv.NpcClassData.Id);         
        
            IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_NPC();
            IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }

        // Runs on both branches and sends only whether the answer was OK, so a failed request is
        // reported as false.
        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(recv.ErrorCode == ContentsErrorCode.OK);
    }

    /// <summary>
    /// Handles undoing an NPC break limit: on success the stored class data is replaced, on failure
    /// an error dialog is queued; both paths then reset and rebuild the break-limit indicator for
    /// that NPC.
    /// </summary>
    public void NpcUndoBreakLimitAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcUndoBreakLimitAnsPacket recv = (GCNpcUndoBreakLimitAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            var classId = recv.NpcClassData.Id;
            var oldNpcClassData = Player.Instance.GetNpcClassData(classId);
            Player.Instance.UpdateNpcClassData(recv.NpcClassData);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }

        // Reads recv.NpcClassData.Id outside the success branch, so this runs whatever ErrorCode
        // came back.
        IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_NPC.ResetRemoveCheckList(recv.NpcClassData.Id);
        IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();

        // Reports whether the answer was OK to the SDK binder, as the other item-consuming
        // handlers in this file do.
        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(recv.ErrorCode == ContentsErrorCode.OK);
    }

    /// <summary>
    /// Handles a break-limit answer. An OK answer with null NpcClassData skips every update but
    /// still refreshes the indicator and reports success below.
    /// </summary>
    public void BreakLimitNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBreakLimitNpcAnsPacket recv = (GCBreakLimitNpcAnsPacket)recvedPacket;
        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            if (recv.NpcClassData != null)
            {
                var classId = recv.NpcClassData.Id;
                var oldNpcClassData = Player.Instance.GetNpcClassData(classId);
                var oldLevel = (int)oldNpcClassData.Level;
                var oldExp = (int)oldNpcClassData.Exp;
                var oldGrade = (int)oldNpcClassData.Grade;
                var oldBreakLimitCount = oldNpcClassData.GetBreakLimitLevel();
                // Cast to NpcClassData here, unlike the BaseClassData casts in the level and
                // promotion handlers, to match the CutSceneNpcData constructor used below.
                var oldNpcClassDataCopy = oldNpcClassData.Clone() as M2Client.NpcClassData;

                Player.Instance.UpdateNpcClassData(recv.NpcClassData);

                // 새로운 테이블을 보여주기 위해
                var newNpcClassData = oldNpcClassData;
                newNpcClassData.UpdateSkill();

                // 팝업 UI 데이터 세팅
                ClassLevelUpData levelupData = new ClassLevelUpData(oldLevel, oldExp,
                                                                    oldGrade, oldBreakLimitCount, newNpcClassData);
                // Queued with BREAK_LIMIT type, using CutSceneNpcData rather than the
                // CutSceneItemData used by the level and promotion handlers.
                NotifyMgr.Instance.AddNotifyData(new CutSceneClassUp.CutSceneNpcData(levelupData
                    , oldNpcClassDataCopy, CutSceneClassUp.CLASS_UP_TYPE.BREAK_LIMIT, null, true));

                // The break-limit count is set from the server value after the full data update,
                // then the NPC's entry in the remove check list is reset so the indicator can
                // re-evaluate it.
                Player.Instance.SetNpcClassBreakLimitCount(recv.NpcClassData.Id, recv.NpcClassData.BreakLimitLevel);                
                IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_NPC.ResetRemoveCheckList(recv.NpcClassData.Id);
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }

        // Rebuilt on success and failure alike, after any per-NPC reset above.
        IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();

        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(recv.ErrorCode == ContentsErrorCode.OK);
    }

    /// <summary>
    /// Handles NPC promotion. It follows the same snapshot, update and GRADE cutscene order as the
    /// level handler, then also broadcasts the grade-up to chat and reserves an NPC_GRADEUP shop
    /// condition.
    /// </summary>
    public void PromotionNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPromotionNpcAnsPacket recv = (GCPromotionNpcAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            var npcClassId = recv.NpcClassData.Id;
            var oldNpcClassData = Player.Instance.GetNpcClassData(npcClassId);
            var oldNpcClassDataCopy = oldNpcClassData.Clone() as M2Client.BaseClassData;
            var oldLevel = (int)oldNpcClassData.Level;
            var oldExp = (int)oldNpcClassData.Exp;
            var oldGrade = (int)oldNpcClassData.Grade;
            var oldBreakLimitLevel = oldNpcClassData.GetBreakLimitLevel();

            Player.Instance.UpdateNpcClassData(recv.NpcClassData);

            var newNpcClassData = oldNpcClassData;
            newNpcClassData.UpdateSkill();

            // 팝업 UI 데이터 세팅
            ClassLevelUpData levelupData = new ClassLevelUpData(oldLevel, oldExp,
                                                                oldGrade, oldBreakLimitLevel, newNpcClassData);
            NotifyMgr.Instance.AddNotifyData(new CutSceneClassUp.CutSceneItemData(levelupData
                , oldNpcClassDataCopy, CutSceneClassUp.CLASS_UP_TYPE.GRADE, null, true));

            Player.Instance.UpdateMaxLevelOfGradeNpc(recv.NpcClassData.Id);
            Player.Instance.CheckNpcNewAvailableEquipSlot(newNpcClassData.ClassId, (int)newNpcClassData.BaseGrade, oldLevel, (int)newNpcClassData.Level);

            // Broadcast keyed by the NPC class Id with the CLASS_GradeUP reason.
            ChattingHelper.SendBroadCastNpc(npcClassId, AssetUpdateReason.CLASS_GradeUP); // 브로드캐스트
            Player.Instance.UpdateNpcClassAcquireSkillNewMark(recv.NpcClassData.Id);

            // The reset comes before the re-add so the promoted NPC is evaluated again instead of
            // staying removed from the grade-up indicator.
            IndicatorMgr.Instance.CharSelect_GradeUP_Enable_NPC.ResetRemoveCheckList(recv.NpcClassData.Id);
            IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_NPC();
            // Grade is read from the same object reference held in oldNpcClassData, after
            // UpdateNpcClassData has run.
            Player.Instance.ReserveShopCondAccumulate((int)oldNpcClassData.Grade, 0, new AccumulateType[] { AccumulateType.NPC_GRADEUP });
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }
    #endregion

    #region NpcStorage
    /// <summary>
    /// Handles a new NPC entering storage. It has no ErrorCode branch: every packet inserts the
    /// entry, flags it as new, records it in the illustrated collection, broadcasts the acquisition
    /// with the packet's Reason, and marks indicators.
    /// </summary>
    public void InsertNpcStorageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCInsertNpcStorageAnsPacket recv = (GCInsertNpcStorageAnsPacket)recvedPacket;

        Player.Instance.InsertNpcStorage(recv.NpcStorageId, recv.NpcClassId);
        Player.Instance.AddNewNpcStorage(recv.NpcStorageId);

        //Update Illustrated
        Player.Instance.SetGainIllustratedNpcData(recv.NpcClassId);

        // NPC 획득 브로드캐스트
        ChattingHelper.SendBroadCastNpc(recv.NpcStorageId, recv.Reason);

        IndicatorMgr.Instance.AddCharSelect_New_NPC_STORAGE(recv.NpcStorageId);
        IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();

        // The entry is read back after insertion; the shop condition is reserved only when it
        // exists and is not StorageOnly.
        var storageData = Player.Instance.GetNpcStorageData(recv.NpcStorageId);

        if (storageData != null && !storageData.StorageOnly)
            Player.Instance.ReserveShopCondAccumulate((int)storageData.Grade, 0, new AccumulateType[] { AccumulateType.NPC_GRADEUP });
    }

    /// <summary>
    /// Removes each listed storage entry and its new flag in list order; an empty list does
    /// nothing.
    /// </summary>
    public void DeleteNpcStorageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDeleteNpcStorageAnsPacket recv = (GCDeleteNpcStorageAnsPacket)recvedPacket;

        for (int i = 0; i < recv.DeleteNpcStorageIdList.Count; ++i)
        {
            var npcStorageId = recv.DeleteNpcStorageIdList[i];
            Player.Instance.DeleteNpcStorage(npcStorageId);
            Player.Instance.RemoveNewNpcStorage(npcStorageId);

            // Called once per deleted id, so a list of three ids rebuilds the break-limit
            // indicator three times.
            IndicatorMgr.Instance.AddCharSelect_BreakLimit_Enable_NPC();
        }
    }

    /// <summary>
    /// Only failures are handled here; a successful answer changes no client state in this handler.
    /// </summary>
    public void MoveNpcStorageToInvenAnsPacketHandler(PacketBase recvedPacket)
    {
        GCMoveNpcStorageToInvenAnsPacket recv = (GCMoveNpcStorageToInvenAnsPacket)recvedPacket;

        if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }


    /// <summary>
    /// Same handling as the single move answer: only a failure produces a dialog.
    /// </summary>
    public void ManyMoveNpcStorageToInvenAnsPacketHandler(PacketBase recvedPacket)
    {
        GCManyMoveNpcStorageToInvenAnsPacket recv = (GCManyMoveNpcStorageToInvenAnsPacket)recvedPacket;

        if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Shows an error on failure and, in every case, reports the success flag for item consumption.
    /// </summary>
    public void ComposeSoulStoneAssetAnsPacketHandler(PacketBase recvedPacket)
    {
        GCComposeSoulStoneAssetAnsPacket recv = (GCComposeSoulStoneAssetAnsPacket)recvedPacket;

        if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }

        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(recv.ErrorCode == ContentsErrorCode.OK);
    }
    #endregion

    #region Illustrated
    /// <summary>
    /// Applies the list of already-gained illustrated NPCs. If the player holds a non-null list of
    /// NPCs to force-add, it sends one request carrying that list, and
    /// ForcedAddIllustratedNpcAnsPacketHandler applies the server's reply.
    /// </summary>
    public void LoadIllustratedNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCLoadIllustratedNpcAnsPacket recv = (GCLoadIllustratedNpcAnsPacket)recvedPacket;

        Player.Instance.SetGainIllustratedNpcData(recv.NpcTableIdList);

        List<int> forcedAddNpcTableIds = Player.Instance.GetForcedAddIllustratedNpcList();
        // Only a null list skips the request; an empty but non-null list is still sent.
        if (forcedAddNpcTableIds != null)
        {
            CGForcedAddIllustratedNpcReqPacket req = new CGForcedAddIllustratedNpcReqPacket();
            req.NpcTableIdList = forcedAddNpcTableIds;
            GGameServer.Instance.Send(req);
        }
    }

    /// <summary>
    /// Answer to the request sent by LoadIllustratedNpcAnsPacketHandler; the returned table ids go
    /// through the same SetGainIllustratedNpcData call.
    /// </summary>
    public void ForcedAddIllustratedNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCForcedAddIllustratedNpcAnsPacket recv = (GCForcedAddIllustratedNpcAnsPacket)recvedPacket;

        Player.Instance.SetGainIllustratedNpcData(recv.NpcTableIdList);
    }

    /// <summary>
    /// On failure an error dialog is queued; an OK answer has no handling here.
    /// </summary>
    public void VoteIllustratedNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCVoteIllustratedNpcAnsPacket recv = (GCVoteIllustratedNpcAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {

        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Access info is applied only when the list is present; a null list leaves the existing data
    /// untouched.
    /// </summary>
    public void LoadIllustratedNpcAccessInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCLoadIllustratedNpcAccessInfoAnsPacket recv = (GCLoadIllustratedNpcAccessInfoAnsPacket)recvedPacket;

        if (recv.IllustratedNpcAccessInfoList != null)
        {
            Player.Instance.SetIllustratedNpcAccessInfoToNpcDic(recv.IllustratedNpcAccessInfoList);
        }
    }

    /// <summary>
    /// Voting data is applied only when the list is present, as in the access info handler above.
    /// </summary>
    public void LoadAllIllustratedNpcVotedDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCLoadAllIllustratedNpcVotedDataAnsPacket recv = (GCLoadAllIllustratedNpcVotedDataAnsPacket)recvedPacket;

        if (recv.IllustratedNpcVotedInfoList != null)
        {
            Player.Instance.SetVoteDataListToNpcDic(recv.IllustratedNpcVotedInfoList);
        }
    }

    /// <summary>
    /// Only a failed comment write produces a dialog.
    /// </summary>
    public void WriteIllustratedNpcCommentAnsPacketHandler(PacketBase recvedPacket)
    {
        GCWriteIllustratedNpcCommentAnsPacket recv = (GCWriteIllustratedNpcCommentAnsPacket)recvedPacket;

        if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Only a failed page load produces a dialog.
    /// </summary>
    public void LoadIllustratedNpcCommentPageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCLoadIllustratedNpcCommentPageAnsPacket recv = (GCLoadIllustratedNpcCommentPageAnsPacket)recvedPacket;

        if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Only a failed recommendation produces a dialog.
    /// </summary>
    public void RecomandIllustratedNpcCommentAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRecomandIllustratedNpcCommentAnsPacket recv = (GCRecomandIllustratedNpcCommentAnsPacket)recvedPacket;

        if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Casts the notify packet and performs no further work.
    /// </summary>
    public void LoadIllustratedNpcMyCommentNotiPacketHandler(PacketBase recvedPacket)
    {
        GCLoadIllustratedNpcMyCommentNotiPacket recv = (GCLoadIllustratedNpcMyCommentNotiPacket)recvedPacket;
    }
    #endregion


    #region Compose
    /// <summary>
    /// Handles the compose answer. One specific error code gets its own one-button dialog built
    /// from a UI string in place of the generic error dialog.
    /// </summary>
    public void NpcComposeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcComposeAnsPacket recv = (GCNpcComposeAnsPacket)recvedPacket;
        if (recv.ErrorCode == ContentsErrorCode.MAX_NEW_COMPOSE_VOLUTEER_NOT_READY)
        {
            SystemDialogData systemDialogData = new SystemDialogData(
                M2Util.OutputString(M2StrID.POPUP_CLASS_COMPOSE_CHANGE, StringType.UI, true),
                DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                    null, null, NotifyType.SYSTEM_DIALOG);
            // Goes into the notify queue at DIALOG_PRIORITY with SYSTEM_DIALOG type; the else-if
            // below keeps the generic dialog from also appearing for this code.
            NotifyMgr.Instance.AddNotifyData(systemDialogData);
        }
        else if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
        // The volunteer-not-ready code also counts as not OK here, so it is reported as false.
        SDKBinderManager.Instance.CurrentBinder.SendGameItemConsumption(recv.ErrorCode == ContentsErrorCode.OK);
    }
    /// <summary>
    /// Passes the compose NPC list with its open date, close date and event id to GClassHelper
    /// without checking any error code.
    /// </summary>
    public void NpcComposeInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcComposeInfoAnsPacket recv = (GCNpcComposeInfoAnsPacket)recvedPacket;

        GClassHelper.SetNpcComposeInfoList(recv.NpcList, recv.OpenDate, recv.CloseDate, recv.NpcComposeEventId);
    }
    #endregion

    #region Exchange
    /// <summary>
    /// Only a failed exchange produces a dialog.
    /// </summary>
    public void NpcExchangeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcExchangeAnsPacket recv = (GCNpcExchangeAnsPacket)recvedPacket;

        if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }
    #endregion

    #region Operation Event
    /// <summary>
    /// Applies the event progress list and flags the EVENT indicator for refresh.
    /// </summary>
    public void OperationEventProgressNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCOperationEventProgressNotifyPacket recv = (GCOperationEventProgressNotifyPacket)recvedPacket;

        Player.Instance.UpdateOperationEventProgress(recv.EventInfoProgressList);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
    }

    /// <summary>
    /// INFO_DATA_REFRESH first bumps the operation-event info sequence; because that code is not
    /// OK, the else branch below also shows an error dialog for it.
    /// </summary>
    public void OperationEventRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCOperationEventRewardAnsPacket recv = (GCOperationEventRewardAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.INFO_DATA_REFRESH)
        {
            TableDataMgr.Instance.IncreaseInfoSequence(InfoTableType.OPERATION_EVENT);
        }

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Unlike the reward handler, INFO_DATA_REFRESH here is logged and bumps the info sequence
    /// without showing a dialog, because the dialog sits in an else-if.
    /// </summary>
    public void OperationEventDetailCheckAnsPacketHandler(PacketBase recvedPacket)
    {
        GCOperationEventDetailCheckAnsPacket recv = (GCOperationEventDetailCheckAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.INFO_DATA_REFRESH)
        {
            Debug.LogErrorFormat("GCOperationEventRewardAnsPacket ErrorCode : {0}", recv.ErrorCode);

            TableDataMgr.Instance.IncreaseInfoSequence(InfoTableType.OPERATION_EVENT);
        }
        else if (recv.ErrorCode != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }

        // Only an OK answer refreshes the EVENT indicator.
        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
        }
    }
    #endregion

    #region  Outpost
    /// <summary>
    /// Handles entering the outpost. On success it stores proud ranks, logs into OutpostController
    /// at the given channel and position, and loads the outpost town only when the player is not
    /// already in it. Every failure logs the controller back out after showing a dialog.
    /// </summary>
    public void OutpostLoginAnsPacketHandler(PacketBase recvedPacket)
    {
        GCOutpostLoginAnsPacket recv = (GCOutpostLoginAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            Player.Instance.SetHighestProudRank(recv.ProudRankList);
            OutpostController.Instance.LoginOutpost(recv.OutpostChannel, recv.Position.ToVector3());

            // Guards against reloading the outpost page when the current town is already Outpost.
            if(WorldMgr.Instance.CurrentTownType != TownType.Outpost)
            {
                WorldMgr.Instance.LoadOutpost(new PageTown.PageTownPlayerData(null), null);
            }
        }
        else
        {
            // The channel-limit error gets a formatted message with arguments 1 and
            // recv.MaxChannel, matching the comment's range of usable channels, e.g. 1 and 5.
            if (recv.ErrorCode == ContentsErrorCode.OUTPOST_IMPOSSIBILITY_CHANNEL)
            {
                //1. 최대 채널수 "%d개까지만 사용할 수 있습니다."
                SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_OUTPOST_IMPOSSIBILITY_CHANNEL, new object[] { 1, recv.MaxChannel }), DialogButtonType.ONE_BUTTON).Show(true);
            }
            else
            {
                NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
            }
            // Runs after either dialog, so a failed login never leaves the controller in a
            // logged-in state.
            OutpostController.Instance.LogoutOutpost();
        }
    }

    /// <summary>
    /// Moves the remote outpost character with this PcId toward the received position.
    /// </summary>
    public void FC_OutpostPositionAnsPacketHandler(PacketBase recvedPacket)
    {
        FCOutpostPositionAnsPacket recv = (FCOutpostPositionAnsPacket)recvedPacket;
        OutpostController.Instance.SetDestinationOutpostCharacter(recv.PcId, recv.Position.ToVector3());
    }

    /// <summary>
    /// Hands one character's render info to OutpostController; the notify handler below passes a
    /// whole collection.
    /// </summary>
    public void FC_OutpostInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        FCOutpostInfoAnsPacket recv = (FCOutpostInfoAnsPacket)recvedPacket;
        OutpostController.Instance.SetRenderInfo(recv.RenderInfo);
    }

    /// <summary>
    /// Builds a print-message packet locally and routes it through PrintMessageNotifyPacketHandler,
    /// so the text appears the same way a server message would.
    /// </summary>
    private void PrintDebugMessage(string msg)
    {
        GCPrintMessageNotifyPacket recvPrintMsg = new GCPrintMessageNotifyPacket();
        recvPrintMsg.Message = msg;
        PrintMessageNotifyPacketHandler(recvPrintMsg);
    }

    /// <summary>
    /// Prints one header line for the character, then one line per equipped item when EquipList is
    /// non-null.
    /// </summary>
    private void PrintDebugRenderInfo(RenderInfo info)
    {
        PrintDebugMessage(string.Format("@OutPost Log / Name:{0}, PcId:{1}, ClassId:{2}, Gender:{3}", info.Name, info.PcId, info.ClassId, info.Gender));

        if (info.EquipList != null)
        {
            for (int i = 0; i < info.EquipList.Count; ++i)
            {
                // The entry key is cast to ClassEquipSlot so the slot name appears in the log line
                // instead of a raw number.
                PrintDebugMessage(string.Format("@OutPost Log / Slot:{0}, TableId:{1}, BLCount:{2}", (ClassEquipSlot)info.EquipList[i].Key, info.EquipList[i].Value.TableId, info.EquipList[i].Value.BreakLimitCount));
            }
        }
    }

    /// <summary>
    /// Hands a batch of render infos to OutpostController.
    /// </summary>
    public void FC_OutpostInfoNotifyPacketHandler(PacketBase recvedPacket)
    {
        FCOutpostInfoNotifyPacket recv = (FCOutpostInfoNotifyPacket)recvedPacket;

        OutpostController.Instance.SetRenderInfos(recv.RenderInfos);
    }

    /// <summary>
    /// Channel change: on success it logs in on the new channel and always reloads the outpost,
    /// with no town-type check like the login handler has. Two outpost codes get dedicated dialogs
    /// before falling back to the generic error.
    /// </summary>
    public void ChangeOutpostChannelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCChangeOutpostChannelAnsPacket recv = (GCChangeOutpostChannelAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            OutpostController.Instance.LoginOutpost(recv.Channel, recv.Position.ToVector3());
            WorldMgr.Instance.LoadOutpost(new PageTown.PageTownPlayerData(null), null);
        }
        else if(recv.ErrorCode == ContentsErrorCode.OUTPOST_IMPOSSIBLE_CHANNEL_MOVE)
        {
            // Shown with Show(false), unlike the channel-limit dialog, which uses Show(true).
            SystemDialogData.Create(M2StrID.POPUP_MOVE_OUTPOST_IMPOSSIBLE, DialogButtonType.ONE_BUTTON).Show(false);
        }
        else if(recv.ErrorCode == ContentsErrorCode.OUTPOST_IMPOSSIBILITY_CHANNEL)
        {
            //1. 최대 채널수 "%d개까지만 사용할 수 있습니다."
            SystemDialogData.Create(M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_OUTPOST_IMPOSSIBILITY_CHANNEL, new object[] { 1, recv.MaxChannel }), DialogButtonType.ONE_BUTTON).Show(true);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Removes the leaving character from the controller by PcId.
    /// </summary>
    public void FC_OutpostLeaveNotifyPacketHandler(PacketBase recvedPacket)
    {
        FCOutpostLeaveNotifyPacket recv = (FCOutpostLeaveNotifyPacket)recvedPacket;
        OutpostController.Instance.RemoveOutpostCharacter(recv.PcId);
    }

    /// <summary>
    /// Plays a social motion for a remote outpost character. Packets about the local player are
    /// ignored, as are PcIds the controller does not hold.
    /// </summary>
    public void FC_OutpostSocialMotionAnsPacketHandler(PacketBase recvedPacket)
    {
        FCOutpostSocialMotionAnsPacket recv = (FCOutpostSocialMotionAnsPacket)recvedPacket;

        if (Player.Instance.PcDbId == recv.PcId)
            return;

        M2OutpostRemotePlayer outpostRemotePlayer = OutpostController.Instance.GetOutpostCharacter(recv.PcId);
        if (outpostRemotePlayer != null)
        {
            if (recv.Type == SocialMotionType.EMOTICON)
            {
                // An emoticon row with an empty or zero MOTIONID shows only the icon, with no body
                // motion.
                Emoticon_Data data = M2TableDB.Emoticon.GetDataByID(recv.Index);
                if (!data.MOTIONID.IsNullOrEmtpyOrZero())
                {
                    // An unrecognised motion name falls back to OutpostMotionType.NONE; the
                    // duration for that type is looked up and passed to SetEmotion.
                    OutpostMotionType tempOMType = data.MOTIONID.ToEnumFast<OutpostMotionType>(OutpostMotionType.NONE);
                    outpostRemotePlayer.OutpostMotionType = tempOMType;
                    float motionDuration = outpostRemotePlayer.AnimSystem.GetOutpostMotionDuration(tempOMType);
                    outpostRemotePlayer.ActionSystem.SetEmotion(motionDuration);
                }

                // The option check comes after the motion is set, so turning emoticons off hides
                // the icon but the character still plays the motion.
                if (OptionData.Instance.EnableEmoticon == false)
                    return;

                outpostRemotePlayer.ShowEmoticon(recv.Index);
            }
            else if (recv.Type == SocialMotionType.RADIO)
            {
                // Radio messages use the Team_Radio table and, whether or not a motion plays, show
                // the row's string as a balloon on the GUILD chat channel.
                Team_Radio_Data data = M2TableDB.Team_Radio.GetDataByID(recv.Index);
                if (!data.MOTIONID.IsNullOrEmtpyOrZero())
                {
                    OutpostMotionType tempOMType = data.MOTIONID.ToEnumFast<OutpostMotionType>(OutpostMotionType.NONE);
                    outpostRemotePlayer.OutpostMotionType = tempOMType;
                    float motionDuration = outpostRemotePlayer.AnimSystem.GetOutpostMotionDuration(tempOMType);
                    outpostRemotePlayer.ActionSystem.SetEmotion(motionDuration);
                }

                outpostRemotePlayer.ShowBalloonMessage(M2Util.OutputString(data.STRING), ChatChannelType.GUILD);
            }
            else if (recv.Type == SocialMotionType.OUTPOST_ITEM)
            {
                // Outpost items always play the fixed OUTPOST_WING_PRIDE motion; recv.Index is not
                // read for this type.
                OutpostMotionType tempOMType = "OUTPOST_WING_PRIDE".ToEnumFast<OutpostMotionType>(OutpostMotionType.NONE);
                outpostRemotePlayer.OutpostMotionType = tempOMType;
                float motionDuration = outpostRemotePlayer.AnimSystem.GetOutpostMotionDuration(tempOMType);
                outpostRemotePlayer.ActionSystem.SetEmotion(motionDuration);
            }
        }
    }


    #endregion

    /// <summary>
    /// On success it stores the server's accumulated outpost quest count and flags the MAIN
    /// indicator.
    /// </summary>
    public void FactionQuestGetBoardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCFactionQuestGetBoardAnsPacket recv = (GCFactionQuestGetBoardAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            Player.Instance.TotalOutpostQuestAccumulatCount = recv.Count;
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(recv.ErrorCode);
        }
    }

    /// <summary>
    /// Records the reward as received for the accumulate id only on success; a failure shows
    /// nothing.
    /// </summary>
    public void FactionQuestGetRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCFactionQuestGetRewardAnsPacket recv = (GCFactionQuestGetRewardAnsPacket)recvedPacket;

        if (recv.ErrorCode == ContentsErrorCode.OK)
        {
            Player.Instance.AddOutpostQuestRewardRecv(recv.AccumulateId);
        }
    }

    #region PCClass
    /// <summary>
    /// Hands the whole detail packet to OutpostController.
    /// </summary>
    public void DetailPcClassInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDetailPcClassInfoAnsPacket recv = (GCDetailPcClassInfoAnsPacket)recvedPacket;
        OutpostController.Instance.SetDetailInfo(recv);
    }   

    /// <summary>
    /// A kick notice logs the outpost out in the same way a failed login does.
    /// </summary>
    public void FC_OutpostKickedNotifyPacketHandler(PacketBase recvedPacket)
    {
        FCOutpostKickedNotifyPacket recv = (FCOutpostKickedNotifyPacket)recvedPacket;
        OutpostController.Instance.LogoutOutpost();
    }

    /// <summary>
    /// Applies a PC class level answer by writing Level and Exp into the stored class data object
    /// itself rather than replacing it. Combat power and grade cap always update; cutscene, shop
    /// and indicator work runs only while the CUTSCENE_COMPOSE mark state is set.
    /// </summary>
    public void LevelUpPcClassAnsPacketHandler(PacketBase recvedPacket)
    {
        GCLevelUpPcClassAnsPacket recv = (GCLevelUpPcClassAnsPacket)recvedPacket;

        var classId = recv.ClassId;

        // A class the player does not own is logged and ignored, so the lookups below always find
        // data.
        if (!Player.Instance.HasPcClassByClassId(classId))
        {
            Debug.LogErrorFormat("가지고 있지 않는 PCClass 입니다. pcClassId : {0}", classId);
            return;
        }

        var oldClassData = Player.Instance.GetPcClassDataByClassId(classId);
        var oldClassDataCopy = oldClassData.Clone() as M2Client.BaseClassData;
        var oldLevel = (int)oldClassData.Level;
        var oldExp = (int)oldClassData.Exp;
        var oldGrade = (int)oldClassData.Grade;

        oldClassData.Level = (M2Short)recv.Level;
        oldClassData.Exp = (M2Int)recv.Exp;
        oldClassData.UpdateSkill();

        // Example: old level 10 and recv.Level 11 gives isLevelUp true; a level that stays at 30
        // while Exp rises from 100 to 150 gives false.
        bool isLevelUp = ((int)oldClassData.Level > oldLevel);
		// True only when Exp rose and the class is already at its max level, e.g. level 30 at max
		// with Exp 100 to 150; a level-up alone does not set it.
		bool isMaxGradeLevelUp = ((int)oldClassData.Exp > oldExp) && Player.Instance.IsMaxLevelPcClassByClassId(classId);

        // Only the message priority differs: the battle page uses
        // RESULT_COMBATPOWER_SYSTEMMESSAGE, and other pages show it after cutscenes.
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
        {
            oldClassData.UpdateCombatPower(isLevelUp, PriorityType.RESULT_COMBATPOWER_SYSTEMMESSAGE);
        }
        else
        {
            oldClassData.UpdateCombatPower(isLevelUp, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
        }

        Player.Instance.UpdateMaxLevelOfGradePcClassByClassId(classId);

        // This early return also skips the indicator refreshes at the end of the method, not just
        // the cutscene.
        if (!Player.Instance.IsMarkState(ClientMarkState.CUTSCENE_COMPOSE))
            return;

        if (isLevelUp)
        {
            bool isBattle = WorldMgr.Instance.IsBattleZone;

            ClassLevelUpData levelUpData = new ClassLevelUpData(oldLevel, oldExp,
                                                                oldGrade, 0, oldClassData);

            // Auto-continue is turned off in a battle zone; outside one, the cutscene is also set
            // to continue immediately below.
            CutSceneClassUp.CutSceneNpcData cutScene = new CutSceneClassUp.CutSceneNpcData(levelUpData
                , oldClassDataCopy, CutSceneClassUp.CLASS_UP_TYPE.LEVEL, null, !isBattle);

            if (!isBattle)
            {
                cutScene.SetContinuousCutSceneImmedeately(true);
            }

            NotifyMgr.Instance.AddNotifyData(cutScene);
            Player.Instance.UpdatePcClassAcquireSkillNewMarkByClassId(recv.ClassId);
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PACKAGE_SHOP);
            // The shop condition uses the new level, because oldClassData was already overwritten
            // above.
            Player.Instance.ReserveShopCondAccumulate((int)oldClassData.Level, 0, new AccumulateType[] { AccumulateType.CLASS_LEVEL_UP });
        }

        if (isMaxGradeLevelUp)
        {
            Player.Instance.ReserveShopCondAccumulate(new AccumulateType[] { AccumulateType.CLASS_MAX_GRADEUP });
        }

        // These three indicators are refreshed whenever the mark state check passed, whether or
        // not the level changed.
        IndicatorMgr.Instance.AddCharSelect_GradeUP_Enable_PC();
        IndicatorMgr.Instance.AddCharSelect_Rebirth_Enable_PC();
        IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_PC();
    }
    #endregion
}
