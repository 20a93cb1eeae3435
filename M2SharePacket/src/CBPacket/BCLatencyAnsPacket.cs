/*
 * Has no fields, like CBLatencyReqPacket, but passes 39 where that one passes 38.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCLatencyAnsPacket : PacketBase
    {
        public BCLatencyAnsPacket() : base(39) {}
    }
}
