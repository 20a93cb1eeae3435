/*
 * Field-less traceable request; its constructor only passes the fixed value 672 to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateProvideRuleRewardReqPacket : TraceablePacketBase
    {
        public CGUpdateProvideRuleRewardReqPacket() : base(672) { }
    }
}
