/*
 * Protobuf message carrying an int StageId, PcClassIdList as a List of ints and NpcIdList as a
 * List of longs; both lists start null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartAsyncPvpReqPacket : TraceablePacketBase
    {
        public int StageId;
        public List<int> PcClassIdList;
        public List<long> NpcIdList;

        public CGStartAsyncPvpReqPacket() : base(2596)
        {
        }
    }
}
