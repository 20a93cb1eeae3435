/*
 * Protobuf message carrying ItemIdList, a List of long ids that is created empty, so it is
 * non-null after deserialization even when nothing was sent.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSellItemListReqPacket : TraceablePacketBase
    {
        public List<long> ItemIdList = new List<long>();

        public CGSellItemListReqPacket() : base(2052)
        {
        }
    }
}
