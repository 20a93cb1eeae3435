// Stand-in for the game's battle server (CB/BC packets, CBPacketSerializer): login, room enter
// and loading, the skill/attack/move relays to every client in the same battle room, and the
// end of a real-time battle. Requests get the answer class of their name (CBXxxReq ->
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
                peer.Send(new BCBattleRoomEnterResPacket { ReturnCode = ContentsErrorCode.SUCCESS, RealtimeBattlePlayerInfoList = new List<RealtimeBattlePlayerInfo>() });
                peer.Send(new BCLoadingDonePacket { StartTime = DateTime.UtcNow });
                return;
            }
            if (packet is CBTerminateAppPacket)
                return;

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

            if (packet is CBEndBattleReqPacket)
            {
                var end = new BCEndBattleNotiPacket { ErrorCode = ContentsErrorCode.SUCCESS, WinTeam = (BattleTeamType)0, EndBattleResultDataList = new List<EndPvpBattleResultData>() };
                foreach (var other in Peers.Where(p => p.RoomId == peer.RoomId))
                    other.Send(end);
            }
        }
    }
}
