/*
 * Holds only an AppTerminateReason value and passes 25 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBTerminateAppPacket : PacketBase
    {
        public AppTerminateReason Reason;
        public CBTerminateAppPacket() : base(25) {}
    }
}
