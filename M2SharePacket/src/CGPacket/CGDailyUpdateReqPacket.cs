/*
 * Declares no fields of its own; it just passes the CGDailyUpdateReq code to its base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDailyUpdateReqPacket : TraceablePacketBase
    {
        public CGDailyUpdateReqPacket() : base((int) GC.Code.CGDailyUpdateReq)
        {
        }
    }
}
