/*
 * Passes 1928 to PacketBase with an error code, a target guild's id, name, emblem, combat power
 * and war point, an own combat power, and the byte place id and GuildWarPlace list also found in
 * the 1926 message.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarGetTargetAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long TargetGuildId;
        public string TargetGuildName;
        public GuildEmblem TargetGuildEmblem;
        /// <summary>
        /// Both combat powers are long, so totals beyond the int range fit.
        /// </summary>
        public long TargetGuildCombatPower;
        public long MyGuildCombatPower;
        public long TargetGuildWarPoint;
        public byte SelectedPlaceId;
        public List<GuildWarPlace> PlaceList;

        public GCGuildWarGetTargetAnsPacket()
            : base(1928)
        {
        }
    }
}
