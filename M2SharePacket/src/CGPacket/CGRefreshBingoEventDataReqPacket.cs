/*
 * Protobuf message carrying one int EventId, built on TraceablePacketBase with a fixed constructor
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRefreshBingoEventDataReqPacket : TraceablePacketBase
    {
        public int EventId;

        public CGRefreshBingoEventDataReqPacket() : base(2962)
        {
        }
    }
}
