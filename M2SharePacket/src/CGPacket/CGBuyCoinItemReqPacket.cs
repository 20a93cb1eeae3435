/*
 * Protobuf message carrying a product id and key, a Count, a ClassId and a long SequenceNumber
 * under CGBuyCoinItemReq.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBuyCoinItemReqPacket : TraceablePacketBase
    {
        public int ProductId;
        public int ProductKey;
        public int Count;
        public int ClassId;
        public long SequenceNumber;

        public CGBuyCoinItemReqPacket() : base((int) GC.Code.CGBuyCoinItemReq)
        {
        }
    }
}
