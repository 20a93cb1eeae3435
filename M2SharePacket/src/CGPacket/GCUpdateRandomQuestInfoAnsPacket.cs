/*
 * Protobuf-net answer tagged GC_UpdateRandomQuestInfoAnsPacket that carries two int counters, one
 * for refreshes and one for clears.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateRandomQuestInfoAnsPacket : PacketBase
    {
        public GCUpdateRandomQuestInfoAnsPacket() : base((short)PacketType.GC_UpdateRandomQuestInfoAnsPacket)
        {
        }

        public int RefreshCount;
        public int ClearCount;
    }
}
