/*
 * Protobuf-net answer tagged GC_UnequipItemAllAns that returns the error code and identifies the
 * owner by EquipOwnerType plus a long id. An IsPreset flag travels with them.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUnequipItemAllAnsPacket : PacketBase
    {
        public GCUnequipItemAllAnsPacket() : base((short)PacketType.GC_UnequipItemAllAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public EquipOwnerType EquipType;
        public long EquipOwner;
        public bool IsPreset;
    }
}
