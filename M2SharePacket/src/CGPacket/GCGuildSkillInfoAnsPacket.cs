/*
 * Error code and one GuildSkillValue, passing 1795 to PacketBase; the 1797 message uses the same
 * type.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildSkillInfoAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GuildSkillValue GuildSkillValue;

        public GCGuildSkillInfoAnsPacket()
            : base(1795)
        {
        }
    }
}
