/*
 * Protobuf message holding two lists of long ids; neither list is pre-created, so an empty list
 * that is sent arrives as null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchChangeClassReqPacket : TraceablePacketBase
    {
        public List<long> PcClassIdList;
        public List<long> NpcIdList;

        public CGRealtimeMatchChangeClassReqPacket() : base(2600)
        {
        }
    }
}
