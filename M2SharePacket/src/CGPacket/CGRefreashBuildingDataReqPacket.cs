/*
 * Empty protobuf message whose constructor only forwards a fixed number to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGRefreashBuildingDataReqPacket : TraceablePacketBase
    {
        public CGRefreashBuildingDataReqPacket() : base(4123)
        {
        }
    }
}
