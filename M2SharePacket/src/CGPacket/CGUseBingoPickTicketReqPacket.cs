/*
 * Traceable request pairing an EventId with an int Value; the constructor passes 2956 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUseBingoPickTicketReqPacket : TraceablePacketBase
    {
        public int EventId;
        public int Value;
        public CGUseBingoPickTicketReqPacket() : base(2956) { }
    }
}
