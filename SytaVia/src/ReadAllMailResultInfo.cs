using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class ReadAllMailResultInfo
    {
        public ItemCategory Category;   //보상이 무엇인지 판단을 위한 카테고리
        /// <summary>
        /// Long id; read it together with Category to know what it refers to.
        /// </summary>
        public long Id;                 //고유ID
        public int Amount;              //수량
    }
}
