// Stand-in for the game's battle server (CB/BC packets, CBPacketSerializer): login, room enter
// and loading, the skill/attack/move relays to every client in the same battle room, the stat
// check against the match's battle objects, and the end of a real-time battle (a guild war
// match's result kept for its place; a battle field's its own; a raid's stage cleared).
// Requests get the answer class of their name (CBXxxReq -> BCXxxRes/Ans/Notify/Bct), filled
// with the request's values.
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
                // the match gave them (a raid's monsters, the design tables' own, unchecked).
                var check = new BCVerifyBattleCheckStatAnsPacket { StateSnapshotMap = new Dictionary<byte, StateSnapshot>() };
                lock (Host.Account)
                    if (Host.Account.RealtimeMatch != null && Host.Account.RealtimeMatchRoomId == peer.RoomId)
                    {
                        var objects = GameServer.RealtimeMatchPlayers(Host.Account).SelectMany(p => p.SimpleBattleObjInfoList).Where(o => o.StageObjectKey.Kind != StageObjectKind.MONSTER).ToList();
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
                    var start = Host.Game.Now;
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
                    {
                        GameServer.EndGuildWarMatch(Host.Account, BattleResult.LOSE);
                        Host.Account.RealtimeMatch = null;
                    }
                foreach (var other in Peers.Where(p => p.RoomId == peer.RoomId))
                    other.Send(end);
            }
        }

        /// <summary>
        /// The end of the account's match in its room when its time runs out (a battle field's,
        /// its Battle_Field_Stage TIME; any other match's, its Stage REWARD_TIMER; from the
        /// battle's start): the battle server doesn't follow the fight, so the match ends in a
        /// draw, each of its players in the result (a battle field's, BCEndBattleFieldNotiPacket:
        /// with its guild, no points, WIN_POINT being a win's, and its spot's SPOT_REWARD, none of it);
        /// a raid's (TEAM_RAID, against its stage's monsters) as its players' victory
        /// (BCEndPveBattleNotiPacket): its stage cleared at the stand-in's victory clear level, kept
        /// in the account's stage history (the Stage row gives it no reward). Its players' links are
        /// then let go (BCDisconnectUserPacket, FORCE_LODE_TOWN: no return to the title), as the
        /// client lets go its own after a give-up's end, so that its next match connects anew.
        /// </summary>
        void EndOnTimeout(long roomId, DateTime start)
        {
            PacketBase end;
            int seconds;
            lock (Host.Account)
            {
                var match = Host.Account.RealtimeMatch;
                if (match == null || Host.Account.RealtimeMatchRoomId != roomId)
                    return;
                var stage = DesignTables.Row("Stage", "ID", match.StageId);
                var field = match.RealtimeMatchType == RealtimeMatchType.BATTLE_FIELD ? DesignTables.Row("Battle_Field_Stage", "STAGE_NAME", stage["NAME"]) : null;
                seconds = field != null ? (int)field["TIME"] : (int)stage["REWARD_TIMER"];
                if (seconds <= 0)
                    return;
                var players = GameServer.RealtimeMatchPlayers(Host.Account);
                Func<EndBattleResultData, RealtimeBattlePlayerInfo, EndBattleResultData> result = (data, p) =>
                {
                    data.PcId = p.BattlePlayerInfo.PcId;
                    data.Name = p.BattlePlayerInfo.Name;
                    data.GroupName = p.BattlePlayerInfo.GroupName;
                    data.Result = BattleResult.DRAW;
                    data.Connect = true;
                    data.StartTime = start;
                    data.EndTime = start.AddSeconds(seconds);
                    return data;
                };
                if (match.RealtimeMatchType == RealtimeMatchType.TEAM_RAID)
                    end = new BCEndPveBattleNotiPacket { ErrorCode = ContentsErrorCode.SUCCESS, WinTeam = BattleTeamType.WIN, ClearLevel = GameServer.VictoryClearLevel };
                else if (field != null)
                {
                    var spot = DesignTables.Row("Battle_Field_Spot", "SPOT_INDEX", Host.Account.Guild != null ? Host.Account.Guild.SelectedBattleField : 0);
                    end = new BCEndBattleFieldNotiPacket
                    {
                        ErrorCode = ContentsErrorCode.SUCCESS,
                        WinTeam = BattleTeamType.TEAM_DRAW,
                        EndBattleResultDataList = players.Select(p => (EndBattleFieldResultData)result(new EndBattleFieldResultData { GuildId = p.BattlePlayerInfo.SimplePcData.GuildId, ClearReward = spot != null ? (string)spot["SPOT_REWARD"] : null }, p)).ToList(),
                    };
                }
                else
                    end = new BCEndBattleNotiPacket
                    {
                        ErrorCode = ContentsErrorCode.SUCCESS,
                        WinTeam = BattleTeamType.TEAM_DRAW,
                        EndBattleResultDataList = players.Select(p => (EndPvpBattleResultData)result(new EndPvpBattleResultData { OneVsOne = match.RealtimeMatchType == RealtimeMatchType.REALTIME_1VS1 }, p)).ToList(),
                    };
            }
            System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(_ =>
            {
                lock (Host.Account)
                {
                    if (Host.Account.RealtimeMatchRoomId != roomId || Host.Account.RealtimeMatch == null)
                        return;
                    GameServer.EndGuildWarMatch(Host.Account, BattleResult.DRAW);
                    if (end is BCEndPveBattleNotiPacket)
                        GameServer.Clear(Host.Account, Host.Account.RealtimeMatch.StageId, GameServer.VictoryClearLevel, 1);
                    Host.Account.RealtimeMatch = null;
                }
                foreach (var other in Peers.Where(p => p.RoomId == roomId))
                {
                    other.Send(end);
                    other.Send(new BCDisconnectUserPacket { Reason = ReturnToMainReason.FORCE_LODE_TOWN });
                }
            });
        }
    }
}
