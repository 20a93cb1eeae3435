/*
 * Declares no fields and passes 38 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBLatencyReqPacket : PacketBase
    {
        public CBLatencyReqPacket() : base(38) {}
    }
}
