/*
 * Builds and sends chat-server broadcast packets for notable rewards (items, NPCs, land), voice
 * and item-share messages, guild promotions, match invites and rank announcements, and also holds
 * small chat UI helpers. Most senders first call UseReconnectPacket and stop when it returns true.
 * They then fill a CFSendMessageReqPacket with the deck main PC's class id and level and the
 * player's VIP level, and send it to the front server. Reward senders go through
 * SendBroadCastPacket, which attaches a grade from GetBaseGrade. For NPC rewards that grade is
 * read from mNpcData, so SendBroadCastNpc must store the NPC before sending.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using M2Client;
using SytaVia;
using LandData = M2Client.LandData;
using PcClassData = M2Client.PcClassData;

public static class ChattingHelper {
    /// <summary>
    /// Holds the NPC last accepted by SendBroadCastNpc. GetBaseGrade reads its BaseGrade for NPC
    /// rewards, so it has to be assigned before SendBroadCastPacket runs.
    /// </summary>
    static NpcClassBaseData mNpcData = null;
    static LandData mBroadCastLandData = null;
    /// <summary>
    /// Limits rank announcements to one per reset: SendBroadCastProudRank sets it after sending and
    /// ResetBroadCastPorundRank clears it.
    /// </summary>
    static bool mSentProudRank = false;

    /// <summary>
    /// Connection 문제일 경우 재접속 패킷을 보낸다
    /// </summary>
    /// <returns>true 일 경우 goto 문 사용 false일 경우 진행</returns>
    public static bool UseReconnectPacket() {
        // Returns true when either the game server or the front server connection is down, after
        // sending a request to the game server. That request is a time update if the game server
        // is down, and a chat server reconnect info request otherwise. Callers treat true as a
        // signal to abort the send. It returns false only when both servers are connected.
        if (!M2Network.GGameServer.Instance.Connected) {
            //  시간 갱신
            M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket updateTimePacket = new M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket();
            M2Network.GGameServer.Instance.Send(updateTimePacket);

            return true;
        } else if (!M2Network.GFrontServer.Instance.Connected) {
            M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket gprBeginGamePacket = new M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket();
            M2Network.GGameServer.Instance.Send(gprBeginGamePacket);

            return true;
        }
        return false;
    }

    /// <summary>
    /// The message is passed by ref to the restriction filter, so the returned string is the
    /// filtered text; for admin levels above GM it comes back unchanged.
    /// </summary>
    public static string ReplaceMessage(string message, AdminLevel adminInfo) {
        //미관리자 GM 욕설 필터 되게 처리
        if (adminInfo <= AdminLevel.GM) {
            // 금칙어 필터처리
            M2Util.ReplaceRestrictionMsg(InputRestrictionType.MESSAGE, ref message);
        }

        return message;
    }

    #region 방송 채팅

    /// <summary>
    /// Debug grants and null items send nothing. Otherwise the item table's BROADCAST flag or the
    /// rarity threshold for the item's grade decides whether a broadcast goes out.
    /// </summary>
    public static void SendBroadCastItemData(SytaVia.EquipItem itemData, AssetUpdateReason reason) {
        if (reason == AssetUpdateReason.DEBUG) return;
        if (itemData == null) return;

        Item_Data iData = M2TableDB.Item.GetDataByID(itemData.ItemTableId);
        var rarity = M2SharedConfig.Instance.BROADCAST_ITEM_MIN_RARITY[itemData.Grade - 1];
        // Either condition is enough. With the table flag set the item is broadcast. Otherwise, if
        // the configured minimum R for its grade is 0 or more, an item with Rarity of at least R
        // is broadcast; a negative R leaves only the flag.
        if (StringExt.ToBool(iData.BROADCAST) || ((int)rarity >= 0 && itemData.Rarity >= rarity)) {
            RewardEquipmentDetail rewardObject = new RewardEquipmentDetail();
            rewardObject.Reason = reason;
            rewardObject.Type = RewardType.DETAIL_EQUIP;
            rewardObject.EquipItemBaseData = itemData;
            SendBroadCastPacket(rewardObject);
        }
    }

    /// <summary>
    /// Skips debug grants, factory combine results and NPCs whose class is storage-only.
    /// </summary>
    public static void SendBroadCastNpc(long npcDbId, AssetUpdateReason reason) {
        if (reason == AssetUpdateReason.DEBUG) return;
        if (reason == AssetUpdateReason.MUNITIONFACTORY_COMBINE_SUCCESS) return;

        NpcClassBaseData npcData = null;

        // Upgraded NPCs are looked up among class data and all other reasons in storage data; a
        // missing NPC sends nothing.
        if (reason == AssetUpdateReason.UPGRADE_NPC) {
            npcData = Player.Instance.GetNpcClassData(npcDbId);
        } else {
            npcData = Player.Instance.GetNpcStorageData(npcDbId);
        }

        if (npcData == null) return;

        NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
        if (StringExt.ToBool(npcClassData.STORAGE_ONLY)) {
            return;
        }

        Item_Data iData = M2TableDB.Item.GetDataByNAME(npcClassData.CLASS);
        int minGradeToSend = (int)M2SharedConfig.Instance.BROADCAST_NPC_MIN_GRADE;
        // Broadcasts when the item row named after the NPC class has BROADCAST set, or when the
        // NPC's base grade reaches the configured minimum; for example, a minimum of 4 lets grade
        // 4 and higher through.
        if (StringExt.ToBool(iData.BROADCAST) || npcData.BaseGrade >= minGradeToSend) {
            // Stored before sending because GetBaseGrade reads the grade from this field for NPC
            // rewards.
            mNpcData = npcData;
            SendBroadCastPacket(npcData.CreateRewardNpc(reason));
        }
    }

    /// <summary>
    /// Land broadcasts depend only on the BROADCAST flag of the item row that shares the land's
    /// table name; there is no grade threshold here.
    /// </summary>
    public static void SendBroadCastLand(int landIndex, AssetUpdateReason reason) {
        if (reason == AssetUpdateReason.DEBUG) return;

        LandData landData = Player.Instance.GetLandData(landIndex);
        if (landData == null) return;

        Land_Data landClassData = M2TableDB.Land.GetDataByID((int)landData.TableId);
        Item_Data iData = M2TableDB.Item.GetDataByNAME(landClassData.NAME);
        if (StringExt.ToBool(iData.BROADCAST)) {
            mBroadCastLandData = landData;
            SendBroadCastPacket(landData.CreateRewardLand(reason));
        }
    }

    /// <summary>
    /// Stops if a connection is down or the chat restriction check returns true, and sends nothing
    /// for an empty or zero URL. The filtered text travels in the broadcast object while the
    /// packet's own Message stays empty. The guild flag chooses guild chat over ALL_LOCAL.
    /// </summary>
    public static void SendBroadCastVoice(string url, string msg, uint recordTime, bool isGuildChannel = false) {
        if (UseReconnectPacket()) return;

        if (Player.Instance.CheckChatRestrictLevel(ChattingType.BROAD_CAST_VOICE, true, false)) {
            return;
        }

        if (StringExt.IsNullOrEmtpyOrZero(url) == false) {
            //금지단어 필터
            msg = ReplaceMessage(msg, Player.Instance.AdminInfo);

            BroadCastVoice broadCastData = new BroadCastVoice();
            PcClassData classData = Player.Instance.GetDeckMainPcClassData();
            broadCastData.url = url;
            broadCastData.message = msg;
            broadCastData.RecordTime = recordTime;

            M2Share.Packet.CFPacket.CFSendMessageReqPacket cfSendMessagePacket = new M2Share.Packet.CFPacket.CFSendMessageReqPacket();
            cfSendMessagePacket.Message = string.Empty;
            cfSendMessagePacket.Type = ChattingType.BROAD_CAST_VOICE;
            cfSendMessagePacket.BroadCastObject = broadCastData;
            cfSendMessagePacket.VipLevel = (short)Player.Instance.VipLevel;
            cfSendMessagePacket.ClassId = classData.ClassId;
            cfSendMessagePacket.Level = (short)classData.Level;

            if (isGuildChannel) {
                cfSendMessagePacket.ChatType = ChatChannelType.GUILD;
                M2Network.GFrontServer.Instance.Send(cfSendMessagePacket);
            } else {
                cfSendMessagePacket.ChatType = ChatChannelType.ALL_LOCAL;
                M2Network.GFrontServer.Instance.Send(cfSendMessagePacket);
            }
        }
    }

    /// <summary>
    /// Sends with no connection or restriction check, always on ALL_LOCAL.
    /// </summary>
    public static void SendBroadCastGuildPromotionData(long guildId, string guildName) {
        BroadCastGuildPromotion broadCastData = new BroadCastGuildPromotion();
        broadCastData.GuildId = guildId;
        broadCastData.GuildName = guildName;

        PcClassData classData = Player.Instance.GetDeckMainPcClassData();

        M2Share.Packet.CFPacket.CFSendMessageReqPacket cfSendMessagePacket = new M2Share.Packet.CFPacket.CFSendMessageReqPacket();
        cfSendMessagePacket.Message = string.Empty;
        cfSendMessagePacket.ChatType = ChatChannelType.ALL_LOCAL;
        cfSendMessagePacket.Type = ChattingType.BROAD_CAST_ALL;
        cfSendMessagePacket.BroadCastObject = broadCastData;
        cfSendMessagePacket.VipLevel = (short)Player.Instance.VipLevel;
        cfSendMessagePacket.ClassId = classData.ClassId;
        cfSendMessagePacket.Level = (short)classData.Level;
        M2Network.GFrontServer.Instance.Send(cfSendMessagePacket);
    }

    /// <summary>
    /// A NONE match type sends nothing; invites go only to the guild channel.
    /// </summary>
    public static void SendBroadCastMatchInviteData(long pcId, int stageId, RealtimeMatchType matchType) {
        if (matchType == RealtimeMatchType.NONE) {
            return;
        }

        BroadCastMatchInvite broadCastData = new BroadCastMatchInvite();
        broadCastData.RequestorPcId = pcId;
        broadCastData.StageId = stageId;
        broadCastData.RealtimeMatchType = matchType;

        PcClassData classData = Player.Instance.GetDeckMainPcClassData();

        M2Share.Packet.CFPacket.CFSendMessageReqPacket cfSendMessagePacket = new M2Share.Packet.CFPacket.CFSendMessageReqPacket();
        cfSendMessagePacket.Message = string.Empty;
        cfSendMessagePacket.ChatType = ChatChannelType.GUILD;
        cfSendMessagePacket.Type = ChattingType.BROAD_CAST_ALL;
        cfSendMessagePacket.BroadCastObject = broadCastData;
        cfSendMessagePacket.VipLevel = (short)Player.Instance.VipLevel;
        cfSendMessagePacket.ClassId = classData.ClassId;
        cfSendMessagePacket.Level = (short)classData.Level;

        M2Network.GFrontServer.Instance.Send(cfSendMessagePacket);
    }

    public static void ResetBroadCastPorundRank() {
        mSentProudRank = false;
    }

    /// <summary>
    /// Sends at most once until ResetBroadCastPorundRank is called, on the village channel. A null
    /// rank returns without setting the flag, so a later call can still send.
    /// </summary>
    public static void SendBroadCastProudRank(long pcDbId, ProudRank highestProudRank, string guildName) {
        if (mSentProudRank) {
            return;
        }

        if (highestProudRank == null) {
            return;
        }

        BroadCastProudRank broadCastData = new BroadCastProudRank();
        broadCastData.RequestorPcId = pcDbId;
        broadCastData.Rank = highestProudRank;
        broadCastData.GuildName = guildName;

        PcClassData classData = Player.Instance.GetDeckMainPcClassData();

        M2Share.Packet.CFPacket.CFSendMessageReqPacket cfSendMessagePacket = new M2Share.Packet.CFPacket.CFSendMessageReqPacket();
        cfSendMessagePacket.Message = string.Empty;
        cfSendMessagePacket.ChatType = ChatChannelType.VILLAGE;
        cfSendMessagePacket.Type = ChattingType.BROAD_CAST_ALL;
        cfSendMessagePacket.BroadCastObject = broadCastData;
        cfSendMessagePacket.VipLevel = (short)Player.Instance.VipLevel;
        cfSendMessagePacket.ClassId = classData.ClassId;
        cfSendMessagePacket.Level = (short)classData.Level;

        M2Network.GFrontServer.Instance.Send(cfSendMessagePacket);

        mSentProudRank = true;
    }

    /// <summary>
    /// Uses the voice broadcast type for both the restriction check and the packet. A null item
    /// sends nothing, and the message is filtered the same way as voice text.
    /// </summary>
    public static void SendBroadCastBoastItemData(M2Client.EquipItem itemData, string message) {
        if (UseReconnectPacket()) return;
        if (Player.Instance.CheckChatRestrictLevel(ChattingType.BROAD_CAST_VOICE, true, false)) return;

        if (itemData != null) {
            BroadCastShareItem broadCastData = new BroadCastShareItem();
            broadCastData.ItemData = itemData.ToShareEquipItem();
            broadCastData.Message = ReplaceMessage(message, Player.Instance.AdminInfo);

            PcClassData classData = Player.Instance.GetDeckMainPcClassData();

            M2Share.Packet.CFPacket.CFSendMessageReqPacket cfSendMessagePacket = new M2Share.Packet.CFPacket.CFSendMessageReqPacket();
            cfSendMessagePacket.Message = string.Empty;
            cfSendMessagePacket.ChatType = ChatChannelType.ALL_LOCAL;
            cfSendMessagePacket.Type = ChattingType.BROAD_CAST_VOICE;
            cfSendMessagePacket.BroadCastObject = broadCastData;
            cfSendMessagePacket.VipLevel = (short)Player.Instance.VipLevel;
            cfSendMessagePacket.ClassId = classData.ClassId;
            cfSendMessagePacket.Level = (short)classData.Level;
            M2Network.GFrontServer.Instance.Send(cfSendMessagePacket);
        }
    }

    /// <summary>
    /// Shared tail for item, NPC and land rewards; when a connection is down it shows the reconnect
    /// UI instead of sending.
    /// </summary>
    private static void SendBroadCastPacket(RewardObject rewardObject) {
        if (UseReconnectPacket()) {
            M2Network.GFrontServer.Instance.ShowReconnect();
            return;
        }

        if (rewardObject != null) {
            BroadCastRewardObject broadCastData = new BroadCastRewardObject();
            broadCastData.RewardObject = rewardObject;
            broadCastData.BaseGrade = GetBaseGrade(rewardObject);

            PcClassData classData = Player.Instance.GetDeckMainPcClassData();

            M2Share.Packet.CFPacket.CFSendMessageReqPacket cfSendMessagePacket = new M2Share.Packet.CFPacket.CFSendMessageReqPacket();
            cfSendMessagePacket.Message = string.Empty;
            cfSendMessagePacket.ChatType = ChatChannelType.ALL_LOCAL;
            cfSendMessagePacket.Type = ChattingType.BROAD_CAST_ALL;
            cfSendMessagePacket.BroadCastObject = broadCastData;
            cfSendMessagePacket.VipLevel = (short)Player.Instance.VipLevel;
            cfSendMessagePacket.ClassId = classData.ClassId;
            cfSendMessagePacket.Level = (short)classData.Level;
            M2Network.GFrontServer.Instance.Send(cfSendMessagePacket);
        }
    }

    /// <summary>
    /// Picks the grade by reward type. Equipment uses its own Grade, except weapon business combine
    /// results, which read GRADE from the item table. NPCs use mNpcData and land reads GRADE from
    /// the land table. Any other type, and equipment with no base data or no table row, gives 0.
    /// </summary>
    private static short GetBaseGrade(RewardObject rewardObject) {
        // 방송 송출하기 전에 대응 되는 데이터 로딩해서 들고 있어야 팅기지 않게 대응 가능
        if (rewardObject.Type == RewardType.DETAIL_EQUIP) {
            RewardEquipmentDetail equipDetail = rewardObject as RewardEquipmentDetail;
            // 무기상사 제조 레시피는 이렇게 처리하지 않으면 팅김
            if (equipDetail.EquipItemBaseData == null) {
                return 0;
            }

            if (rewardObject.Reason == AssetUpdateReason.WEAPONBUSINESS_COMBINE_SUCCESS) {
                Item_Data equipData = M2TableDB.Item.GetDataByID(equipDetail.EquipItemBaseData.ItemTableId);

                if (equipData == null) {
                    return 0;
                }
                return (short)equipData.GRADE;
            } else {
                return equipDetail.EquipItemBaseData.Grade;
            }
        } else if (rewardObject.Type == RewardType.NPC) {
            return (short)mNpcData.BaseGrade;
        } else if (rewardObject.Type == RewardType.LAND) {
            RewardLand rewardLand = rewardObject as RewardLand;
            Land_Data landClassData = M2TableDB.Land.GetDataByID(rewardLand.LandTableId);

            return (short)landClassData.GRADE;
        }

        return 0;
    }
    #endregion

    /// <summary>
    /// For equipment, NPC and share broadcasts it returns ALL and ALL_LOCAL, plus VILLAGE inside an
    /// outpost town and GUILD when the player's guild position is APPOINTED or higher. For other
    /// types it returns ALL together with the given channel, or only ALL when the channel already
    /// is ALL, so no channel appears twice.
    /// </summary>
    public static ChatChannelType[] GetChatChannelType(BroadCastObjectType type, ChatChannelType channelType) {
        if (type == BroadCastObjectType.EQUIP_DETAIL || type == BroadCastObjectType.NPC || type == BroadCastObjectType.SHARE) {
            List<ChatChannelType> channelList = new List<ChatChannelType>();
            channelList.Add(ChatChannelType.ALL);
            channelList.Add(ChatChannelType.ALL_LOCAL);

            if (WorldMgr.Instance.CurrentTownType == TownType.Outpost) {
                channelList.Add(ChatChannelType.VILLAGE);
            }

            if (Player.Instance.GuildPosition >= GuildPosition.APPOINTED) {
                channelList.Add(ChatChannelType.GUILD);
            }

            return channelList.ToArray();
        } else {
            if (channelType != ChatChannelType.ALL) {
                return new ChatChannelType[] { ChatChannelType.ALL, channelType };
            }
            return new ChatChannelType[] { channelType };
        }
    }

    /// <summary>
    /// Tabs not listed fall back to ALL, the same as the all tab.
    /// </summary>
    public static ChatChannelType ConvertChatChannelType(UIChattingTabType tabType) {
        switch (tabType) {
            case UIChattingTabType.ALL_TAB:
            return ChatChannelType.ALL;
            case UIChattingTabType.GUILD_TAB:
            return ChatChannelType.GUILD;
            case UIChattingTabType.NORMAL_TAB:
            return ChatChannelType.ALL_LOCAL;
            case UIChattingTabType.OUTPOST_TAB:
            return ChatChannelType.VILLAGE;
            default:
            return ChatChannelType.ALL;
        }
    }

    public static void SetChatDateLabel(UILabel label, DateTime dateTime) {
        if (label == null) return;

        // The stored time is treated as UTC and shifted to server local time before any
        // formatting.
        DateTime serverLocalTime = TimeUtil.ConvertUtcToServerLocalTime(dateTime);
        string prefix = string.Empty;
        int hourString = serverLocalTime.Hour;

        // 12-hour clock: 13 gives PM 1, hour 12 gives "PM 12" and hour 0 shows as "AM 12".
        if (hourString >= 12) {
            if (hourString > 12) hourString -= 12;
            prefix = M2Util.OutputString(M2StrID.COMMON_CHAT_DATE_PM, StringType.UI);
        } else {
            if (hourString == 0) hourString = 12;
            prefix = M2Util.OutputString(M2StrID.COMMON_CHAT_DATE_AM, StringType.UI);
        }
        // Format arguments are month, day, AM/PM prefix, 12-hour hour and minute; 00:05 becomes
        // the AM prefix, 12 and 5.
        string dateStr = M2Util.OutputStringFormat(M2StrID.PAGE_CHATTING_DATE_FORMAT, serverLocalTime.Month, serverLocalTime.Day, prefix, hourString, serverLocalTime.Minute);
        label.text = dateStr;
    }

    /// <summary>
    /// A null slot is ignored; otherwise the slot is activated before its class, grade, level and
    /// attribute are set.
    /// </summary>
    public static void SetChatSlot(UISlot slot, int classId, int level, byte grade, ClassAttribute classAttr) {
        if (slot != null) {
            slot.SafeSetActive(true);
            slot.SetClassByPcClassId(classId, grade, level, classAttr);
        }
    }

    /// <summary>
    /// Returns true and shows the max whisper dialog when the count is 10 or more; a count of 9
    /// returns false with no dialog.
    /// </summary>
    public static bool CheckMaxWhisperCount(int currentCount, bool showMessage = true) {
        if (currentCount >= 10) {
            SystemDialogData.Create(M2StrID.PAGE_CHATTING_ERROR_BY_MAX_WHISPER, DialogButtonType.ONE_BUTTON).Show();
            return true;
        }

        return false;
    }
}
