/*
 * Traceable request with an int ItemId and two string arguments, Arg0 and Arg1; the base
 * constructor receives 2113.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUseItemReqPacket : TraceablePacketBase
    {
        public int ItemId;
        public string Arg0;
        public string Arg1;
        public CGUseItemReqPacket() : base(2113) { }
    }
}
