/*
 * Declares no fields, and only its number, 47, is passed to PacketBase.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBKeepAliveReqPacket : PacketBase
    {
        public CBKeepAliveReqPacket() : base(47) {}
    }
}
