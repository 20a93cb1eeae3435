// Stand-in for the game's battle server (CB/BC packets, CBPacketSerializer): login, room enter
// and loading, the skill/attack/move relays to every client in the same battle room, the stat
// check against the match's battle objects, and the end of a real-time battle. Requests get the answer class of their name (CBXxxReq ->
// BCXxxRes/Ans/Notify/Bct), filled with the request's values.
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CBPacket;
using SytaVia;

namespace M2Servers
{
    public class BattleServer : PacketServer
    {
        /// <summary>
        /// Requests whose answer goes to every client of the room, not only to the sender.
        /// </summary>
        static readonly HashSet<string> Relayed = new HashSet<string>
        {
            "CBActionSendToPacket", "CBComboAttackReqPacket", "CBSkillAttackReqPacket", "CBSkillCastReqPacket",
            "CBChangeClassReqPacket", "CBEmoticonBroadCastReqPacket", "CBTeamRadioBroadCastReqPacket",
            "CBSyncDestinationReqPacket", "CBTryAttackReqPacket", "CBSpawnPetReqPacket", "CBDespawnPetReqPacket",
            "CBPlayKnockdownReqPacket", "CBBattleRoomPlayerStateUpdateNotiPacket",
        };

        /// <summary>
        /// Requests whose answer class doesn't follow the name rule.
        /// </summary>
        static readonly Dictionary<string, string> Answers = new Dictionary<string, string>
        {
            { "CBActionSendToPacket", "BCActionSendFromPacket" },
            { "CBComboAttackReqPacket", "BCAttackResultPacket" },
            { "CBSkillAttackReqPacket", "BCAttackResultPacket" },
            { "CBBattleRoomPlayerStateUpdateNotiPacket", "BCBattleRoomStateUpdateResPacket" },
        };

        /// <summary>The players (connections) ready in their battle rooms.</summary>
        readonly HashSet<Peer> mReady = new HashSet<Peer>();

        public BattleServer(ServerHost host) : base(host, new CBPacketSerializer(), true)
        {
        }

