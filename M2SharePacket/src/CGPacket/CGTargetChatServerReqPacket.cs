/*
 * Protobuf message with no fields; its constructor passes a fixed number to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGTargetChatServerReqPacket : TraceablePacketBase
    {
        public CGTargetChatServerReqPacket() : base(2338)
        {
        }
    }
}
