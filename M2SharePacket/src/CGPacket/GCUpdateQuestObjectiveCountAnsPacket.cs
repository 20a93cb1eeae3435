/*
 * Protobuf-net answer tagged GC_UpdateQuestObjectiveCountAnsPacket that identifies a quest and a
 * sequence by int ids and carries the objective count as an int.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateQuestObjectiveCountAnsPacket : PacketBase
    {
        public GCUpdateQuestObjectiveCountAnsPacket() : base((short)PacketType.GC_UpdateQuestObjectiveCountAnsPacket)
        {
        }

        public int QuestId;
        public int Count;
        public int SequenceId;
    }
}
