/*
 * Protobuf message carrying NpcIdListInInven and NpcIdListInStorage, two HashSets of long ids that
 * start null and collapse duplicates.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSellNpcReqPacket : TraceablePacketBase
    {
        public HashSet<long> NpcIdListInInven;
        public HashSet<long> NpcIdListInStorage;

        public CGSellNpcReqPacket() : base(2821)
        {
        }
    }
}
