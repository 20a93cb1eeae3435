/*
 * PacketBase reply with an item Id, a ShopType, an error code and an order number string; the base
 * gets 645.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCheckCashItemCountAnsPacket : PacketBase
    {
        public int Id;
        public ShopType ShopType;
        public ContentsErrorCode ErrorCode;
        public string MakeOrderNumber;
        public GCCheckCashItemCountAnsPacket() : base(645) { }
    }
}
