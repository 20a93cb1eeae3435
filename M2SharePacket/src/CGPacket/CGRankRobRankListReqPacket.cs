/*
 * Protobuf message carrying an int Page; the constructor passes a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRankRobRankListReqPacket : TraceablePacketBase
    {
        public int Page;

        public CGRankRobRankListReqPacket() : base(3460)
        {
        }
    }
}
