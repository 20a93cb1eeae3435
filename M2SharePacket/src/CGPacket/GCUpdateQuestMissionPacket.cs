/*
 * Returns one quest mission record. The class name lacks Ans, but its type code has it.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Answer with one quest mission record.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateQuestMissionPacket : PacketBase
    {
        public GCUpdateQuestMissionPacket() : base((short)PacketType.GC_UpdateQuestMissionAnsPacket)
        {
        }

        /// <summary>
        /// The only field, so it gets the first implicit tag.
        /// </summary>
        public QuestMissionData QuestMissionData;
    }
}
