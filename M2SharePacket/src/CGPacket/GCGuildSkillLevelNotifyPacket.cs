/*
 * Passes 1711 to PacketBase with two bytes, an index and a level, each limited to 0 through 255.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildSkillLevelNotifyPacket : PacketBase
    {
        public byte Index;
        public byte Level;

        public GCGuildSkillLevelNotifyPacket()
            : base(1711)
        {
        }
    }
}
