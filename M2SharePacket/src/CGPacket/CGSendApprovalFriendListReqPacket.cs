/*
 * Protobuf message carrying a single bool Force; the constructor passes a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSendApprovalFriendListReqPacket : TraceablePacketBase
    {
        public bool Force;

        public CGSendApprovalFriendListReqPacket() : base(1160)
        {
        }
    }
}
