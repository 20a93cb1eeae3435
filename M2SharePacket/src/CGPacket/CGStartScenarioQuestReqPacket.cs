/*
 * Protobuf message carrying one int ScenarioId; its constructor passes a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGStartScenarioQuestReqPacket : TraceablePacketBase
    {
        public int ScenarioId;

        public CGStartScenarioQuestReqPacket() : base(3359)
        {
        }
    }
}
