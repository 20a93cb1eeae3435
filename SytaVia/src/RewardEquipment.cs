/*
 * Equipment reward with table, set, grade, rarity, class name and skill rate; GetRewardId reports
 * ItemTableId.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardEquipment : RewardObject
    {
        public int ItemTableId;
        public int ItemSetTableId;
        public byte ItemGrade;
        public ItemRarity ItemRarity;
        public string ClassName;
        public int ItemSkillRate;

        public override int GetRewardId()
        {
            return ItemTableId;
        }
    }
}
