/*
 * Protobuf-net message tagged GC_UpdateAchievementGroupPointAnsPacket that carries one
 * AchievementGroupData object in a field named AchievementGroupPointData. The object is null
 * unless assigned.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateAchievementGroupPointPacket : PacketBase
    {
        public GCUpdateAchievementGroupPointPacket() : base((short)PacketType.GC_UpdateAchievementGroupPointAnsPacket)
        {
        }

        public AchievementGroupData AchievementGroupPointData;
    }
}
