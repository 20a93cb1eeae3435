using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// Tags by alphabetical order: Amount 1, BuildingCategory 2, ItemCategory 3, ItemId 4.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlunderInfo
    {
        public BuildingCategory BuildingCategory;   //건물 타입
        public ItemCategory ItemCategory;           //자원 타입
        public int ItemId;                      //자원의 ItemTable ID
        public int Amount;      //약탈 수량
    }
}
