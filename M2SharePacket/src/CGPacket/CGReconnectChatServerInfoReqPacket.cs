/*
 * Protobuf message with no fields, whose constructor supplies a fixed number to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReconnectChatServerInfoReqPacket : TraceablePacketBase
    {
        public CGReconnectChatServerInfoReqPacket() : base(785)
        {
        }
    }
}
