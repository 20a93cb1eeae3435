/*
 * Declares no fields and passes 6 to TraceablePacketBase instead of PacketBase.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAbyssalInfoReqPacket : TraceablePacketBase
    {
        public CGAbyssalInfoReqPacket() : base(6) {}
    }
}
