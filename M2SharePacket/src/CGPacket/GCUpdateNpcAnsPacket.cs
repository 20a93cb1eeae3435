/*
 * Protobuf-net answer tagged GC_UpdateNpcAns that wraps one NpcClassData object, which is null
 * unless assigned.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateNpcAnsPacket : PacketBase
    {
        public GCUpdateNpcAnsPacket() : base((short)PacketType.GC_UpdateNpcAns)
        {
        }

        public NpcClassData NpcClassData;
    }
}
