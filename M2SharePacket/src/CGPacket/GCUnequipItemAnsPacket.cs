/*
 * Protobuf-net answer tagged GC_UnequipItemAns whose whole payload is the error code of the
 * unequip request.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUnequipItemAnsPacket : PacketBase
    {
        public GCUnequipItemAnsPacket() : base((short)PacketType.GC_UnequipItemAns)
        {
        }

        public ContentsErrorCode ErrorCode;
    }
}
