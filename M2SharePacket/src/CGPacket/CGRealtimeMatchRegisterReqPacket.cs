/*
 * Protobuf message carrying an int StageId, a RealtimeMatchType and two long-id lists; the lists
 * start null, so empty lists sent over the wire deserialize as null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchRegisterReqPacket : TraceablePacketBase
    {
        public int StageId;
        public RealtimeMatchType RealtimeMatchType;
        public List<long> PcClassIdList;
        public List<long> NpcIdList;

        public CGRealtimeMatchRegisterReqPacket() : base(2562)
        {
        }
    }
}
