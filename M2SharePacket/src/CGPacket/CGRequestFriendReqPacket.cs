/*
 * Protobuf message carrying a single long TargetPcId; the constructor forwards a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRequestFriendReqPacket : TraceablePacketBase
    {
        public long TargetPcId;

        public CGRequestFriendReqPacket() : base(1155)
        {
        }
    }
}
