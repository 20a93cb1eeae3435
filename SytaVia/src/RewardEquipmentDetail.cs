/*
 * Reward carrying a full EquipItem; its reward id is read from that item's ItemTableId, so the
 * item must be set.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardEquipmentDetail : RewardObject
    {
        public EquipItem EquipItemBaseData;

        public override int GetRewardId()
        {
            return EquipItemBaseData.ItemTableId;
        }
    }
}
