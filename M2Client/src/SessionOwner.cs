/*
 * Handles server replies and notices for stage results, battle-stat checks, instant clear, the
 * bingo event and chat, one handler per packet type. Each handler casts the incoming PacketBase to
 * its own packet class and passes the data on to shared singletons: Player.Instance for saved
 * progress, ChattingMgr for chat tabs, IndicatorMgr for badge refreshes, and M2.UI or NotifyMgr
 * for pages and error dialogs. The chat login is a chain of handlers. LoginAnsNotifyPacketHandler
 * reconnects GFrontServer and sends a front-server login request once connected.
 * FC_LoginAnsPacketHandler then requests whisper history, and
 * FC_WhisperUserChatDataAnsPacketHandler stores the reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using SimplePcData = M2Client.SimplePcData;

public partial class SessionOwner : MonoBehaviour
{
    #region public variables

    /// <summary>
    /// Static handle to this component, through which other code reaches it; none of the handlers
    /// here assign it.
    /// </summary>
    public static SessionOwner Instance;

    #endregion

    #region private variables

    private static bool mShowConnecting;
    private static float mShowConnectingTime;
    private const float MAX_CONNECTING_TIME = 10f;

    private StringBuilder sb = new StringBuilder();

    private List<SessionControllerBase> mSessionList = new List<SessionControllerBase>();
    private Queue<Action> mReservedActionList = new Queue<Action>();
    private object mLock = new object();

    #endregion


    #region public functions

    /// <summary>
    /// Only CLEAR, LOSE and LIMIT_CLEAR do anything; any other finish reason leaves all state
    /// unchanged. Both branches store bonus data and the stage clear level. Failures also update
    /// the defeat count and report a failed mission instead of a completed one.
    /// </summary>
    public void FinishStageNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCFinishStageNotifyPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCFinishStageNotifyPacket;
        if (packet.FinishReason == StageFinishReason.CLEAR)
        {
            GBattleZoneHelper.SetPCExpBonusData(packet.AdditionalBonusDataList);
            GBattleZoneHelper.SetNPCBonusData(packet.AdditionalNpcBonusDataList);

            Player.Instance.UpdateStageClearLevel(packet.StageId, packet.ClearLevel);
            GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.STAGE_CLEAR, GStageHelper.GetStageNameId(packet.StageId));
            // The elapsed time is cast to int, so the fraction is dropped, for example 83.7
            // becomes 83.
            SDKBinderManager.Instance.CurrentBinder.AccountMissionCompleted(MissionType.NORMAL_STAGE, GStageHelper.GetStageNameId(packet.StageId), (int)LevelController.Instance.ElapasedTime, packet.ClearLevel);
        }
        else if (packet.FinishReason == StageFinishReason.LOSE
                 || packet.FinishReason == StageFinishReason.LIMIT_CLEAR)
        {
            GBattleZoneHelper.SetPCExpBonusData(packet.AdditionalBonusDataList);
            GBattleZoneHelper.SetNPCBonusData(packet.AdditionalNpcBonusDataList);

            Player.Instance.UpdateStageClearLevel(packet.StageId, packet.ClearLevel);
            // Receives the finish reason itself, so LOSE and LIMIT_CLEAR reach the defeat count
            // with their own values.
            Player.Instance.UpdateStageDefeatCount(packet.FinishReason);
            if (packet.FinishReason == StageFinishReason.LOSE)
            {
                // Only an outright LOSE sends the defeat tracking event; LIMIT_CLEAR skips it but
                // still reports the mission as failed below.
                GTrackingHelper.SendTrcking(GTrackingHelper.TrackingType.STAGE_DEFEAT, GStageHelper.GetStageNameId(packet.StageId));
            }

            SDKBinderManager.Instance.CurrentBinder.AccountMissionFailed(MissionType.NORMAL_STAGE, GStageHelper.GetStageNameId(packet.StageId), packet.FinishReason);
        }
    }

    /// <summary>
    /// Diagnostic only: logs the abuse type and detail as an error and changes no game state.
    /// </summary>
    public void VerifyBattleAbuseLogNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCVerifyBattleAbuseLogNotifyPacket;
        Debug.LogError(string.Format("어뷰징 감지 {0} - {1}", packet.AbuseType, packet.AbuseInfo));
    }

    /// <summary>
    /// Diagnostic only. Each snapshot entry holds per-stat values where any nonzero value is logged
    /// as a client/server mismatch. A null map logs nothing. Kind and TableId are formatted with no
    /// separator, so Kind "PC" and TableId 12 print as "PC12".
    /// </summary>
    public void VerifyBattleCheckStatAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCVerifyBattleCheckStatAnsPacket;
        if (packet.StateSnapshotMap != null)
        {
            foreach (var pair in packet.StateSnapshotMap)
            {
                // Each stat is checked on its own, so one entry can produce several log lines, one
                // for each nonzero stat.
                if (pair.Value.MAX_HP != 0)
                {
                    Debug.LogError(string.Format("클라/서버 스탯 다름 : {0}{1} MAX_HP {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.MAX_HP));
                }

                if (pair.Value.HP_REGEN != 0)
                {
                    Debug.LogError(string.Format("클라/서버 스탯 다름 : {0}{1} HP_REGEN {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.HP_REGEN));
                }

                if (pair.Value.ATK != 0)
                {
                    Debug.LogError(string.Format("클라/서버 스탯 다름 : {0}{1} ATK {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.ATK));
                }

                if (pair.Value.DEF != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} DEF {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.DEF);
                }

                if (pair.Value.DEF_PENETRATION != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} DEF_PENETRATION {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.DEF_PENETRATION);
                }

                if (pair.Value.ATK_SPEED != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} ATK_SPEED {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.ATK_SPEED);
                }

                if (pair.Value.CRI != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} CRI {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.CRI);
                }

                if (pair.Value.CRI_DMG_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} CRI_DMG_RATE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.CRI_DMG_RATE);
                }

                if (pair.Value.ACC != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} ACC {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.ACC);
                }

                if (pair.Value.EVA != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} EVA {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.EVA);
                }

                if (pair.Value.BLK != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} BLK {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.BLK);
                }

                if (pair.Value.PARRY != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} PARRY {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.PARRY);
                }

                if (pair.Value.RESISTANCE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} RESISTANCE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.RESISTANCE);
                }

                if (pair.Value.CRI_RESISTANCE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} CRI_RESISTANCE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.CRI_RESISTANCE);
                }

                if (pair.Value.SKILL_ACC != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} SKILL_ACC {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.SKILL_ACC);
                }

                if (pair.Value.ATK_RND != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} ATK_RND {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.ATK_RND);
                }

                if (pair.Value.SKILL_DMG_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} SKILL_DMG_RATE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.SKILL_DMG_RATE);
                }

                if (pair.Value.HEAL_BONUS_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} HEAL_BONUS_RATE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.HEAL_BONUS_RATE);
                }

                if (pair.Value.RECEIVE_HEAL_BONUS_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} RECEIVE_HEAL_BONUS_RATE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.RECEIVE_HEAL_BONUS_RATE);
                }

                if (pair.Value.PVP_ATK != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} PVP_ATK {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.PVP_ATK);
                }

                if (pair.Value.PVP_DEF != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} PVP_DEF {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.PVP_DEF);
                }

                if (pair.Value.TOWNBATTLE_ATK != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} TOWNBATTLE_ATK {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.TOWNBATTLE_ATK);
                }

                if (pair.Value.TOWNBATTLE_DEF != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} TOWNBATTLE_DEF {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.TOWNBATTLE_DEF);
                }

                if (pair.Value.NO_DEF_RATE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} NO_DEF_RATE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.NO_DEF_RATE);
                }

                if (pair.Value.NO_DEF_RATE_RESISTANCE != 0)
                {
                    Debug.LogErrorFormat("클라/서버 스탯 다름 : {0}{1} NO_DEF_RATE_RESISTANCE {2}", pair.Key.Kind, pair.Key.TableId, pair.Value.NO_DEF_RATE_RESISTANCE);
                }

                // Unlike the numeric stats, this flag is logged when it is false.
                if(!pair.Value.IsShiledEquipped)
                {
                    Debug.LogErrorFormat("클라/서버 방패방어 여부 다름 : {0}{1}", pair.Key.Kind, pair.Key.TableId);
                }
            }
        }
    }

    /// <summary>
    /// On success the whole packet goes into the reward page data and the page is pushed on top of
    /// the current one. Any other error code is dropped without a dialog.
    /// </summary>
    public void InstantClearAnsPacketHandler(PacketBase recvPacket)
    {
        M2Share.Packet.CGPacket.GCInstantClearAnsPacket packet = recvPacket as M2Share.Packet.CGPacket.GCInstantClearAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            PageInstantClearReward.PageData pageData = new PageInstantClearReward.PageData(packet);
            M2.UI.PushAdditivePage(UIPageKind.Page_InstantClearReward, pageData);
        }
    }

    /// <summary>
    /// Marks the drawn value on the bingo board and replaces the completed-line list from the
    /// server, then queues a MAIN indicator refresh. On failure it shows the standard error dialog.
    /// </summary>
    public void UseBingoRandomTicketAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUseBingoRandomTicketAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUseBingoRandomTicketAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.MarkBingoMatrixData(packet.Value);
            Player.Instance.SetBingoLineCompleteList(packet.CompleteBingoLineSet);

            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// Same path as the random-ticket handler; only the packet type differs, so changes to one
    /// usually belong in both.
    /// </summary>
    public void UseBingoPickTicketAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUseBingoPickTicketAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.MarkBingoMatrixData(packet.Value);
            Player.Instance.SetBingoLineCompleteList(packet.CompleteBingoLineSet);

            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// Records which reward was claimed so it is not offered again, then shows the granted item in
    /// a reward list popup and refreshes the MAIN indicator.
    /// </summary>
    public void BingoRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCBingoRewardAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCBingoRewardAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            BingoRewardType type = packet.RewardType;
            switch (type)
            {
                // Line rewards are keyed by line type and accumulate rewards by the bingo count
                // reached; ALL_CLEAR records nothing but still shows the reward popup below.
                case BingoRewardType.BINGO_LINE: Player.Instance.BingoLineRewardCompleteSet.Add(packet.LineType); break;
                case BingoRewardType.ACCUMULATE_BINGO: Player.Instance.BingoAccumulateRewardCompleteSet.Add(packet.BingoAccumulateCount); break;
                case BingoRewardType.ALL_CLEAR: break;
            }

            // The reward carries an item name, which is looked up here to get the numeric item ID
            // needed by RewardItemData.
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(packet.RewardData.RewardItemId);
            RewardItemData rewardData = new RewardItemData((int)itemData.ID, packet.RewardData.RewardAmount);
            List<IRewardData> rewardItemList = new List<IRewardData> { rewardData };

            var popupTitle = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI);
            var popupMessage = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI);
            string RightBarTitle = M2Util.OutputString(M2StrID.UIPOPUP_TITLE_DARKBROWN_LABEL_0, StringType.UI);
            // The three strings are passed in the order message, right-bar title, then popup
            // title, which differs from the order they were loaded in.
            PageRewardList.PageData rewardListData = new PageRewardList.PageData(rewardItemList, popupMessage, RightBarTitle, popupTitle,
                                                                                             true);

            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, rewardListData);

            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// Full bingo state load, with no error-code check. It sets the board and completed lines, then
    /// replays each claimed reward into the same two completion sets used by
    /// BingoRewardAnsPacketHandler. These sets are only added to here, never cleared.
    /// </summary>
    public void BingoEventDataAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCBingoEventDataAnsPacket;
        Player.Instance.SetBingoDataList(packet.BinogDataList);
        Player.Instance.SetBingoLineCompleteList(packet.CompleteBingoLineSet);

        foreach (var completeData in packet.CompleteBingoRewardSet)
        {
            BingoRewardType type = completeData.Key;
            int value = completeData.Value;
            switch (type)
            {
                // The reward set stores values as int, so line rewards are cast back to
                // BingoLineType before being recorded.
                case BingoRewardType.BINGO_LINE: Player.Instance.BingoLineRewardCompleteSet.Add((BingoLineType)value); break;
                case BingoRewardType.ACCUMULATE_BINGO: Player.Instance.BingoAccumulateRewardCompleteSet.Add(value); break;
                case BingoRewardType.ALL_CLEAR: break;
            }
        }

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
    }

    /// <summary>
    /// The cache is cleared before the new board and event ID are applied, so the fresh data is not
    /// wiped. The completed-line list is not reloaded here. Non-success codes are ignored.
    /// </summary>
    public void RefreshBingoEventDataAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCRefreshBingoEventDataAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ClearBingoEventCacheData();
            Player.Instance.SetBingoDataList(packet.BinogDataList);
            Player.Instance.ForceUpdateBingoEventId(packet.EventId);

            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.MAIN);
        }
    }

    /// <summary>
    /// Only records the new BINGO_EVENT info-table sequence number; it neither fetches nor
    /// refreshes bingo data itself.
    /// </summary>
    public void RefreshBingoEventNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRefreshBingoEventNotifyPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCRefreshBingoEventNotifyPacket;
        TableDataMgr.Instance.SetInfoSequence(InfoTableType.BINGO_EVENT, packet.Sequence);
    }

    /// <summary>
    /// Starts the chat login. It picks the front-server address, reconnects GFrontServer, and
    /// restores the public and guild channels from the packet. On failure it only posts a
    /// disconnect notice to chat.
    /// </summary>
    public void LoginAnsNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCLoginAnsNotifyPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            string ip = string.Empty;
            // Domain takes precedence; Ip is used only when Domain is null, empty or zero by
            // StringExt's check.
            if (!StringExt.IsNullOrEmtpyOrZero(packet.Domain))
            {
                ip = packet.Domain;
            }
            else
            {
                ip = packet.Ip;
            }

            string decoded_ip = "";
            try
            {
                // The address may arrive Base64-encoded as UTF-8. If it is not valid Base64, the
                // exception is swallowed and the raw value is kept. A decode that yields an empty
                // or zero string also keeps the raw value.
                decoded_ip = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(ip));
                if (!StringExt.IsNullOrEmtpyOrZero(decoded_ip))
                {
                    ip = decoded_ip;
                }
            }
            catch
            {
            }

            M2Network.GFrontServer.Instance.ChatServerConnected = true;
            // 기존 연결 끊고 Front Server로 재 접속 시도, Front Server 접속 응답 패킷 받은 후에 Login 요청함
            M2Network.GFrontServer.Instance.Disconnect(false);
            // The callback is registered before Connect so it sees this connection's result. It
            // captures PcId and AuthKey from this packet, and sends nothing if the connection
            // fails.
            M2Network.GFrontServer.Instance.SetConnectNotify((session, success) =>
            {
                if (success == true)
                {
                    var loginReqPacket = new M2Share.Packet.CFPacket.CFLoginReqPacket
                    {
                        PcId = packet.PcId,
                        AuthKey = packet.AuthKey,
                    };

                    M2Network.GFrontServer.Instance.Send(loginReqPacket);
                }
            });

            // The connect method is chosen from the final address string, and the connection is
            // marked as going to a fixed address rather than a looked-up one.
            M2Network.GFrontServer.Instance.Connect(M2Network.Session.CheckConnectMethod(ip), ip, packet.Port,
                                                    new M2Network.ConnectArg { Sequence = M2Network.ConnectSequence.CONNECT_BY_DETERMINED_ADDRESS });

            // A public channel is applied only when positive. Old public chat is cleared only when
            // no normal channel was set before, so a rejoin to an existing channel keeps its
            // history.
            if (packet.PublicChannel > 0)
            {
                if (ChattingMgr.Instance.NormalChannel <= 0) ChattingMgr.Instance.ClearChatData(ChatChannelType.PUBLIC_TAB);
                ChattingMgr.Instance.SetNormalChannel(packet.PublicChannel, false);
            }

            // Unlike the public channel, the guild channel is applied even when the packet's value
            // is zero or less.
            if (ChattingMgr.Instance.GuildChannelId <= 0) ChattingMgr.Instance.ClearChatData(ChatChannelType.GUILD_TAB);
            ChattingMgr.Instance.SetGuildChannel(packet.GuildChannel, false);
        }
        else
        {
            ChattingMgr.Instance.AddSystemMessage(M2Util.OutputString(M2StrID.COMMON_TEXT_CHAT_DISCONNECT, StringType.UI));
        }
    }

    /// <summary>
    /// A guild channel of zero or less is ignored. Otherwise it follows the same
    /// clear-if-first-join rule as login, but passes true as the second argument where login passes
    /// false.
    /// </summary>
    public void EnterGuildChannelNotiPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCEnterGuildChannelNotiPacket;
        if (packet.GuildChannel > 0)
        {
            if (ChattingMgr.Instance.GuildChannelId <= 0) ChattingMgr.Instance.ClearChatData(ChatChannelType.GUILD_TAB);
            ChattingMgr.Instance.SetGuildChannel(packet.GuildChannel, true);
        }
    }

    public void ChatRestrictPlayerLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCChatRestrictPlayerLevelAnsPacket;
        // The whole packet is handed over; the stored class and town levels are later used in the
        // MIN_LIMITLEVEL chat error message.
        Player.Instance.SetChatRestrictLevel(packet);
    }

    /// <summary>
    /// Only failures are handled. A level-restriction error formats a message from the chat
    /// restriction levels stored on Player; any other error is shown as an error line in the public
    /// tab.
    /// </summary>
    public void FC_SendMessageAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CFPacket.FCSendMessageAnsPacket packet = recvedPacket as M2Share.Packet.CFPacket.FCSendMessageAnsPacket;
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            if (packet.ErrorCode == ContentsErrorCode.MIN_LIMITLEVEL)
            {
                string message = M2Util.OutputStringFormat(M2StrID.FAILED_SEND_CHAT_BY_LIMIT_LEVEL, Player.Instance.ChatRestrictClassLevel, Player.Instance.ChatRestrictTownLevel);
                ChattingMgr.Instance.AddSystemMessage(message);
            }
            else
            {
                ChattingMgr.Instance.AddErrorMessage(packet.ErrorCode, ChattingTabType.PUBLIC_TAB);
            }
        }
    }

    /// <summary>
    /// Success switches the normal channel. NEED_ENTER_A_LOBBY shows a dialog with the valid range
    /// 1 to MaxChannelCount; other errors go to the public tab.
    /// </summary>
    public void ChangePublicChannelAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCChangePublicChannelAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCChangePublicChannelAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            ChattingMgr.Instance.SetNormalChannel(packet.Channel, true);
        }
        else if (packet.ErrorCode == ContentsErrorCode.NEED_ENTER_A_LOBBY)
        {
            string errMsg = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CHAT_IMPOSSIBILITY_CHANNEL, 1, packet.MaxChannelCount);
            SystemDialogData.Create(errMsg, DialogButtonType.ONE_BUTTON).Show(true);
        }
        else
        {
            ChattingMgr.Instance.AddErrorMessage(packet.ErrorCode, ChattingTabType.PUBLIC_TAB);
        }
    }

    /// <summary>
    /// A successful search for a user whose admin level is above NONE shows a refusal dialog. A
    /// successful search for a non-admin user needs no action here.
    /// </summary>
    public void SearchWhisperUserAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCSearchWhisperUserAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (packet.WhisperChatUserInfo.AdminInfo > AdminLevel.NONE)
            {
                SystemDialogData.Create(M2StrID.PAGE_CHATTING_ERROR_BY_GM_ADD_WHISPER, DialogButtonType.ONE_BUTTON).Show(false);
                return;
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// Only errors are surfaced, as a system dialog; success is silent.
    /// </summary>
    public void FC_SendMessageToUserAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket packet = recvedPacket as M2Share.Packet.CFPacket.FCSendMessageToUserAnsPacket;
        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// Stores the sender info when present and the message on Player, then shows it in the whisper
    /// chat. The indicator refresh is skipped when IndicatorMgr does not exist yet.
    /// </summary>
    public void FC_SendMessageToUserNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket packet = recvedPacket as M2Share.Packet.CFPacket.FCSendMessageToUserNotifyPacket;

        if (packet.WhisperChatUserInfo != null)
        {
            Player.Instance.AddChatWhisperData(packet.WhisperChatUserInfo);
        }

        Player.Instance.AddChatMessageData(packet);

        ChattingMgr.Instance.AddWhisperMessage(packet.SenderPcId, packet.TargetPcId, packet.Message, packet.LastChatUtcTime);
        if (IndicatorMgr.Instance != null)
            IndicatorMgr.Instance.RefreshNewWhisperChat();
    }

    /// <summary>
    /// Routes one incoming chat line to a tab. Broadcast types are checked first, whatever their
    /// ChatType. Then come guild, public, and world chat, which is shown only while the current
    /// town is an Outpost. Any other combination is dropped.
    /// </summary>
    public void FC_SendMessageArrayNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket packet = recvedPacket as M2Share.Packet.CFPacket.FCSendMessageArrayNotifyPacket;
        if (packet == null || packet.ChatUserInfo == null)
        {
            return;
        }

        ChatInfo chatInfo = packet.ChatUserInfo;
        if (chatInfo.Type == ChattingType.BROADCASTING || chatInfo.Type == ChattingType.GM_BROADCASTING)
        {
            // Target channels are worked out from both the broadcast object's type and the chat
            // type, so one broadcast can show in several tabs.
            ChatChannelType[] channels = ChattingHelper.GetChatChannelType(chatInfo.BroadCastObject.Type, chatInfo.ChatType);
            ChattingMgr.Instance.AddBroadCastMessage(chatInfo, chatInfo.BroadCastObject, chatInfo.Type, chatInfo.LastChatUtcTime, channels);
        }
        else if (chatInfo.ChatType == ChatChannelType.GUILD_TAB)
        {
            ChattingMgr.Instance.AddGuildMessage(chatInfo, chatInfo.Message, chatInfo.BroadCastObject, chatInfo.Type, chatInfo.LastChatUtcTime);
        }
        else if (chatInfo.ChatType == ChatChannelType.PUBLIC_TAB)
        {
            ChattingMgr.Instance.AddUserNormalMessage(chatInfo);
        }
        else if (WorldMgr.Instance.CurrentTownType == TownType.Outpost && chatInfo.ChatType == ChatChannelType.CHAT_WORLD)
        {
            ChattingMgr.Instance.AddOutpostMessage(chatInfo);
        }
    }

    /// <summary>
    /// The user info page data is built before the error check. The UserMessage flag is cleared on
    /// both success and failure, so a failed lookup does not leave it set.
    /// </summary>
    public void PcInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCPcInfoAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCPcInfoAnsPacket;
        SimplePcData pcData = new SimplePcData(packet.PcInfo);

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (ChattingMgr.Instance.UserMessage)
            {
                ChattingMgr.Instance.UserMessage = false;
            }

            PageChatUserInfo.PageData pageData = new PageChatUserInfo.PageData(pcData);
            M2.UI.PushAdditivePage(UIPageKind.Page_ChatUserInfo, pageData);
        }
        else
        {
            ChattingMgr.Instance.UserMessage = false;
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode);
        }
    }

    /// <summary>
    /// Loads guild chat history in packet order. Broadcast entries are forced into the guild tab,
    /// and the new-guild-chat badge is cleared once all entries are added. Failures change nothing.
    /// </summary>
    public void GuildChatMessageAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildChatMessageAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            for (int i = 0; i < packet.GuildMessage.Count; i++)
            {
                PrevChatPacketMessage chat = packet.GuildMessage[i];
                if (chat.Type == ChattingType.BROADCASTING || chat.Type == ChattingType.GM_BROADCASTING)
                {
                    ChattingMgr.Instance.AddBroadCastMessage(chat, chat.obj, chat.Type, chat.LastChatUtcTime, ChatChannelType.GUILD_TAB);
                }
                else
                {
                    ChattingMgr.Instance.AddGuildMessage(chat, chat.Message, chat.obj, chat.Type, chat.LastChatUtcTime);
                }
            }
            IndicatorMgr.Instance.SetNewGuildChat(false);
        }
    }

    /// <summary>
    /// Runs after the front-server login sent by LoginAnsNotifyPacketHandler's connect callback
    /// succeeds. It updates chat connection messages and requests whisper history for the current
    /// player, if one exists.
    /// </summary>
    public void FC_LoginAnsPacketHandler(PacketBase packetBase)
    {
        M2Share.Packet.CFPacket.FCLoginAnsPacket packet = packetBase as M2Share.Packet.CFPacket.FCLoginAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            ChattingMgr.Instance.UpdateAllChatConnectMessage();
            if (Player.Instance != null)
            {
                M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket reqPacket = new M2Share.Packet.CFPacket.CFWhisperUserChatDataReqPacket();
                reqPacket.PcId = Player.Instance.PcDbId;
                M2Network.GFrontServer.Instance.Send(reqPacket);
            }
            // In an Outpost town it also sends the outpost login with 0. The login icon is updated
            // only when the town main page is the current page.
            if (WorldMgr.Instance.CurrentTownType == TownType.Outpost)
            {
                OutpostController.Instance.SendOutpostLoginReqPacket(0);
                if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main)
                {
                    PageTown pageTown = M2.UI.GetCurrentPage<PageTown>();
                    pageTown.OutpostLoginIconRoot.UpdateIcon();
                }
            }
        }
    }

    /// <summary>
    /// Ignores a reply missing either the user data or its user info. Otherwise it stores the data,
    /// then reads it back by SenderPcId so the chat view gets Player's stored copy.
    /// </summary>
    public void FC_WhisperUserChatDataAnsPacketHandler(PacketBase packetBase)
    {
        M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket packet = packetBase as M2Share.Packet.CFPacket.FCWhisperUserChatDataAnsPacket;
        if (packet.WhisperChatUserData == null || packet.WhisperChatUserData.WhisperChatUserInfo == null)
        {
            return;
        }
        Player.Instance.SetChatWhisperData(packet.WhisperChatUserData);
        ChattingMgr.Instance.SetWhisperChat(Player.Instance.GetChatWhisperData(packet.WhisperChatUserData.WhisperChatUserInfo.SenderPcId));
        // The whisper indicator is refreshed only when IndicatorMgr exists and the player has the
        // MAILBOX mark state.
        if (IndicatorMgr.Instance != null && Player.Instance.IsMarkState(ClientMarkState.MAILBOX))
        {
            IndicatorMgr.Instance.RefreshNewWhisperChat();
        }
    }
    #endregion
}
