/*
 * Protobuf message carrying a byte Index, an int DispatchId and two lists of long ids, NpcDbIdList
 * and GuildMemberDbIdList, which start null.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartDispatchReqPacket : TraceablePacketBase
    {
        public byte Index;
        public int DispatchId;
        public List<long> NpcDbIdList;
        public List<long> GuildMemberDbIdList;

        public CGStartDispatchReqPacket() : base(1028)
        {
        }
    }
}
