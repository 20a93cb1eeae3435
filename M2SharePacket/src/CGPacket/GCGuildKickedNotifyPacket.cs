/*
 * Holds only a long guild id and passes 1700 to PacketBase, mirroring the 1699 message.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildKickedNotifyPacket : PacketBase
    {
        public long GuildId;

        public GCGuildKickedNotifyPacket()
            : base(1700)
        {
        }
    }
}
