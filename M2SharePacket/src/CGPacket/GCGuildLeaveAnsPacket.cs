/*
 * Declares just an error code field and passes 1681 to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildLeaveAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildLeaveAnsPacket()
            : base(1681)
        {
        }
    }
}
