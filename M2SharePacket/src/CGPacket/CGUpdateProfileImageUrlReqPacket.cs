/*
 * Traceable request whose only payload is an int ProfileId; its constructor passes 2330 to the
 * base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateProfileImageUrlReqPacket : TraceablePacketBase
    {
        public int ProfileId;
        public CGUpdateProfileImageUrlReqPacket() : base(2330) { }
    }
}
