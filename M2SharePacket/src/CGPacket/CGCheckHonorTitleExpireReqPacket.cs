/*
 * Declares no fields of its own; it just passes the CGCheckHonorTitleExpireReq code to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCheckHonorTitleExpireReqPacket : TraceablePacketBase
    {        
        public CGCheckHonorTitleExpireReqPacket() : base((int) GC.Code.CGCheckHonorTitleExpireReq)
        {
        }
    }
}
