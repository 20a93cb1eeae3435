/*
 * Error code, long guild id and guild name, passing 1675 to PacketBase; these are the same fields
 * as the 1667 message.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildJoinCancelAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long GuildId;
        public string GuildName;

        public GCGuildJoinCancelAnsPacket()
            : base(1675)
        {
        }
    }
}
