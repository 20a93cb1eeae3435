/*
 * Protobuf message carrying an ItemCategory value and an int Amount, built on TraceablePacketBase
 * with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSellProductReqPacket : TraceablePacketBase
    {
        public ItemCategory ItemCategory;
        public int Amount;

        public CGSellProductReqPacket() : base(4107)
        {
        }
    }
}
