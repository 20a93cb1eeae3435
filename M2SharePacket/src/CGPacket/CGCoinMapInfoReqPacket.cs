/*
 * Declares no fields of its own; it just passes the CGCoinMapInfoReq code to its base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCoinMapInfoReqPacket : TraceablePacketBase
    {
        public CGCoinMapInfoReqPacket() : base((int)GC.Code.CGCoinMapInfoReq)
        {
        }
    }
}
