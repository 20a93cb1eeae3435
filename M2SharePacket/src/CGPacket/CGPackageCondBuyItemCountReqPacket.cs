/*
 * Protobuf message with no fields of its own; the constructor supplies a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPackageCondBuyItemCountReqPacket : TraceablePacketBase
    {
        public CGPackageCondBuyItemCountReqPacket() : base(674)
        {
        }
    }
}
