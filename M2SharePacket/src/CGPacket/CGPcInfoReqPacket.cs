/*
 * Protobuf message carrying a single long PcId, built on TraceablePacketBase with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPcInfoReqPacket : TraceablePacketBase
    {
        public long PcId;

        public CGPcInfoReqPacket() : base(1163)
        {
        }
    }
}
