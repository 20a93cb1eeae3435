/*
 * Protobuf-net message tagged GC_SendEventQuestDataAns that holds QuestData in a dictionary keyed
 * by int. Protobuf-net serializes the dictionary as repeated key-value entries, and it is null
 * unless assigned.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendEventQuestDataAnsPacket : PacketBase
    {
        public GCSendEventQuestDataAnsPacket() : base((short)PacketType.GC_SendEventQuestDataAns)
        {
        }

        public Dictionary<int, QuestData> EventQuestMap;
    }
}
