/*
 * Protobuf message carrying a long MailId, a bool Delete flag and a string ParamName, which
 * protobuf-net leaves out when null.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGReadMailReqPacket : TraceablePacketBase
    {
        public long MailId;
        public bool Delete;
        public string ParamName;

        public CGReadMailReqPacket() : base(2436)
        {
        }
    }
}
