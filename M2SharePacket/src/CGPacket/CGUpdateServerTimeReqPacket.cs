/*
 * Field-less request on TraceablePacketBase; the variant derived from PacketBase uses 2333 instead
 * of 2332.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateServerTimeReqPacket : TraceablePacketBase
    {
        public CGUpdateServerTimeReqPacket() : base(2332) { }
    }
}
