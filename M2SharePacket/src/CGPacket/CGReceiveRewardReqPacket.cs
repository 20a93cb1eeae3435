/*
 * Protobuf message carrying a QuestType value with an int Id and an int SequenceId, built on
 * TraceablePacketBase with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReceiveRewardReqPacket : TraceablePacketBase
    {
        public QuestType Type;
        public int Id;
        public int SequenceId;

        public CGReceiveRewardReqPacket() : base(3331)
        {
        }
    }
}
