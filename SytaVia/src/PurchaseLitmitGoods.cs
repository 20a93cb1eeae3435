/*
 * Protobuf record of a purchase count for a purchase group in a shop type.
 */
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PurchaseLitmitGoods
    {
        public string PurchaseCountGroup;
        public int PurchaseCount;
        public ShopType Type;
    }
}
