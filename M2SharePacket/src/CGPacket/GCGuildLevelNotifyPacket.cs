/*
 * Sends one short level and passes 1708 to PacketBase, so values range from -32768 to 32767.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildLevelNotifyPacket : PacketBase
    {
        public short Level;

        public GCGuildLevelNotifyPacket()
            : base(1708)
        {
        }
    }
}
