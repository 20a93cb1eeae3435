/*
 * Protobuf-net answer tagged GC_UpgradeEquipLevelAns that returns the error code and the long item
 * id. It also carries short success and fail counts and an int CostRubit amount.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpgradeEquipLevelAnsPacket : PacketBase
    {
        public GCUpgradeEquipLevelAnsPacket() : base((short)PacketType.GC_UpgradeEquipLevelAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public long ItemId;
        public short SuccessCount;
        public short FailCount;
        public int CostRubit;
    }
}
