/*
 * PacketBase reply whose only field is an error code; the constructor passes 4131 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCheckExpiredTownSetAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GCCheckExpiredTownSetAnsPacket() : base(4131) { }
    }
}
