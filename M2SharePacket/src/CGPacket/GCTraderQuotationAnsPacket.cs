/*
 * Protobuf-net answer tagged GC_TraderQuotationAns that returns the error code, a trade rate id,
 * the remaining trade count and the DateTime at which the quotation expires.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTraderQuotationAnsPacket : PacketBase
    {
        public GCTraderQuotationAnsPacket() : base((short)PacketType.GC_TraderQuotationAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int TradeRateId;
        public int RemainTrade;
        public DateTime ExpiredTime;
    }
}
