/*
 * Protobuf message carrying one int Channel; it names SytaVia.PacketBase in full because that
 * namespace is not imported here.
 */
using ProtoBuf;
using CGCode = M2Share.Packet.CGPacket.GC.Code;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangePublicChannelReqPacket : SytaVia.PacketBase
    {
        public int Channel;

        public CGChangePublicChannelReqPacket() : base((int)CGCode.CGChangePublicChannelReq)
        {
        }
    }
}
