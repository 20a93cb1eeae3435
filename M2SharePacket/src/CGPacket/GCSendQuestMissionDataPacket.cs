/*
 * Protobuf-net message tagged GC_SendQuestMissionDataAnsPacket that maps int keys to
 * QuestMissionData entries. The dictionary is null unless the sender assigns one.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendQuestMissionDataPacket : PacketBase
    {
        public GCSendQuestMissionDataPacket() : base((short)PacketType.GC_SendQuestMissionDataAnsPacket)
        {
        }

        public Dictionary<int, QuestMissionData> QuestMissionDataMap;
    }
}
