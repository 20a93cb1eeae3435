using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// RewardItemId is a string, unlike the integer ids in the other reward types.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RewardItemData
    {
        // 리워드 아이템 테이블 AID
        public string RewardItemId;
        // 지급 수량
        public int RewardAmount;
    }
}
