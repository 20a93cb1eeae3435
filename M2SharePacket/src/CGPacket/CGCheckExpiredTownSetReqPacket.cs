/*
 * Declares no fields of its own; it just passes the CGCheckExpiredTownSetReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCheckExpiredTownSetReqPacket : TraceablePacketBase
    {        
        public CGCheckExpiredTownSetReqPacket() : base((int)GC.Code.CGCheckExpiredTownSetReq)
        {
        }
    }
}
