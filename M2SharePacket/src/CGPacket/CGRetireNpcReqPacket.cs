/*
 * Protobuf message carrying two HashSets of long ids, NpcIdListInInven and NpcIdListInStorage;
 * each set collapses duplicate ids, and both start null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRetireNpcReqPacket : TraceablePacketBase
    {
        public HashSet<long> NpcIdListInInven;
        public HashSet<long> NpcIdListInStorage;

        public CGRetireNpcReqPacket() : base(2820)
        {
        }
    }
}
