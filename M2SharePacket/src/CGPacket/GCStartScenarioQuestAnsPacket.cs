/*
 * Protobuf-net answer tagged GC_StartScenarioQuestAns that returns the error code and the int id
 * of the scenario.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartScenarioQuestAnsPacket : PacketBase
    {
        public GCStartScenarioQuestAnsPacket() : base((short)PacketType.GC_StartScenarioQuestAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int ScenarioId;
    }
}
