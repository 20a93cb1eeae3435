/*
 * Protobuf message holding a single int Id, serialized implicitly; its constructor passes a fixed
 * number to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGQuestConnectTimeRewardReqPacket : TraceablePacketBase
    {
        public int Id;

        public CGQuestConnectTimeRewardReqPacket() : base(3352)
        {
        }
    }
}
