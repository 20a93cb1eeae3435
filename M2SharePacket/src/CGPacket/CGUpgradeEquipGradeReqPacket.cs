/*
 * Traceable request naming one item by its long ItemId; the constructor passes 2051 to
 * TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUpgradeEquipGradeReqPacket : TraceablePacketBase
    {
        public long ItemId;
        public CGUpgradeEquipGradeReqPacket() : base(2051) { }
    }
}
