using ProtoBuf;
using SytaVia.Packet;
using SytaVia;
using M2Share.Serialization;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Sends group point data. Field name and type name differ.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateAchievementGroupPointPacket : PacketBase
    {
        public GCUpdateAchievementGroupPointPacket() : base((short)PacketType.GC_UpdateAchievementGroupPointAnsPacket)
        {
        }

        public AchievementGroupData AchievementGroupPointData;
    }
}
