/*
 * PacketBase reply pairing an error code with a byte Index in 0–255; the constructor passes 1033
 * to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCancelDispatchAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public byte Index;
        public GCCancelDispatchAnsPacket() : base(1033) { }
    }
}
