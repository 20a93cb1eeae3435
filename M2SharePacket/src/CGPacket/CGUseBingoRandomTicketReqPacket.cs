/*
 * Traceable request carrying only an EventId, with no Value field unlike the pick variant; the
 * base gets 2954.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUseBingoRandomTicketReqPacket : TraceablePacketBase
    {
        public int EventId;
        public CGUseBingoRandomTicketReqPacket() : base(2954) { }
    }
}
