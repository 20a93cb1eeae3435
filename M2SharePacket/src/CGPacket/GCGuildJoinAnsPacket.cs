/*
 * Pairs an error code with one GuildInfo object and passes 1671 to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildJoinAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GuildInfo GuildInfo;

        public GCGuildJoinAnsPacket()
            : base(1671)
        {
        }
    }
}
