/*
 * Traceable request with an item table id, a single int SelectIndex and a Count; the base gets
 * 2066.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUseManyCubeItemReqPacket : TraceablePacketBase
    {
        public int ItemTableId;
        public int SelectIndex;
        public int Count;
        public CGUseManyCubeItemReqPacket() : base(2066) { }
    }
}
