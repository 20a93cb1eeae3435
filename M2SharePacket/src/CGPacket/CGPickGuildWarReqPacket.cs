/*
 * Protobuf message with no payload fields, tagged by the fixed number handed to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPickGuildWarReqPacket : TraceablePacketBase
    {
        public CGPickGuildWarReqPacket() : base(1713)
        {
        }
    }
}
