/*
 * Payload-free protobuf message; construction forwards a fixed number to TraceablePacketBase and
 * sets nothing else.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRankRobMyRankReqPacket : TraceablePacketBase
    {
        public CGRankRobMyRankReqPacket() : base(3464)
        {
        }
    }
}
