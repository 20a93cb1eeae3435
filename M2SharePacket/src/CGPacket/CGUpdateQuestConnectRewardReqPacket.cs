/*
 * Field-less traceable request; its constructor only passes the fixed value 3349 to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateQuestConnectRewardReqPacket : TraceablePacketBase
    {
        public CGUpdateQuestConnectRewardReqPacket() : base(3349) { }
    }
}
