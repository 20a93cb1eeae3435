/*
 * Protobuf-net answer tagged GC_UpdateGreetingMessageAns whose only field is the error code, so a
 * success carries no other data.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateGreetingMessageAnsPacket : PacketBase
    {
        public GCUpdateGreetingMessageAnsPacket() : base((short)PacketType.GC_UpdateGreetingMessageAns)
        {
        }

        public ContentsErrorCode ErrorCode;
    }
}
