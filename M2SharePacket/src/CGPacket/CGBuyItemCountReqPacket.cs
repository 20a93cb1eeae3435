/*
 * Declares no fields of its own; it just passes the CGBuyItemCountReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBuyItemCountReqPacket : TraceablePacketBase
    {
        public CGBuyItemCountReqPacket() : base((int) GC.Code.CGBuyItemCountReq)
        {
        }
    }
}
