/*
 * Protobuf-net answer tagged GC_UpdateDeckAns that returns the error code, exactly three long PC
 * database ids in fixed fields, and a variable-length list of long NPC ids.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateDeckAnsPacket : PacketBase
    {
        public GCUpdateDeckAnsPacket() : base((short)PacketType.GC_UpdateDeckAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public long PcDbId0;
        public long PcDbId1;
        public long PcDbId2;
        public List<long> NpcIdList;
    }
}
