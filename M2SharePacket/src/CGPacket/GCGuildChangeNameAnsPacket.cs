/*
 * Declares only an error code and passes 1695 to PacketBase; a NewGuildName string travels
 * separately in the 1687 message.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildChangeNameAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildChangeNameAnsPacket()
            : base(1695)
        {
        }
    }
}
