using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PurchaseItem
    {
        public int ProductId;           // 상품 고유 Id
        /// <summary>
        /// Unlike ProductId, this id is only unique within one shop.
        /// </summary>
        public int ProductKey;              // 상점에서 개별 Id
        public int Count;                   // 구매한 횟수
        public ShopType ShopType;           // 해당 상품이 속한 상점 종류
        public DateTime Time;
    }
}
