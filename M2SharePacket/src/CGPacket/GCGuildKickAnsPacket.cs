/*
 * Declares only an error code and passes 1683 to PacketBase; no member id comes back with it.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildKickAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildKickAnsPacket()
            : base(1683)
        {
        }
    }
}
