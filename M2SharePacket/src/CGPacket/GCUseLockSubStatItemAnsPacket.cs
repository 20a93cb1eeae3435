/*
 * Protobuf-net answer tagged GC_UseLockSubStatItemAns whose only field is the error code of the
 * item use.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUseLockSubStatItemAnsPacket : PacketBase
    {
        public GCUseLockSubStatItemAnsPacket() : base((short)PacketType.GC_UseLockSubStatItemAns)
        {
        }

        public ContentsErrorCode ErrorCode;
    }
}
