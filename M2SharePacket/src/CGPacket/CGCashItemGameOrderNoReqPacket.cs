/*
 * Protobuf message carrying one CashItemId under the CGCashItemGameOrderNoReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCashItemGameOrderNoReqPacket : TraceablePacketBase
    {
        public int CashItemId;

        public CGCashItemGameOrderNoReqPacket() : base((int) GC.Code.CGCashItemGameOrderNoReq)
        {
        }
    }
}
