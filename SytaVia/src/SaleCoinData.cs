using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SaleCoinData : SaleDataBase
    {
        //Money 테이블, 유료 상점
        public string CostItem;             //필요한 재화 이름(GS/SC)
        /// <summary>
        /// CostItem and CostItemId name the same currency, by string and by table id; keep them in
        /// step.
        /// </summary>
        public int CostItemId;              //필요한 재화 ItemTable Id
        public int CostAmount;              //필요한 재화 수량
        public string RewardItem;           //상품 이름(GS/SC 등)
        public int RewardAmount;            //보상 재화 수량
        public int RewardId;                //리워드 Id
        public int SalesPeriod;             //판매 기간
        public List<GroupDate> GroupDate;   //판매 그룹 
    }
}
