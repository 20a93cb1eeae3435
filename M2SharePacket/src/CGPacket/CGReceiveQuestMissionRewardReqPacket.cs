/*
 * Protobuf message carrying a single int QuestMissionId; its constructor forwards a fixed number
 * to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReceiveQuestMissionRewardReqPacket : TraceablePacketBase
    {
        public int QuestMissionId;

        public CGReceiveQuestMissionRewardReqPacket() : base(3339)
        {
        }
    }
}
