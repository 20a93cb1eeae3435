/*
 * Traceable request for one item, with FeedItemList and ExpItemList created empty so neither is
 * null right after construction.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpgradeEquipLevelReqPacket : TraceablePacketBase
    {
        public long ItemId;
        public List<long> FeedItemList = new List<long>();
        public Dictionary<int, int> ExpItemList = new Dictionary<int, int>();
        public CGUpgradeEquipLevelReqPacket() : base(2050) { }
    }
}
