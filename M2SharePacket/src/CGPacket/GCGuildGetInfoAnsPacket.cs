/*
 * Passes 1691 to PacketBase with an error code, GuildInfo, integer rank, intro and notice strings,
 * a GuildMemberInfo list and a GuildSkillValue.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildGetInfoAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GuildInfo Info;
        public int Rank;
        public string GuildIntro;
        public string GuildNotice;
        /// <summary>
        /// Has no initializer, so an empty member list comes back as null after decoding.
        /// </summary>
        public List<GuildMemberInfo> MemberList;
        public GuildSkillValue SkillValue;

        public GCGuildGetInfoAnsPacket()
            : base(1691)
        {
        }
    }
}
