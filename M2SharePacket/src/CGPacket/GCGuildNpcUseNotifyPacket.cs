/*
 * Passes 1544 to PacketBase with a name string and an integer NpcClassId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildNpcUseNotifyPacket : PacketBase
    {
        public string Name;
        public int NpcClassId;

        public GCGuildNpcUseNotifyPacket()
            : base(1544)
        {
        }
    }
}
