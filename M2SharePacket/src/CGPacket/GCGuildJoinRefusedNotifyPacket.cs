/*
 * Holds only a long guild id and passes 1699 to PacketBase; the 1700 message declares the same
 * single field.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildJoinRefusedNotifyPacket : PacketBase
    {
        public long GuildId;

        public GCGuildJoinRefusedNotifyPacket()
            : base(1699)
        {
        }
    }
}
