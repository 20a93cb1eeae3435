/*
 * Declares no fields of its own; it just passes the CGCheckPeriodItemReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCheckPeriodItemReqPacket : TraceablePacketBase
    {        
        public CGCheckPeriodItemReqPacket() : base((int) GC.Code.CGCheckPeriodItemReq)
        {
        }
    }
}
