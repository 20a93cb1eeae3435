/*
 * Notification carrying two lists, achievement data and group points, both null until the sender
 * assigns them; the base gets 3354.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAchievementMapNotifyPacket : PacketBase
    {
        public List<AchievementData> AchievementDataList;
        public List<AchievementGroupData> AchievementGroupPointList;
        public GCAchievementMapNotifyPacket() : base(3354) { }
    }
}
