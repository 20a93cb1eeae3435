/*
 * Protobuf-net answer tagged GC_SellProductAns that carries the error code, the remaining trade
 * count with its expiry DateTime, and an additional bonus list. The list stays null unless the
 * sender fills it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSellProductAnsPacket : PacketBase
    {
        public GCSellProductAnsPacket() : base((short)PacketType.GC_SellProductAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public DateTime ExpiredTime;
        public int RemainTrade;
        public List<AdditionalBonusData> AdditionalBonusDataList;
    }
}
