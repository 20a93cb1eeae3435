/*
 * Protobuf message carrying one long TargetPcId; its constructor passes a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRefuseFriendReqPacket : TraceablePacketBase
    {
        public long TargetPcId;

        public CGRefuseFriendReqPacket() : base(1157)
        {
        }
    }
}
