/*
 * Returns an error code and a long NpcId, passing 1543 to PacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildShareNpcRegisterMyNpcAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public long NpcId;

        public GCGuildShareNpcRegisterMyNpcAnsPacket()
            : base(1543)
        {
        }
    }
}
