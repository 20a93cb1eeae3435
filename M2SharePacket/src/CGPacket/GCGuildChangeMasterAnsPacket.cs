/*
 * Declares only an error code field and passes 1685 to PacketBase; no other data travels with it.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildChangeMasterAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;

        public GCGuildChangeMasterAnsPacket()
            : base(1685)
        {
        }
    }
}
