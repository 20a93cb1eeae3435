/*
 * Returns an error code with a long guild id and a guild name string, passing 1667 to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildCreateAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long GuildId;
        public string GuildName;

        public GCGuildCreateAnsPacket()
            : base(1667)
        {
        }
    }
}
