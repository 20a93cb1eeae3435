/*
 * PacketBase reply whose only field is an error code; the base constructor receives 2322.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCheckNameAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GCCheckNameAnsPacket() : base(2322) { }
    }
}
