/*
 * Protobuf message without fields, whose constructor forwards a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGTraderQuotationReqPacket : TraceablePacketBase
    {
        public CGTraderQuotationReqPacket() : base(4105)
        {
        }
    }
}
