using ProtoBuf;


namespace SytaVia
{
    /// <summary>
    /// One slot of a random shop. The cost currency is identified by name in CostItemName, not by a
    /// table id.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RandomGoods
    {
        //랜덤상품ID
        public int Id;
        //슬롯번호
        public int SlotNumber;
        //구매한 상품 카테고리
        public RandomShopCategory Category;                      
        //일반 보상 상품의 필요한 캐릭터 레벨
        public int RequireLevel;
        //구매한 상품 구성
        public RewardObject Reward;
        //구매한 상품 개수
        public int RewardCount;
        //구매 비용 이름(GS/SC)
        public string CostItemName;
        //구매 비용 수량
        public int OriginalCostCount;

    }
}
