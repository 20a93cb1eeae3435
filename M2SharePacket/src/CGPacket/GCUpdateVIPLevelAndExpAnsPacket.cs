/*
 * Protobuf-net answer tagged GC_UpdateVIPLevelAndExpAnsPacket that carries the VIP level as a
 * short, VIP experience and max AP as ints, and a level-up flag.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateVIPLevelAndExpAnsPacket : PacketBase
    {
        public GCUpdateVIPLevelAndExpAnsPacket() : base((short)PacketType.GC_UpdateVIPLevelAndExpAnsPacket)
        {
        }

        public short VIPLevel;
        public int VIPExp;
        public int MaxAp;
        public bool IsLevelup;
    }
}
