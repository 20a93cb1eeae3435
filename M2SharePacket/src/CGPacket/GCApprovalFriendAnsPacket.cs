/*
 * PacketBase reply whose only field is an error code; the constructor passes 1168 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCApprovalFriendAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GCApprovalFriendAnsPacket() : base(1168) { }
    }
}
