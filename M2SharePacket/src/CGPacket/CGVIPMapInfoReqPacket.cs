/*
 * Field-less traceable request; its constructor only passes 670 to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGVIPMapInfoReqPacket : TraceablePacketBase
    {
        public CGVIPMapInfoReqPacket() : base(670) { }
    }
}
