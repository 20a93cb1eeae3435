/*
 * Declares no fields and passes 48, one above CBKeepAliveReqPacket's 47.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCKeepAliveAnsPacket : PacketBase
    {
        public BCKeepAliveAnsPacket() : base(48) {}
    }
}
