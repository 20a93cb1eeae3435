/*
 * Base reward with type, reason, sale rate, price type, price and sold-out flag. Subclasses
 * override GetRewardId to report their table id, and the base returns 0.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardObject
    {
        public RewardType Type;
        public AssetUpdateReason Reason;
        public short SaleRate;
        public ItemCategory PriceType;
        public int Price;
        public bool SoldOut;

        public virtual int GetRewardId()
        {
            return 0;
        }
    }
}
