/*
 * Protobuf-net message with an error code and an integer id; its constructor passes 3366 to
 * PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCFirstPaymentEventInfoAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int Id;

        public GCFirstPaymentEventInfoAnsPacket()
            : base(3366)
        {
        }
    }
}
