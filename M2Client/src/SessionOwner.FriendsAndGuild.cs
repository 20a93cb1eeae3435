/*
 * Handles server answers and notices for friends, whisper deletion, chat disconnects, contents
 * guides, dispatch, epic hero events, a seven-day cash charge event, town visits, friendship
 * points and guilds. Most handlers cast the incoming PacketBase to their own packet type and check
 * ErrorCode where the packet carries one. On success they write into shared singletons such as
 * Player.Instance, GContentLockHelper, HostPlayer and IndicatorMgr.Instance; on failure most pass
 * the code to NotifyMgr.Instance as an error dialog. The handlers keep no state of their own in
 * this file. The visit handler is the only one here that chains work: it builds a HostPlayer,
 * sends paged cache requests and loads the host town, and the two cache answer handlers then fill
 * that HostPlayer.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Web;
using System.IO;


using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using M2Share.Packet;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CLPacket;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using FriendData = M2Client.FriendData;
using LandData = M2Client.LandData;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public partial class SessionOwner : MonoBehaviour
{
    #region 친구 목록 패킷 핸들러

    /// <summary>
    /// On success, drops the stored whisper chat for TargetPcId and refreshes the new-whisper
    /// indicator. The IndicatorMgr refresh is skipped when no instance exists, so the data removal
    /// still happens without it.
    /// </summary>
    public void FC_DeleteWhisperUserAnsPacketHandler(PacketBase packetBase)
    {
        FCDeleteWhisperUserAnsPacket pkt = packetBase as FCDeleteWhisperUserAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.RemoveChatWhisperData(pkt.TargetPcId);

            if (IndicatorMgr.Instance != null)
            {
                IndicatorMgr.Instance.RefreshNewWhisperChat();
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Three outcomes: the broadcast-server code only clears the front server's ChatServerConnected
    /// flag, with no dialog. The chatroom code is ignored. Every other code is shown as an error
    /// dialog.
    /// </summary>
    public void FC_DiconnectNotifyPacketHandler(PacketBase packetBase)
    {
        FCDiconnectNotifyPacket pkt = packetBase as FCDiconnectNotifyPacket;

        if (pkt.ErrorCode == ContentsErrorCode.CHAT_BROADCASTSERVER_BROADCASTSERVER_NOT_CONNECT)
        {
            M2Network.GFrontServer.Instance.ChatServerConnected = false;
        }
        else if (pkt.ErrorCode != ContentsErrorCode.CHAT_CHATROOM_CHATROOM_NOT_CONNECT)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    #endregion

    #region CG

    /// <summary>
    /// Copies each contents guide's completion state into GContentLockHelper. A null map returns
    /// without touching any state.
    /// </summary>
    public void ContentsGuideAnsPacketHandler(PacketBase recvedPacket)
    {
        GCContentsGuideAnsPacket pkt = recvedPacket as GCContentsGuideAnsPacket;

        if (pkt.ContentsGuide == null)
        {
            return;
        }

        // item.Value and pkt.ContentsGuide[item.Key] are the same entry, so each guide records its
        // own IsComplete. For example, an entry with Id 5 and IsComplete false records state (5,
        // false).
        foreach (var item in pkt.ContentsGuide)
        {
            GContentLockHelper.AddContentsGuideRewardState(item.Value.Id, pkt.ContentsGuide[item.Key].IsComplete);
        }
    }

    /// <summary>
    /// Uses the same state call as the load handler, so a granted reward marks that guide Id as
    /// complete (true).
    /// </summary>
    public void ContentsGuideRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCContentsGuideRewardAnsPacket pkt = recvedPacket as GCContentsGuideRewardAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            GContentLockHelper.AddContentsGuideRewardState(pkt.Id, true);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Rebuilds dispatch state from the load answer without checking ErrorCode, so it relies on
    /// PlayerDispatchData being present.
    /// </summary>
    public void LoadDispatchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCLoadDispatchAnsPacket pkt = recvedPacket as GCLoadDispatchAnsPacket;

        List<DispatchProgressInfo> dispatchList = pkt.PlayerDispatchData.DispatchProgressInfoList;
        if (dispatchList != null)
        {
            for (int i = 0; i < dispatchList.Count; ++i)
            {
                // An entry with no NPC list is skipped completely, and its land end time is not
                // recorded either.
                if (dispatchList[i].NpcDbIdList == null)
                {
                    continue;
                }
                // Each NPC is keyed by its dispatch id and team Index, and the land time uses the
                // same Index. For example, Index 2, DispatchId 7 and NPCs [10, 11] give
                // AddDispatchNpc(10,7,2), AddDispatchNpc(11,7,2), then
                // AddDispatchLandTime(2,7,end).
                for (int j = 0; j < dispatchList[i].NpcDbIdList.Count; ++j)
                {
                    Player.Instance.AddDispatchNpc(dispatchList[i].NpcDbIdList[j], dispatchList[i].DispatchId, dispatchList[i].Index);
                }

                Player.Instance.AddDispatchLandTime(dispatchList[i].Index, dispatchList[i].DispatchId, dispatchList[i].UtcEndTime);
            }
        }
    }

    /// <summary>
    /// Registers one newly started dispatch in the same way as the load handler: its NPCs first,
    /// then its land end time.
    /// </summary>
    public void StartDispatchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCStartDispatchAnsPacket pkt = recvedPacket as GCStartDispatchAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            DispatchProgressInfo dispatchList = pkt.DispatchProgressInfo;
            for (int i = 0; i < dispatchList.NpcDbIdList.Count; ++i)
            {
                Player.Instance.AddDispatchNpc(dispatchList.NpcDbIdList[i], dispatchList.DispatchId, dispatchList.Index);
            }

            Player.Instance.AddDispatchLandTime(dispatchList.Index, dispatchList.DispatchId, dispatchList.UtcEndTime);

            // After registering, refreshes the reuse times of guild share NPCs under the DISPATCH
            // content type from ReuseTimeUpdateList.
            Player.Instance.UpdateGuildShareNpcAvailableTime(GuildNpcContentsType.DISPATCH, pkt.ReuseTimeUpdateList);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Undoes what the start and load handlers added for team Index, removing both the land time
    /// entry and the NPCs under that Index. A failure code leaves state unchanged and shows no
    /// dialog.
    /// </summary>
    public void CancelDispatchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCancelDispatchAnsPacket pkt = recvedPacket as GCCancelDispatchAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.RemoveDispatchLand(pkt.Index);
            Player.Instance.RemoveDispatchNpcByTeamIndex(pkt.Index);
        }
    }

    /// <summary>
    /// Same removal as the cancel handler, keyed by team Index, for a dispatch the server reports
    /// as ended. Failure codes are not shown.
    /// </summary>
    public void EndDispatchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEndDispatchAnsPacket pkt = recvedPacket as GCEndDispatchAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.RemoveDispatchLand(pkt.Index);
            Player.Instance.RemoveDispatchNpcByTeamIndex(pkt.Index);
        }
    }

    /// <summary>
    /// Stores the event id and progress as given, without an ErrorCode check.
    /// </summary>
    public void EpicHeroEventDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEpicHeroEventDataAnsPacket pkt = recvedPacket as GCEpicHeroEventDataAnsPacket;
        Player.Instance.SetEpicHeroEventDetailData(pkt.EventId, pkt.Progress);
    }

    /// <summary>
    /// A successful reward answer only replaces the stored progress; the event id set by the data
    /// answer stays.
    /// </summary>
    public void EpicHeroRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEpicHeroRewardAnsPacket pkt = recvedPacket as GCEpicHeroRewardAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.SetEpicHeroProgress(pkt.Progress);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Replaces the per-day charge map and the straight-reward received flag together, so both come
    /// from the same answer.
    /// </summary>
    public void Event7DayCashChargeInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEvent7DayCashChargeInfoAnsPacket pkt = recvedPacket as GCEvent7DayCashChargeInfoAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.SetEvent7DayCashCharge(pkt.Event7DayCashChargeMap);
            Player.Instance.SetIsReceiveEvent7DayCashChargeStraightReward(pkt.IsReceiveStraightReward);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// A success answer marks exactly one reward as received: the straight reward when
    /// IsStraightReward is set, otherwise the objective reward for pkt.Day.
    /// </summary>
    public void Event7DayCashChargeCompleteAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEvent7DayCashChargeCompleteAnsPacket pkt = recvedPacket as GCEvent7DayCashChargeCompleteAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            if (pkt.IsStraightReward)
            {
                Player.Instance.SetIsReceiveEvent7DayCashChargeStraightReward(true);
            }
            else
            {
                Player.Instance.SetIsReceiveEvent7DayCashChargeObjectiveReward(pkt.Day);
            }


            // Queues a MAIN indicator refresh so badges tied to these rewards can be recomputed.
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// A server push that marks the Day's reward as completed (claimable) and queues an EVENT
    /// indicator refresh.
    /// </summary>
    public void Event7DayCashChargeCompleteNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCEvent7DayCashChargeCompleteNotifyPacket pkt = recvedPacket as GCEvent7DayCashChargeCompleteNotifyPacket;

        Player.Instance.SetIsCompleteEvent7DayCashChargeReward(pkt.Day);

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
    }
    #endregion

    #region 친구 목록(GC)

    /// <summary>
    /// The list handlers in this region pass the whole packet to Player, which reads the fields it
    /// needs.
    /// </summary>
    public void SendFriendListDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSendFriendListDataAnsPacket pkt = recvedPacket as GCSendFriendListDataAnsPacket;
        Player.Instance.SetFriendList(pkt);
    }

    public void SendApprovalFriendListDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSendApprovalFriendListDataAnsPacket pkt = recvedPacket as GCSendApprovalFriendListDataAnsPacket;
        Player.Instance.SetApprovalFriendList(pkt);
    }

    public void FriendRecommendListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCFriendRecommendListAnsPacket pkt = recvedPacket as GCFriendRecommendListAnsPacket;
        Player.Instance.SetFriendRecommendList(pkt);
    }

    /// <summary>
    /// ApprovalFriend is called even when FriendData is null. The unchecked-friend badge is raised
    /// only when an entry is actually present.
    /// </summary>
    public void ApprovalFriendDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCApprovalFriendDataAnsPacket pkt = recvedPacket as GCApprovalFriendDataAnsPacket;
        Player.Instance.ApprovalFriend(pkt.FriendData);

        // 요청 목록에 친구 추가하는 경우
        if (pkt.FriendData != null)
        {
            IndicatorMgr.Instance.HasNotCheckedFriendList = true;
        }
    }

    /// <summary>
    /// Server push counterpart of the handler above, reading FriendInfo instead of FriendData, with
    /// the same null rule for the badge.
    /// </summary>
    public void ApprovalFriendNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCApprovalFriendNotifyPacket pkt = recvedPacket as GCApprovalFriendNotifyPacket;
        Player.Instance.ApprovalFriend(pkt.FriendInfo);

        // 요청 목록에 친구 추가하는 경우
        if (pkt.FriendInfo != null)
        {
            IndicatorMgr.Instance.HasNotCheckedFriendList = true;
        }
    }

    public void RefuseFriendDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRefuseFriendDataAnsPacket pkt = recvedPacket as GCRefuseFriendDataAnsPacket;
        Player.Instance.RefuseFriend(pkt.TargetPcId);
    }

    #endregion

    #region 친구 목록 패킷 핸들러(CG)

    /// <summary>
    /// Any failure is shown as a dialog. FRIEND_ALREADY_TARGET_FRIEND also removes the friend
    /// locally, so that code both shows a dialog and deletes the entry.
    /// </summary>
    public void DeleteFriendAnsPacketHandler(PacketBase recvedPacket)
    {
        GCDeleteFriendAnsPacket pkt = recvedPacket as GCDeleteFriendAnsPacket;

        if (pkt.ErrorCode != ContentsErrorCode.NONE)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
        if (pkt.ErrorCode == ContentsErrorCode.NONE || pkt.ErrorCode == ContentsErrorCode.FRIEND_ALREADY_TARGET_FRIEND)
        {
            Player.Instance.DeleteFriend(pkt.TargetPcId);
        }

    }

    /// <summary>
    /// Errors here go through the system message queue at real-time priority instead of a dialog. A
    /// success answer needs no handling in this method.
    /// </summary>
    public void ApprovalFriendAnsPacketHandler(PacketBase recvedPacket)
    {
        GCApprovalFriendAnsPacket pkt = recvedPacket as GCApprovalFriendAnsPacket;

        if (pkt.ErrorCode != ContentsErrorCode.NONE)
        {
            var systemMessageData = new SystemMessageData(M2Util.OuputShareErrorString(pkt.ErrorCode), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(systemMessageData);
        }
    }

    public void RefuseFriendAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRefuseFriendAnsPacket pkt = recvedPacket as GCRefuseFriendAnsPacket;

        if (pkt.ErrorCode != ContentsErrorCode.NONE)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    public void SearchFriendAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSearchFriendAnsPacket pkt = recvedPacket as GCSearchFriendAnsPacket;

        if (pkt.ErrorCode != ContentsErrorCode.NONE)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Failure shows a dialog, passing true where the other handlers in this file pass false.
    /// Success shows the friend-request message instead.
    /// </summary>
    public void RequestFriendAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRequestFriendAnsPacket pkt = recvedPacket as GCRequestFriendAnsPacket;

        if (pkt.ErrorCode != ContentsErrorCode.NONE)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, true);
        }
        else
        {
            var systemMessageData = new SystemMessageData(M2Util.OutputString(M2StrID.FRIEND_REQUEST_MESSAGE, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(systemMessageData);
        }

        // The request is recorded locally on success and also when the server reports it already
        // exists as a request or approval, so the local request list still gets the target.
        if (pkt.ErrorCode == ContentsErrorCode.FRIEND_ALREADY_TARGET_REQUEST || pkt.ErrorCode == ContentsErrorCode.FRIEND_ALREADY_TARGET_APPROVAL || pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.AddRequestFriend(pkt);
        }
    }

    /// <summary>
    /// On success, sets up a HostPlayer for the visited town, requests its cache data, then
    /// switches to the host town scene. Failure only shows a dialog and leaves the current scene.
    /// </summary>
    public void VisitAnsPacketHandler(PacketBase recvedPacket)
    {
        GCVisitAnsPacket pkt = recvedPacket as GCVisitAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            HostPlayer hostPlayer = new HostPlayer(pkt);

            // Honor titles are cleared before the packet's titles are added, so the host shows
            // only the titles in this answer, each with its expiry time.
            hostPlayer.ClearHonorTitle();
            if (pkt.HonorTitleList != null)
            {
                for (int i = 0; i < pkt.HonorTitleList.Count; i++)
                {
                    hostPlayer.AddHonorTitle(pkt.HonorTitleList[i].ItemDataTableId, pkt.HonorTitleList[i].UtcExpireTime, true);
                }
            }

            hostPlayer.SetGuildSkillLevel(pkt.GuildSkillLv);

            byte totalNpcPage = pkt.TotalNpcPage;
            byte totalPageClass = pkt.TotalPcClassPage;

            CGFriendPcCacheDataReqPacket pcClassDataReqPacket;
            // Sends one request per page, from 1 up to the total inclusive. For example, a total
            // of 3 sends pages 1, 2 and 3; a total of 0 sends nothing. The answers arrive in
            // FriendPcCacheDataAnsPacketHandler and FriendNpcCacheDataAnsPacketHandler.
            for (byte page = 1; page <= totalPageClass; ++page)
            {
                pcClassDataReqPacket = new CGFriendPcCacheDataReqPacket();
                pcClassDataReqPacket.Page = page;
                GGameServer.Instance.Send(pcClassDataReqPacket);
            }

            CGFriendNpcCacheDataReqPacket npcDataReqPacket;
            for (byte page = 1; page <= totalNpcPage; ++page)
            {
                npcDataReqPacket = new CGFriendNpcCacheDataReqPacket();
                npcDataReqPacket.Page = page;
                GGameServer.Instance.Send(npcDataReqPacket);
            }

            // Sends the client mark request with HandlePacket registered as the callback for its
            // answer.
            CGClientMarkReqPacket markPkt = new CGClientMarkReqPacket();
            markPkt.Mark = 1;
            GGameServer.Instance.Send(markPkt, HandlePacket);

            // The visit flag is set before the town load starts, so code that runs during loading
            // can see that this is a visit.
            User.Instance.IsVisit = true;

            PageLoadingScene.LoadingSceneData data = new PageLoadingScene.LoadingSceneData();
            WorldMgr.Instance.LoadTown(new PageTown.PageTownHostData(), data);

            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Fills the visited host's PC class cache for one page. If no HostPlayer exists when the
    /// answer arrives, the answer is dropped. Error codes are ignored without a dialog.
    /// </summary>
    public void FriendPcCacheDataAnsPacketHandler(PacketBase recvedPacket)
    {
        HostPlayer hostPlayer = HostPlayer.GetNullableHostPlayer();

        if (hostPlayer == null)
        {
            return;
        }

        GCFriendPcCacheDataAnsPacket context = recvedPacket as GCFriendPcCacheDataAnsPacket;

        if (context.ErrorCode == ContentsErrorCode.NONE)
        {
            hostPlayer.SetPcClassCacheData(context.PcCacheDataList);
        }
    }

    /// <summary>
    /// NPC counterpart of the PC cache handler, with the same drop rule when no HostPlayer exists
    /// and the same silent handling of errors.
    /// </summary>
    public void FriendNpcCacheDataAnsPacketHandler(PacketBase recvedPacket)
    {
        HostPlayer hostPlayer = HostPlayer.GetNullableHostPlayer();

        if (hostPlayer == null)
        {
            return;
        }

        GCFriendNpcCacheDataAnsPacket context = recvedPacket as GCFriendNpcCacheDataAnsPacket;

        if (context.ErrorCode == ContentsErrorCode.NONE)
        {
            hostPlayer.SetNpcClassCacheData(context.NpcCacheDataList);
        }
    }

    #endregion

    #region 친구 목록 패킷 핸들러(GC Notify)
    /// <summary>
    /// Removes the refusing player from the local request list.
    /// </summary>
    public void RefuseFriendNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCRefuseFriendNotifyPacket pkt = recvedPacket as GCRefuseFriendNotifyPacket;

        Player.Instance.RemoveRequestFriend(pkt.PcId);
    }

    /// <summary>
    /// Replaces the stored data of a friend with the pushed FriendInfo.
    /// </summary>
    public void UpdateFriendInfoNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateFriendInfoNotifyPacket pkt = recvedPacket as GCUpdateFriendInfoNotifyPacket;

        Player.Instance.ChangeFriendDataByData(pkt.FriendInfo);
    }

    #endregion

    #region 마을

    /// <summary>
    /// Sets the friend list used in the town from the pushed list.
    /// </summary>
    public void TownPcDataListNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCTownPcDataListNotifyPacket pkt = recvedPacket as GCTownPcDataListNotifyPacket;

        Player.Instance.InitTownFriendList(pkt.FriendList);
    }

    #endregion

    #region 우정포인트
    /// <summary>
    /// On success, stores the server's last friendship point time on the friend by direct
    /// assignment. A friend missing from the local list is skipped with no error.
    /// </summary>
    public void GiveLandBlessAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGiveLandBlessAnsPacket pkt = recvedPacket as GCGiveLandBlessAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            FriendData friendData = Player.Instance.GetFriendDataByDbId(pkt.FriendId);
            if (friendData != null)
            {
                friendData.LastUpdateFriendShipPointTime = pkt.LastUpdateFriendShipPointTime;
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Same flow as the land bless answer, but the time goes through UpdateLastFriendShipPointTime
    /// instead of a direct assignment.
    /// </summary>
    public void GiveFriendShipPointAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGiveFriendShipPointAnsPacket pkt = recvedPacket as GCGiveFriendShipPointAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            FriendData friendData = Player.Instance.GetFriendDataByDbId(pkt.FriendId);

            if (friendData != null)
            {
                friendData.UpdateLastFriendShipPointTime(pkt.LastUpdateFriendShipPointTime);
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// ReceiveList maps friend db ids to their new last friendship point time. There is no
    /// ErrorCode check, a null list changes nothing, and ids not in the local friend list are
    /// skipped.
    /// </summary>
    public void GiveAllFriendShipPointAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGiveAllFriendShipPointAnsPacket pkt = recvedPacket as GCGiveAllFriendShipPointAnsPacket;

        if (pkt.ReceiveList != null)
        {
            foreach (var item in pkt.ReceiveList)
            {
                FriendData friendData = Player.Instance.GetFriendDataByDbId(item.Key);
                
                if (friendData != null)
                {
                    friendData.UpdateLastFriendShipPointTime(item.Value);
                }
            }
        }
    }

    /// <summary>
    /// Looks up the friendship point table row for TableId and acts only when that row's ID is
    /// positive.
    /// </summary>
    public void ReceiveFriendShipNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCReceiveFriendShipNotifyPacket pkt = recvedPacket as GCReceiveFriendShipNotifyPacket;

        Friend_Ship_Point_Data systemMessageData = M2TableDB.Friend_Ship_Point.GetDataByID(pkt.TableId);

        if (systemMessageData.ID > 0)
        {
            var dataString = M2Util.OutputString(systemMessageData.SYSTEM_MESSAGE_STRING, StringType.NORMAL, true);
            // The sender name is placed into the table string before ReplaceJosa runs, so the
            // replacement works on the final text.
            var message = StringExt.ReplaceJosa(string.Format(dataString, pkt.Name));
            SystemMessageData.Create(message, SystemMessageType.NORMAL).Show(false);
            // A received friendship point also raises the new-mail-ready flag.
            Player.Instance.SetNewMailReady(true);
        }
    }
    #endregion

    #region 길드
    // 길드 가입 동의
    public void GuildJoinAcceptedNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Joins the guild, announces it, then resets and rebuilds which lands may ask for help.
        GCGuildJoinAcceptedNotifyPacket pkt = recvedPacket as GCGuildJoinAcceptedNotifyPacket;

        Player.Instance.JoinGuild(pkt.GuildId, pkt.GuildName, pkt.GuildLevel);

        var guildJoinAcceptedNotify = new SystemMessageData(M2Util.OutputString(M2StrID.GUILD_TEXT_ACCEPT, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
        NotifyMgr.Instance.AddNotifyData(guildJoinAcceptedNotify);
        // The clear runs before the loop, so only the lands listed in this packet end up flagged
        // as able to ask for help.
        Player.Instance.ClearIsCanHelpAsk(false);

        if (pkt.HelpReqPossibleLandIndexList != null)
        {
            for (int i = 0; i < pkt.HelpReqPossibleLandIndexList.Count; ++i)
            {
                // Land indices the player does not have are skipped.
                LandData land = Player.Instance.GetLandData(pkt.HelpReqPossibleLandIndexList[i]);

                if (land != null)
                {
                    land.IsCanAskHelp = true;
                }
            }
        }

        // Requests guild skill info right after joining; that answer is handled elsewhere.
        CGGuildSkillInfoReqPacket guildSkillInfoReq = new CGGuildSkillInfoReqPacket();
        M2Network.GGameServer.Instance.Send(guildSkillInfoReq);
    }

    // 길드 강퇴
    public void GuildKickedNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Uses no packet fields: the local guild is removed, then the kicked message is queued.
        Player.Instance.RemoveGuild();
        var guildKickedNotify = new SystemMessageData(M2Util.OutputString(M2StrID.GUILD_TEXT_KICKED, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
        NotifyMgr.Instance.AddNotifyData(guildKickedNotify);
    }

    // 길드 가입 거절
    public void GuildJoinRefusedNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Same pattern as the kick handler: the pending guild state is removed, then the refusal
        // message is queued.
        Player.Instance.RemoveGuild();

        var guildJoinRefusedNotify = new SystemMessageData(M2Util.OutputString(M2StrID.GUILD_TEXT_REFUSED, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
        NotifyMgr.Instance.AddNotifyData(guildJoinRefusedNotify);
    }

    // 도움주기(관리자토지)
    public void LandRecvHelpNotifyPacketHandler(PacketBase recvedPacket)
    {
        // Applies help from another guild member to the player's lands by overwriting each land's
        // production finish time with the server's time.
        GCLandRecvHelpNotifyPacket pkt = recvedPacket as GCLandRecvHelpNotifyPacket;

        // 내 토지에 도움 받은 경우
        if (pkt.RecvHelpList == null)
            return;

        // helpCount counts only lands found locally. For example, three entries with one unknown
        // land index give helpCount 2 and one message; if no land is found, no message is shown.
        int helpCount = 0;
        for (int i = 0; i < pkt.RecvHelpList.Count; ++i)
        {
            LandData land = Player.Instance.GetLandData(pkt.RecvHelpList[i].LandIndex);
            if (land == null)
                continue;

            ++helpCount;
            land.ProduceCompleteTime = pkt.RecvHelpList[i].ProduceFinishTime;
        }

        if (helpCount > 0)
        {
            var guildHelpRecvNotify = new SystemMessageData(M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_HELP_RECV, pkt.SenderName), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(guildHelpRecvNotify);
        }
    }

    // 길드 가입 요청
    public void GuildWantJoinAnsPacketHandler(PacketBase recvedPacket)
    {
        // Only failures need handling here; a success answer changes no local state in this
        // method.
        GCGuildWantJoinAnsPacket pkt = recvedPacket as GCGuildWantJoinAnsPacket;

        if (pkt.ErrorCode != ContentsErrorCode.NONE)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    // 길드 검색
    public void GuildSearchAnsPacketHandler(PacketBase recvedPacket)
    {
        // As with the join request, this method reacts to a failure and does nothing on success.
        GCGuildSearchAnsPacket pkt = recvedPacket as GCGuildSearchAnsPacket;

        if (pkt.ErrorCode != ContentsErrorCode.NONE)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    // 길드 가입
    public void GuildJoinAnsPacketHandler(PacketBase recvedPacket)
    {
        // Success only announces the guild name. Local guild membership is not changed by this
        // handler.
        GCGuildJoinAnsPacket pkt = recvedPacket as GCGuildJoinAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            var guildJoinData = new SystemMessageData(M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_JOIN, pkt.GuildInfo.GuildName), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(guildJoinData);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    // 길드 가입 취소
    public void GuildJoinCancelAnsPacketHandler(PacketBase recvedPacket)
    {
        // Both success and GUILD_ALREADY_JOIN_ACCEPTED remove the guild locally, so the pending
        // state is cleared either way. Only the second also shows the error dialog; other codes
        // leave the local guild unchanged.
        GCGuildJoinCancelAnsPacket pkt = recvedPacket as GCGuildJoinCancelAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.RemoveGuild();

            var guildJoinCancelData = new SystemMessageData(M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_JOINCANCEL, pkt.GuildName), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(guildJoinCancelData);
        }
        else if (pkt.ErrorCode == ContentsErrorCode.GUILD_ALREADY_JOIN_ACCEPTED)
        {
            Player.Instance.RemoveGuild();
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    // 길드 정보
    public void GuildGetInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        // Returns early if the packet is not of this type.
        GCGuildGetInfoAnsPacket pkt = recvedPacket as GCGuildGetInfoAnsPacket;

        if (pkt == null)
            return;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            // 최신이 아닌 Info는 처리하지 않는다
            if (Player.Instance.GuildId != pkt.Info.GuildId)
                return;

            // Info, skill level and member list are set in this order from one answer, after the
            // guild id check has passed.
            Player.Instance.SetGuildInfo(pkt.Info);
            Player.Instance.SetGuildSkillLevel(pkt.SkillValue);
            Player.Instance.SetGuildMemberList(pkt.MemberList);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    // 도움 받기
    public void AcceptHelpLandProduceAnsPacketHandler(PacketBase recvedPacket)
    {
        // The flag stays on only if more than one entry remains in the help request list, since
        // this handler does not remove the accepted entry. For example, a count of 1 clears the
        // flag and a count of 2 keeps it.
        GCAcceptHelpLandProduceAnsPacket pkt = recvedPacket as GCAcceptHelpLandProduceAnsPacket;
        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            IndicatorMgr.Instance.HasNotHelpedMember = (Player.Instance.HelpGuildRequestList.Count > 1);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }


    /// <summary>
    /// Accepting all help leaves no pending member, so the flag is cleared without reading the
    /// list.
    /// </summary>
    public void AcceptAllHelpLandProduceAnsPacketHandler(PacketBase recvedPacket)
    {
        GCAcceptAllHelpLandProduceAnsPacket pkt = recvedPacket as GCAcceptAllHelpLandProduceAnsPacket;
        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            IndicatorMgr.Instance.HasNotHelpedMember = false;
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    // 도움 주는 리스트 갱신
    public void GetHelpLandListAnsPacketHandler(PacketBase recvedPacket)
    {
        // On success, rebuilds the help request list from TargetList, with a null list leaving it
        // empty. The badge is set when at least one entry exists. Failure codes leave the list
        // unchanged and show no dialog.
        GCGetHelpLandListAnsPacket pkt = recvedPacket as GCGetHelpLandListAnsPacket;
        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.HelpGuildRequestList.Clear();
            if (pkt.TargetList != null)
            {
                for (int i = 0; i < pkt.TargetList.Count; ++i)
                {
                    Player.Instance.HelpGuildRequestList.Add(new GuildMemberInfo(pkt.TargetList[i]));
                }
            }

            // 도움 요청 갱신 표시
            IndicatorMgr.Instance.HasNotHelpedMember = (Player.Instance.HelpGuildRequestList.Count > 0);
        }
    }

    /// <summary>
    /// On success, stores the NPC the player registered as their guild share NPC.
    /// </summary>
    public void GuildShareNpcRegisterMyNpcAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildShareNpcRegisterMyNpcAnsPacket pkt = recvedPacket as GCGuildShareNpcRegisterMyNpcAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.SetMyGuildShareNpcDbId(pkt.NpcId);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    /// <summary>
    /// Sets the player's share NPC db id and the reuse times together, without an ErrorCode check.
    /// </summary>
    public void GuildShareNpcInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildShareNpcInfoAnsPacket pkt = recvedPacket as GCGuildShareNpcInfoAnsPacket;
        Player.Instance.InitGuildShareNpcNextAvailableTime(pkt.MyShareNpcDbId, pkt.ReuseTimeList);
    }

    /// <summary>
    /// Three outcomes: success replaces the share NPC list. FRIEND_NOT_EXIST_GUILDSHARENPCDATA
    /// keeps the current list and shows nothing. Any other code sets the list to null and shows a
    /// dialog.
    /// </summary>
    public void GuildShareNpcListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildShareNpcListAnsPacket pkt = recvedPacket as GCGuildShareNpcListAnsPacket;

        if (pkt.ErrorCode == ContentsErrorCode.NONE)
        {
            Player.Instance.SetGuildShareNpcDataList(pkt.GuildShareNpcList);
        }
        else if (pkt.ErrorCode != ContentsErrorCode.FRIEND_NOT_EXIST_GUILDSHARENPCDATA)
        {
            Player.Instance.SetGuildShareNpcDataList(null);
            NotifyMgr.Instance.AddSystemErrorDialog(pkt.ErrorCode, false);
        }
    }

    #endregion
}
