/*
 * Carries one WhisperChatUserData value and passes 22 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCWhisperUserChatDataAnsPacket : PacketBase
    {
        public WhisperChatUserData WhisperChatUserData;
        public FCWhisperUserChatDataAnsPacket() : base(22) {}
    }
}
