/*
 * Traceable request carrying an owner id, a byte slot limited to 0–255 and an owner type; the base
 * gets 2064.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUnequipItemReqPacket : TraceablePacketBase
    {
        public long EquipOwner;
        public byte ClassEquipSlot;
        public EquipOwnerType Type;
        public CGUnequipItemReqPacket() : base(2064) { }
    }
}
