/*
 * Protobuf pair of an item table id and an amount.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardTableIdAmountInfo
    {
        public int ItemTableId;
        public int Amount;
    }
}
