/*
 * Protobuf-net answer tagged GC_StartRankRobAns. It matches the async PvP start answer field for
 * field and adds an int preset id; the player info list is null unless filled.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartRankRobAnsPacket : PacketBase
    {
        public GCStartRankRobAnsPacket() : base((short)PacketType.GC_StartRankRobAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int StageId;
        public List<AsyncBattlePlayerInfo> AsyncBattlePlayerInfoList;
        public int PresetId;
    }
}
