/*
 * Field-less protobuf message; its constructor forwards a fixed number to TraceablePacketBase and
 * nothing else.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGPhoneNumberEventDataReqPacket : TraceablePacketBase
    {
        public CGPhoneNumberEventDataReqPacket() : base(2966)
        {
        }
    }
}
