/*
 * Wraps a single ContentsErrorCode, ErrorCode, and passes 24 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCAttackErrorPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BCAttackErrorPacket() : base(24) {}
    }
}
