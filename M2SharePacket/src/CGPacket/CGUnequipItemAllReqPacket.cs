/*
 * Protobuf message carrying an EquipOwnerType, a long EquipOwner and a bool IsPreset flag, built
 * on TraceablePacketBase with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGUnequipItemAllReqPacket : TraceablePacketBase
    {
        public EquipOwnerType EquipType;
        public long EquipOwner;
        public bool IsPreset;

        public CGUnequipItemAllReqPacket() : base(2083)
        {
        }
    }
}
