/*
 * Declares only an error code field and passes 1689 to PacketBase, with nothing else in the
 * message.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildDismissAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildDismissAnsPacket()
            : base(1689)
        {
        }
    }
}
