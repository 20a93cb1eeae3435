/*
 * PacketBase reply whose only field is an error code; the constructor passes 131 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAdminCommandAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GCAdminCommandAnsPacket() : base(131) { }
    }
}
