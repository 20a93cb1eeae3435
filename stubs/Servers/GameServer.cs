// Stand-in for the game's game server (CG/GC packets, CGPacketSerializer). The client's game
// session waits on each traceable request until a traceable answer with the same FootPrint
// comes back; that answer is a GCRequestAnsPacket whose ResultList holds the GC answers
// (SessionOwner.RequestAnsPacketHandler dispatches them). Hand-written here: the login
// sequence, the answers whose content the start path reads from the account, the notices that
// lead the client to the chat and battle stand-ins, and billing (always unpaid); those of quests,
// shops and events in GameServer.QuestsShops.cs; every other request gets the answer class of
// its name, filled by the generic rule (Packets.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer : PacketServer
    {
        /// <summary>
        /// Requests whose answer class doesn't follow the name rule.
        /// </summary>
        static readonly Dictionary<string, string[]> Answers = new Dictionary<string, string[]>
        {
            { "CGSendFriendListReqPacket", new[] { "GCSendFriendListDataAnsPacket" } },
            { "CGSendApprovalFriendListReqPacket", new[] { "GCSendApprovalFriendListDataAnsPacket" } },
            { "CGLoginAssetDataReqPacket", new[] { "GCSendPlayerAssetPacket" } },
            { "CGLoginQuestDataReqPacket", new[] { "GCSendQuestMissionDataPacket", "GCSendQuestAccumulateDataPacket", "GCAchievementMapNotifyPacket" } },
            { "CGTownPcDataListReqPacket", new[] { "GCTownPcDataListNotifyPacket" } },
            { "CGUpdateServerTimeNontraceableReqPacket", new[] { "GCUpdateServerTimeAnsPacket" } },
            { "CGEnterTownPacket", new[] { "GCTownDataPacket" } },
            { "CGStartLatencyReqPacket", new[] { "GCLatencyAnsPacket" } },
            { "CGSearchTownBattleTutorialReqPacket", new[] { "GCSearchTownBattleTargetAnsPacket" } },
            { "CGStartTownBattleTutorialReqPacket", new[] { "GCStartTownBattleAnsPacket" } },
            { "CGEndTownBattleTutorialReqPacket", new[] { "GCEndTownBattleAnsPacket" } },
            { "CGDevelopSkillLevelReqPacket", new[] { "GCPcDevelopSkillLevelAnsPacket" } },
            { "CGSaveTutorialStepReqPacket", new string[0] },
            { "CGTerminateAppPacket", new string[0] },
        };

        long mNextRoomId = 1;

        public GameServer(ServerHost host) : base(host, new CGPacketSerializer(), true)
        {
        }

        protected override void OnPacket(Peer peer, PacketBase packet)
        {
            var account = Host.Account;
            var results = new List<PacketBase>();
            var notices = new List<PacketBase>();
            string name = packet.GetType().Name;

            if (packet is CGLoginReqPacket || packet is CGDevLoginReqPacket)
            {
                peer.PcId = account.PcId;
                var answer = (GCLoginAnsPacket)Packets.Answer(typeof(GCLoginAnsPacket), account, null);
                // The Uuid is the one the lobby handed out when the character was selected.
                var login = packet as CGLoginReqPacket;
                answer.ErrorCode = login == null || login.Uuid == account.Uuid ? ContentsErrorCode.SUCCESS : ContentsErrorCode.NO_UUID_PCINFO;
                answer.StandardTime = DateTime.UtcNow;
                answer.EndReturnPlayerCheckTime = DateTime.UtcNow;
                answer.NewPlayerCheckTime = DateTime.UtcNow;
                answer.LoginBonusData = account.LoginBonusData;
                answer.LoginBonusWeekData = new LoginBonusWeekData();
                answer.AdditionalLoginBonusWeekData = new LoginBonusWeekData();
                results.Add(answer);
                if (answer.ErrorCode == ContentsErrorCode.SUCCESS)
                    notices.Add(ChatServerNotice(account));
            }
            else if (packet is CGTargetChatServerReqPacket)
            {
                notices.Add(ChatServerNotice(account));
            }
            else if (packet is CGReconnectPacket)
            {
                peer.PcId = account.PcId;
                results.Add(new GCReconnectAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, NewReconnectOtp = ++account.ReconnectOtp, GroupName = account.GroupName, StandardTime = DateTime.UtcNow });
            }
            else if (packet is CGLoginDataReqPacket)
            {
                // One page answer carries a whole list of the account, so a list takes one page.
                results.Add(new GCLoginDataAnsPacket { TotalNpcPage = (ushort)Math.Min(1, account.NpcClassDataList.Count), TotalEquipItemPage = (ushort)Math.Min(1, account.EquipItemList.Count) });
            }
            else if (packet is CGLoadMailReqPacket)
            {
                var request = (CGLoadMailReqPacket)packet;
                var answer = (GCLoadMailAnsPacket)Packets.Answer(typeof(GCLoadMailAnsPacket), account, request);
                answer.MailList = account.MailList.Where(m => m.Category == request.Category).ToList();
                results.Add(answer);
            }
            else if (packet is CGAchievementObjectiveCountReqPacket)
            {
                // One count a requested type, the account's (0 where it holds none).
                var request = (CGAchievementObjectiveCountReqPacket)packet;
                var answer = new GCAchievementObjectiveCountAnsPacket { Results = new Dictionary<QuestObjectiveType, int>() };
                foreach (var type in request.Types ?? new HashSet<QuestObjectiveType>())
                {
                    int count;
                    account.AchievementObjectiveCounts.TryGetValue(type, out count);
                    answer.Results[type] = count;
                }
                results.Add(answer);
            }
            else if (packet is CGSyncTownNotifyPacket)
            {
                // Only the town changes after the client's last update sequence: none when it holds the latest.
                var request = (CGSyncTownNotifyPacket)packet;
                results.Add(new GCSyncTownNotifyPacket { TownData = account.TownData.LastUpdateSequence > request.LastUpdateSequence ? account.TownData : null });
            }
            else if (packet is CGOfflineBattleRewardReqPacket)
            {
                // The account runs no offline battle (it keeps none): nothing to reward.
                results.Add(new GCOfflineBattleRewardAnsPacket { ErrorCode = ContentsErrorCode.OFFLINE_BATTLE_NOT_REWARD });
            }
            else if (IsBilling(name))
            {
                // Billing stays unpaid: every purchase answer carries the verify failure.
                foreach (var type in AnswerTypes(packet))
                {
                    var answer = Packets.Answer(type, account, packet);
                    Packets.Set(answer, "ErrorCode", ContentsErrorCode.FAIL_VERIFY_CASHITEM);
                    results.Add(answer);
                }
            }
            else if (QuestAndShopAnswers(account, packet) is List<PacketBase> own)
            {
                results.AddRange(own);
            }
            else
            {
                var error = Change(account, packet);
                foreach (var type in AnswerTypes(packet))
                {
                    var answer = Packets.Answer(type, account, packet);
                    if (error != ContentsErrorCode.SUCCESS)
                        Packets.Set(answer, "ErrorCode", error);
                    results.Add(answer);
                }

                if (packet is CGRealtimeMatchRegisterReqPacket)
                    notices.Add(MatchComplete(account));
            }

            var traceable = packet as TraceablePacketBase;
            if (traceable != null)
            {
                var wrapper = new GCRequestAnsPacket { FootPrint = traceable.FootPrint };
                wrapper.ResultList.AddRange(results);
                peer.Send(wrapper);
            }
            else
            {
                foreach (var result in results)
                    peer.Send(result);
            }

            if (results.Count == 0 && notices.Count == 0 && !Answers.ContainsKey(name))
                Host.Log("game: no answer class for {0}", name);

            foreach (var notice in notices)
                peer.Send(notice);
        }

        static bool IsBilling(string name)
        {
            return name.Contains("Billing") || name.Contains("BuyCashItem") || name.Contains("CashItemGameOrderNo");
        }

        IEnumerable<Type> AnswerTypes(PacketBase packet)
        {
            string[] names;
            if (Answers.TryGetValue(packet.GetType().Name, out names))
                return names.Select(Packets.Find).Where(t => t != null);

            var type = Packets.AnswerTypeOf(packet.GetType(), "GC");
            return type != null ? new[] { type } : new Type[0];
        }

        /// <summary>
        /// The account changes that the requests ask for: the request's values kept under the same
        /// name, the name of a created character, mail read or deleted, a friend deleted, an asset
        /// spent (ItemTableId with Count or SellCount; NOT_ENOUGH_ITEM when the account holds less).
        /// </summary>
        ContentsErrorCode Change(Account account, PacketBase packet)
        {
            var tableId = Packets.Get(packet, "ItemTableId");
            var count = Packets.Get(packet, "SellCount") ?? Packets.Get(packet, "Count");
            if (tableId is int && count is int && !account.Spend((int)tableId, (int)count))
                return ContentsErrorCode.NOT_ENOUGH_ITEM;

            Packets.Keep(account, packet);
            if (packet is CGCreatePcReqPacket)
                account.Name = account.UserData.PcData.Name = ((CGCreatePcReqPacket)packet).Name;

            var mailId = Packets.Get(packet, "MailId");
            if (mailId is long)
            {
                var mail = account.MailList.FirstOrDefault(m => m.MailId == (long)mailId);
                if (mail != null && packet.GetType().Name.Contains("Delete"))
                    account.MailList.Remove(mail);
                else if (mail != null)
                    mail.MailRead = true;
            }

            if (packet is CGDeleteFriendReqPacket)
                account.FriendDataMap.Remove(((CGDeleteFriendReqPacket)packet).TargetPcId);
            return ContentsErrorCode.SUCCESS;
        }

        /// <summary>
        /// Where the chat stand-in is: SessionOwner.LoginAnsNotifyPacketHandler connects to it.
        /// </summary>
        GCLoginAnsNotifyPacket ChatServerNotice(Account account)
        {
            return new GCLoginAnsNotifyPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                PcId = account.PcId,
                Ip = Host.Address,
                Port = Host.Chat.Port,
                AuthKey = account.Key,
                PublicChannel = 1,
                GuildChannel = account.Guild.GuildId,
            };
        }

        GCRealtimeMatchCompleteNotiPacket MatchComplete(Account account)
        {
            return new GCRealtimeMatchCompleteNotiPacket
            {
                PcId = account.PcId,
                BattleServerIp = Host.Address,
                BattleServerDomain = string.Empty,
                BattleServerPort = Host.Battle.Port,
                AuthKey = account.Key,
                BattleRoomId = mNextRoomId++,
                BattleRoomSlotId = 0,
                GroupName = account.GroupName,
            };
        }
    }
}
