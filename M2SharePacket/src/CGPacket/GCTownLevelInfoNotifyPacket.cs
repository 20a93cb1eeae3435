/*
 * Protobuf-net notification tagged GC_TownLevelInfoNotify that carries a short level, an int
 * experience value and a LevelUp flag.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTownLevelInfoNotifyPacket : PacketBase
    {
        public GCTownLevelInfoNotifyPacket() : base((short)PacketType.GC_TownLevelInfoNotify)
        {
        }

        public bool LevelUp;
        public short Level;
        public int Exp;
    }
}
