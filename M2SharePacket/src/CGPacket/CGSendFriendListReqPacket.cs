/*
 * Protobuf message carrying one bool Force, constructed with a fixed number for
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSendFriendListReqPacket : TraceablePacketBase
    {
        public bool Force;

        public CGSendFriendListReqPacket() : base(1159)
        {
        }
    }
}
