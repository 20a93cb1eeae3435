/*
 * Declares only an error code field and passes 1679 to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildJoinDecisionAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildJoinDecisionAnsPacket()
            : base(1679)
        {
        }
    }
}
