/*
 * Declares no fields of its own; it just passes the CGEventOpenDataReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{

    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEventOpenDataReqPacket : TraceablePacketBase
    {
        public CGEventOpenDataReqPacket() : base((int)GC.Code.CGEventOpenDataReq)
        {
        }
    }
}
