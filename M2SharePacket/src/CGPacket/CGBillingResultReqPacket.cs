/*
 * Protobuf message carrying one OrderNumber string under the CGBillingResultReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBillingResultReqPacket : TraceablePacketBase
    {
        public string OrderNumber;

        public CGBillingResultReqPacket() : base((int) GC.Code.CGBillingResultReq)
        {
        }
    }
}
