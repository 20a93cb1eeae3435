/*
 * Protobuf message carrying an int TargetRank and an int StageId, built on TraceablePacketBase
 * with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartRankRobReqPacket : TraceablePacketBase
    {
        public int TargetRank;
        public int StageId;

        public CGStartRankRobReqPacket() : base(3586)
        {
        }
    }
}
