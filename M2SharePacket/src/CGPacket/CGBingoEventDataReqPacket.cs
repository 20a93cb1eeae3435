/*
 * Declares no fields of its own; it just passes the CGBingoEventDataReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBingoEventDataReqPacket : TraceablePacketBase
    {
        public CGBingoEventDataReqPacket() : base((int) GC.Code.CGBingoEventDataReq)
        {
        }
    }
}
