/*
 * Carries one ChatInfo value, ChatUserInfo, and passes 12 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCSendMessageArrayNotifyPacket : PacketBase
    {
        public ChatInfo ChatUserInfo;
        public FCSendMessageArrayNotifyPacket() : base(12) {}
    }
}
