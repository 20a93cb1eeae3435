using System;
using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// Limits apply per account or per character, as PurchaseCountType selects, within one
    /// PurchaseCountGroup.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SaleCashItemPurchase
    {
        //Id(Key, Money Id)
        public int Id;
        //구매 제한 카테고리(계정 or 캐릭터)
        public ShopPurchaseCountType PurchaseCountType;
        //구매 제한 횟수
        public int PurchaseCount;
        //각 Key에 속하는 Group
        public string PurchaseCountGroup;
        //썩을 그룹 기간
        public DateTime ExpirePurchaseTime;
    }
}
