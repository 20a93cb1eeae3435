using ProtoBuf;
using SytaVia.Packet;
using SytaVia;
using M2Share.Serialization;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Answer carrying updated NPC class data.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateNpcAnsPacket : PacketBase
    {
        public GCUpdateNpcAnsPacket() : base((short)PacketType.GC_UpdateNpcAns)
        {
        }

        public NpcClassData NpcClassData;
    }
}
