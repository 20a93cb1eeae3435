/*
 * Protobuf message carrying an AppTerminateReason value, derived from PacketBase with a fixed
 * constructor number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGTerminateAppPacket : PacketBase
    {
        public AppTerminateReason Reason;

        public CGTerminateAppPacket() : base(2327)
        {
        }
    }
}
