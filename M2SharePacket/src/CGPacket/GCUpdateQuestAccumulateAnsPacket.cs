/*
 * Returns one quest accumulation record under the GC_UpdateQuestAccumulateAnsPacket type code.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Answer with one quest accumulation record.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateQuestAccumulateAnsPacket : PacketBase
    {
        public GCUpdateQuestAccumulateAnsPacket() : base((short)PacketType.GC_UpdateQuestAccumulateAnsPacket)
        {
        }

        /// <summary>
        /// A null record is not written, so the receiver sees null.
        /// </summary>
        public QuestAccumulateData QuestAccumulateData;
    }
}
