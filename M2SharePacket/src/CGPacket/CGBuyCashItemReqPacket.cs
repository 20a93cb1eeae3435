/*
 * Protobuf message carrying a CashItemId and a CashEventId under the CGBuyCashItemReq code passed
 * to its base.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBuyCashItemReqPacket : TraceablePacketBase
    {
        public int CashItemId;
        public int CashEventId;

        public CGBuyCashItemReqPacket() : base((int) GC.Code.CGBuyCashItemReq)
        {
        }
    }
}
