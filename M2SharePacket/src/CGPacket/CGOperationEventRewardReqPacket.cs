/*
 * Protobuf-serialized message with one int EventId, constructed with a fixed number passed to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGOperationEventRewardReqPacket : TraceablePacketBase
    {
        public int EventId;

        public CGOperationEventRewardReqPacket() : base(2948)
        {
        }
    }
}
