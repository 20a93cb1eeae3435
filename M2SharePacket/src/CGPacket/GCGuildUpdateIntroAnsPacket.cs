/*
 * Error code and an Introduce string, passing 1693 to PacketBase; the string stays null if none
 * was sent.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildUpdateIntroAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public string Introduce;

        public GCGuildUpdateIntroAnsPacket()
            : base(1693)
        {
        }
    }
}
