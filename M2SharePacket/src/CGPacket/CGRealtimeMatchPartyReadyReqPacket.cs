/*
 * Protobuf message carrying StageId, RealtimeMatchType, two long-id lists, MasterPcId and a Ready
 * flag, built on TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchPartyReadyReqPacket : TraceablePacketBase
    {
        public int StageId;
        public RealtimeMatchType RealtimeMatchType;
        public List<long> PcClassIdList;
        /// <summary>
        /// Created empty here, so a deserialized message has a non-null NpcIdList even when no ids
        /// were sent; PcClassIdList has no such default.
        /// </summary>
        public List<long> NpcIdList = new List<long>();
        public long MasterPcId;
        public bool Ready;

        public CGRealtimeMatchPartyReadyReqPacket() : base(2578)
        {
        }
    }
}
