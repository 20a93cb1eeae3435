/*
 * Protobuf message without fields whose constructor supplies TraceablePacketBase with a fixed
 * number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRandomShopItemListReqPacket : TraceablePacketBase
    {
        public CGRandomShopItemListReqPacket() : base(658)
        {
        }
    }
}
