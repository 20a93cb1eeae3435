/*
 * Protobuf-net answer tagged GC_TownBattleHistoryAns that returns the error code and a list of
 * TownBattleHistory defense records. The list is null unless the sender fills it.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTownBattleHistoryAnsPacket : PacketBase
    {
        public GCTownBattleHistoryAnsPacket() : base((short)PacketType.GC_TownBattleHistoryAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public List<TownBattleHistory> DefenseHistoryList;
    }
}
