/*
 * Protobuf-net message tagged GC_SendQuestAccumulateDataAnsPacket that maps int keys to
 * QuestAccumulateData entries. The dictionary is null unless the sender assigns one.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendQuestAccumulateDataPacket : PacketBase
    {
        public GCSendQuestAccumulateDataPacket() : base((short)PacketType.GC_SendQuestAccumulateDataAnsPacket)
        {
        }

        public Dictionary<int, QuestAccumulateData> QuestAccumulateDataMap;
    }
}
