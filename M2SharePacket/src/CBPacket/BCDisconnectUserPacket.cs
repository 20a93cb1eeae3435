/*
 * Holds just a ReturnToMainReason value, Reason, and passes 36 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCDisconnectUserPacket : PacketBase
    {
        public ReturnToMainReason Reason;
        public BCDisconnectUserPacket() : base(36) {}
    }
}
