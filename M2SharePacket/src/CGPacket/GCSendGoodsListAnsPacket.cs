/*
 * Protobuf-net answer tagged GC_SendGoodsListAns that returns the error code, the searched
 * BuildingCategory, the goods as RewardObject entries and an ExpiredTime value. The goods list is
 * null unless filled.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendGoodsListAnsPacket : PacketBase
    {
        public GCSendGoodsListAnsPacket() : base((short)PacketType.GC_SendGoodsListAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public BuildingCategory SearchType;
        public List<RewardObject> GoodsList;
        public DateTime ExpiredTime;
    }
}
