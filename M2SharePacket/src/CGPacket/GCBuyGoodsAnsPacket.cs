/*
 * PacketBase reply with an error code, a BuildingCategory and a BuyIdList that is null until
 * assigned; the base gets 4101.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuyGoodsAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public BuildingCategory Type;
        public List<int> BuyIdList;
        public GCBuyGoodsAnsPacket() : base(4101) { }
    }
}
