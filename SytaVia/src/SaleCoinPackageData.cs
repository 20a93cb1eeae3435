using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SaleCoinPackageData : SalePackageDataBase
    {
        //Money 테이블, 유료 상점
        public string CostItem;             //필요한 재화 이름(GS/SC)
        public int CostItemId;              //필요한 재화 ItemTable Id
        public int CostAmount;              //구매 비용
        /// <summary>
        /// Display amount only; CostAmount is the actual purchase cost.
        /// </summary>
        public int ShowCost;                //나타낼 금액
    }
}
