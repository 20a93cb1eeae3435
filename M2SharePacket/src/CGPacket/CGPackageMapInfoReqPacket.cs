/*
 * Empty protobuf message identified only by the fixed number its constructor passes to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPackageMapInfoReqPacket : TraceablePacketBase
    {
        public CGPackageMapInfoReqPacket() : base(668)
        {
        }
    }
}
