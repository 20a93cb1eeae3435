/*
 * Passes 1701 to PacketBase and carries a GuildPosition value as its only declared field.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildNewPositionNotifyPacket : PacketBase
    {
        public GuildPosition NewPosition;

        public GCGuildNewPositionNotifyPacket()
            : base(1701)
        {
        }
    }
}
