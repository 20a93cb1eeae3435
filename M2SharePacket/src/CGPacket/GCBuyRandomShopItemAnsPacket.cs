/*
 * PacketBase reply with an int Id and a lowercase-named errorCode field; the base constructor
 * receives 661.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuyRandomShopItemAnsPacket : PacketBase
    {
        public int Id;
        public ContentsErrorCode errorCode;
        public GCBuyRandomShopItemAnsPacket() : base(661) { }
    }
}
