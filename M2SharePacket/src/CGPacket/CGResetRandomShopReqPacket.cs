/*
 * Protobuf message without fields; constructing it forwards a fixed number to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGResetRandomShopReqPacket : TraceablePacketBase
    {
        public CGResetRandomShopReqPacket() : base(662)
        {
        }
    }
}
