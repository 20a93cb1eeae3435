/*
 * Two bool flags, Join and Help, passing 1703 to PacketBase; both read false when not sent.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildNewMarkAnsPacket : PacketBase
    {
        public bool Join;
        public bool Help;

        public GCGuildNewMarkAnsPacket()
            : base(1703)
        {
        }
    }
}
