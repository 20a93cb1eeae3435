/*
 * Protobuf-net answer tagged GC_TakeLandProductAns that reports the land index, the current
 * production and its completion time, and the gains as category-amount pairs. Protobuf-net
 * serializes each KeyValuePair as a small key-value message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTakeLandProductAnsPacket : PacketBase
    {
        public GCTakeLandProductAnsPacket() : base((short)PacketType.GC_TakeLandProductAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int Index;
        public int CurrProduce;
        public DateTime ProduceCompleteTime;
        public List<KeyValuePair<ItemCategory, int>> GainProduce;
    }
}
