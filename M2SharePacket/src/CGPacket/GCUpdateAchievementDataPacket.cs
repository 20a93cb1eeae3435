/*
 * Protobuf-net message tagged GC_UpdateAchievementDataAnsPacket that wraps a single
 * AchievementData object, which is null unless the sender assigns it.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateAchievementDataPacket : PacketBase
    {
        public GCUpdateAchievementDataPacket() : base((short)PacketType.GC_UpdateAchievementDataAnsPacket)
        {
        }

        public AchievementData AchievementData;
    }
}
