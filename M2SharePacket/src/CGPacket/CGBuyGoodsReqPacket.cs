/*
 * Protobuf message carrying a BuildingCategory and a list of int ids to buy under the
 * CGBuyGoodsReq code.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBuyGoodsReqPacket : TraceablePacketBase
    {
        public BuildingCategory Type;
        public List<int> BuyIdList;
        public CGBuyGoodsReqPacket() : base((int) GC.Code.CGBuyGoodsReq) { }
    }
}
