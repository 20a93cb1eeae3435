/*
 * Protobuf-net answer tagged GC_UpdateProvideRuleRewardAns that holds only an error code, here in
 * a field named errorCode with a lower-case first letter.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateProvideRuleRewardAnsPacket : PacketBase
    {
        public GCUpdateProvideRuleRewardAnsPacket() : base((short)PacketType.GC_UpdateProvideRuleRewardAns)
        {
        }

        public ContentsErrorCode errorCode;
    }
}
