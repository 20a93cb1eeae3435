/*
 * Item reward with a table id and amount; the reward id is ItemTableId.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardItem : RewardObject
    {
        public int ItemTableId;
        public int ItemAmount;

        public override int GetRewardId()
        {
            return ItemTableId;
        }
    }
}
