using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// Tags by alphabetical name: Amount is 1, ItemId is 2.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PlunderAmountInfo
    {
        public int ItemId;                      //자원의 ItemTable ID
        public int Amount;      //약탈 수량
    }
}
