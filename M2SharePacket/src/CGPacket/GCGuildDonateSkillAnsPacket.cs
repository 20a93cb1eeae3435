/*
 * Passes 1797 to PacketBase with an error code, a GuildSkillValue, two level-up flags, a byte
 * level and an integer experience.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildDonateSkillAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GuildSkillValue GuildSkillValue;
        public bool GuildSkillLevelUp;
        public bool GuildLevelUp;
        /// <summary>
        /// A byte, so 0 to 255, while the 1708 message sends a level as a short.
        /// </summary>
        public byte GuildLevel;
        public int GuildExp;

        public GCGuildDonateSkillAnsPacket()
            : base(1797)
        {
        }
    }
}
