/*
 * Payload-free protobuf message whose constructor hands a fixed number to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGResetOutPostQuestReqPacket : TraceablePacketBase
    {
        public CGResetOutPostQuestReqPacket() : base(3375)
        {
        }
    }
}