        protected override void OnPacket(Peer peer, PacketBase packet)
        {
            string name = packet.GetType().Name;
            var roomId = Packets.Get(packet, "BattleRoomId");
            if (roomId is long && (long)roomId != 0)
                peer.RoomId = (long)roomId;
            var pcId = Packets.Get(packet, "PcId");
            if (pcId is long)
                peer.PcId = (long)pcId;

            if (packet is CBLoginBattleServerReqPacket)
            {
                peer.Send(new BCLoginBattleServerResPacket { ReturnCode = ContentsErrorCode.SUCCESS });
                return;
            }
            if (packet is CBBattleRoomEnterReqPacket)
            {
                // The room of the account's match: its stage and players.
                var enter = new BCBattleRoomEnterResPacket { ReturnCode = ContentsErrorCode.SUCCESS, RealtimeBattlePlayerInfoList = new List<RealtimeBattlePlayerInfo>() };
                lock (Host.Account)
                    if (Host.Account.RealtimeMatch != null && Host.Account.RealtimeMatchRoomId == peer.RoomId)
                    {
                        enter.StageId = Host.Account.RealtimeMatch.StageId;
                        enter.RealtimeBattlePlayerInfoList = GameServer.RealtimeMatchPlayers(Host.Account);
                    }
                peer.Send(enter);
                return;
            }
            if (packet is CBTerminateAppPacket)
                return;
            if (packet is CBVerifyBattleCheckStatReqPacket)
            {
                // The stat check: the room's battle objects (by their room ids) against the stats
                // the match gave them.
                var check = new BCVerifyBattleCheckStatAnsPacket { StateSnapshotMap = new Dictionary<byte, StateSnapshot>() };
                lock (Host.Account)
                    if (Host.Account.RealtimeMatch != null && Host.Account.RealtimeMatchRoomId == peer.RoomId)
                    {
                        var objects = GameServer.RealtimeMatchPlayers(Host.Account).SelectMany(p => p.SimpleBattleObjInfoList).ToList();
                        foreach (var pair in ((CBVerifyBattleCheckStatReqPacket)packet).StateSnapshotMap ?? new Dictionary<byte, StateSnapshot>())
                        {
                            var obj = objects.FirstOrDefault(o => o.RoomObjId == pair.Key);
                            var difference = obj != null ? GameServer.StatDifference(pair.Value, obj) : null;
                            if (difference != null)
                                check.StateSnapshotMap[pair.Key] = difference;
                        }
                    }
                peer.Send(check);
                return;
            }

            string answerName;
            var type = Answers.TryGetValue(name, out answerName) ? Packets.Find(answerName) : Packets.AnswerTypeOf(packet.GetType(), "BC");
            if (type == null)
            {
                Host.Log("battle: no answer class for {0}", name);
                return;
            }

            var answer = Packets.Answer(type, Host.Account, packet);
            Packets.Set(answer, "ReturnCode", ContentsErrorCode.SUCCESS);
            var room = Relayed.Contains(name) ? Peers.Where(p => p.RoomId == peer.RoomId).ToList() : new List<Peer> { peer };
            foreach (var other in room)
                other.Send(answer);

            // A player ready (its loading done): the battle starts for the room's players once all
            // of them are.
            var state = packet as CBBattleRoomPlayerStateUpdateNotiPacket;
            if (state != null && state.State == BattlePlayerState.READY)
            {
                lock (mReady)
                    mReady.Add(peer);
                if (room.All(p => { lock (mReady) return mReady.Contains(p); }))
                {
                    var start = DateTime.UtcNow;
                    foreach (var other in room)
                        other.Send(new BCLoadingDonePacket { StartTime = start });
                    EndOnTimeout(peer.RoomId, start);
                }
            }

            if (packet is CBEndBattleReqPacket)
            {
                var end = new BCEndBattleNotiPacket { ErrorCode = ContentsErrorCode.SUCCESS, WinTeam = (BattleTeamType)0, EndBattleResultDataList = new List<EndPvpBattleResultData>() };
                lock (Host.Account)
                    if (Host.Account.RealtimeMatchRoomId == peer.RoomId)
                        Host.Account.RealtimeMatch = null;
                foreach (var other in Peers.Where(p => p.RoomId == peer.RoomId))
                    other.Send(end);
            }
        }

        /// <summary>
        /// The end of the account's match in its room when the stage's time (Stage REWARD_TIMER,
        /// from the battle's start) runs out: the battle server doesn't follow the fight, so the
        /// match ends in a draw, each of its players in the result.
        /// </summary>
        void EndOnTimeout(long roomId, DateTime start)
        {
            BCEndBattleNotiPacket end;
            lock (Host.Account)
            {
                if (Host.Account.RealtimeMatch == null || Host.Account.RealtimeMatchRoomId != roomId)
                    return;
                int seconds = DesignTables.Int("Stage", "ID", Host.Account.RealtimeMatch.StageId, "REWARD_TIMER");
                if (seconds <= 0)
                    return;
                end = new BCEndBattleNotiPacket
                {
                    ErrorCode = ContentsErrorCode.SUCCESS,
                    WinTeam = BattleTeamType.TEAM_DRAW,
                    EndBattleResultDataList = GameServer.RealtimeMatchPlayers(Host.Account).Select(p => new EndPvpBattleResultData
                    {
                        PcId = p.BattlePlayerInfo.PcId,
                        Name = p.BattlePlayerInfo.Name,
                        GroupName = p.BattlePlayerInfo.GroupName,
                        Result = BattleResult.DRAW,
                        Connect = true,
                        StartTime = start,
                        EndTime = start.AddSeconds(seconds),
                        OneVsOne = Host.Account.RealtimeMatch.RealtimeMatchType == RealtimeMatchType.REALTIME_1VS1,
                    }).ToList(),
                };
                System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(_ =>
                {
                    lock (Host.Account)
                    {
                        if (Host.Account.RealtimeMatchRoomId != roomId || Host.Account.RealtimeMatch == null)
                            return;
                        Host.Account.RealtimeMatch = null;
                    }
                    foreach (var other in Peers.Where(p => p.RoomId == roomId))
                        other.Send(end);
                });
            }
        }
    }
}
