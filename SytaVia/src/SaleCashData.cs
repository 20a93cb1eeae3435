using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SaleCashData : SaleDataBase
    {
        //Money 테이블, 현금 상점
        public int Price;   //상품가격
        public int GainVipExp;   //획득한 Vip 경험치
        /// <summary>
        /// The reward is named by a string here, with RewardId holding the numeric id.
        /// </summary>
        public string RewardItem;   //상품 이름(다이아)
        public int RewardAmount;    //상품 보상
        public int RewardId;        // 리워드 Id
        public int SalesPeriod;     //판매 기간
    }
}
