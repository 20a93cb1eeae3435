/*
 * Protobuf message carrying one int QuestAccumulateId, constructed with a fixed number passed to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReceiveQuestAccumulateRewardReqPacket : TraceablePacketBase
    {
        public int QuestAccumulateId;

        public CGReceiveQuestAccumulateRewardReqPacket() : base(3342)
        {
        }
    }
}
