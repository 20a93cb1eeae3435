/*
 * Declares no fields of its own; it just passes the CGCashMapInfoReq code to its base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCashMapInfoReqPacket : TraceablePacketBase
    {
        public CGCashMapInfoReqPacket() : base((int)GC.Code.CGCashMapInfoReq)
        {
        }
    }
}
