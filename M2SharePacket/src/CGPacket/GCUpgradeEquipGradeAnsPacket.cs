/*
 * Protobuf-net answer tagged GC_UpgradeEquipGradeAns that returns the error code and the long id
 * of the item whose grade was upgraded.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpgradeEquipGradeAnsPacket : PacketBase
    {
        public GCUpgradeEquipGradeAnsPacket() : base((short)PacketType.GC_UpgradeEquipGradeAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public long ItemId;
    }
}
