/*
 * Protobuf message carrying one ScenarioId under the CGCompleteScenarioQuestReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCompleteScenarioQuestReqPacket : TraceablePacketBase
    {
        public int ScenarioId;
        public CGCompleteScenarioQuestReqPacket() : base((int) GC.Code.CGCompleteScenarioQuestReq)
        {
        }
    }
}
