/*
 * Protobuf-net answer tagged GC_SelectRandomBattleFieldAns. It has the same two fields as the
 * manual battle field answer, so its spot index is also limited to a byte.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSelectRandomBattleFieldAnsPacket : PacketBase
    {
        public GCSelectRandomBattleFieldAnsPacket() : base((short)PacketType.GC_SelectRandomBattleFieldAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public byte SpotIndex;
    }
}
