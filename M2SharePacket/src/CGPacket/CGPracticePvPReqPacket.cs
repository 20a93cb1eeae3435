/*
 * Protobuf message pairing an int StageId with a long TargetPcId, constructed over
 * TraceablePacketBase with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPracticePvPReqPacket : TraceablePacketBase
    {
        public int StageId;
        public long TargetPcId;

        public CGPracticePvPReqPacket() : base(3867)
        {
        }
    }
}
