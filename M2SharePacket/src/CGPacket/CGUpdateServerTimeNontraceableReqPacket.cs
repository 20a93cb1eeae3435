/*
 * Field-less request deriving from PacketBase rather than TraceablePacketBase, unlike the 2332
 * variant; the base gets 2333.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpdateServerTimeNontraceableReqPacket : PacketBase
    {
        public CGUpdateServerTimeNontraceableReqPacket() : base(2333) { }
    }
}
