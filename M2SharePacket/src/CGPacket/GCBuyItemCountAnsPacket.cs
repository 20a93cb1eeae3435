/*
 * PacketBase reply with two int totals, the package and cash buy counts; the constructor passes
 * 677 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuyItemCountAnsPacket : PacketBase
    {
        public int PackageBuyCount;
        public int CashBuyCount;
        public GCBuyItemCountAnsPacket() : base(677) { }
    }
}
