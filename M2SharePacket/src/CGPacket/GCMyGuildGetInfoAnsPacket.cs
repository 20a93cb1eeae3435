/*
 * Answer tagged GC_MY_GUILD_GET_INFO_ANS that returns guild data: GuildInfo, a rank, intro and
 * notice text, a member list, skill values and a ChangeName byte, alongside a ContentsErrorCode.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMyGuildGetInfoAnsPacket : PacketBase
    {
        public GCMyGuildGetInfoAnsPacket() : base((ushort)ePacketType.GC_MY_GUILD_GET_INFO_ANS) {}
        public ContentsErrorCode ErrorCode;
        public GuildInfo Info;
        public int Rank;
        public string GuildIntro;
        public string GuildNotice;
        /// <summary>
        /// ChangeName is a byte rather than a bool, so values other than 0 and 1 can travel in it.
        /// </summary>
        public byte ChangeName;
        public List<GuildMemberInfo> MemberList;
        public GuildSkillValue SkillValue;
        
        
    } // end of 'GCMyGuildGetInfoAnsPacket'
}
