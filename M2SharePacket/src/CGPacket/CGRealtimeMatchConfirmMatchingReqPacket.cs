/*
 * Protobuf message carrying a single RealTimeConfirmType value; it derives from PacketBase rather
 * than TraceablePacketBase and passes a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRealtimeMatchConfirmMatchingReqPacket : PacketBase
    {
        public RealTimeConfirmType Type;

        public CGRealtimeMatchConfirmMatchingReqPacket() : base(2590)
        {
        }
    }
}
