/*
 * Protobuf-net answer tagged GC_SearchWhisperUserAns that pairs an error code with whisper chat
 * user info. The info object is null unless the sender assigns it.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSearchWhisperUserAnsPacket : PacketBase
    {
        public GCSearchWhisperUserAnsPacket() : base((short)PacketType.GC_SearchWhisperUserAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public WhisperChatUserInfo WhisperChatUserInfo;
    }
}
