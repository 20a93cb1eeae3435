/*
 * Protobuf message carrying StageId and PlayCount ints plus PcClassIdSet and NpcIdSet, HashSets
 * that collapse duplicate ids and start null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartOfflineBattleReqPacket : TraceablePacketBase
    {
        public int StageId;
        public int PlayCount;
        public HashSet<int> PcClassIdSet;
        public HashSet<long> NpcIdSet;

        public CGStartOfflineBattleReqPacket() : base(3869)
        {
        }
    }
}
