using System;
using ProtoBuf;

namespace SytaVia
{
    /// <summary>
    /// Field tags come from public member names in alphabetical order, so renaming or adding a
    /// field can shift the tags older messages use.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class LoginBonusWeekData
    {
        public int Id;              // Id
        public int RewardId;        // 리워드 Id
        public bool First;          // 최초여부
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class LoginBonusWeekInfo
    {
        public int Id;                          // Id
        public string Title;                    // 타이틀
        public DateTime StartTime;              // 시작시간
        public DateTime EndTime;                // 완료시간
        /// <summary>
        /// Empty arrays are not written, so a receiver can get null here instead of an empty array.
        /// </summary>
        public LoginBonusWeekRewardItem[] Reward;   // 아이템정보
        public bool Enabled;                    // 활성상태
        public UserLoginType LoginType;         // 복귀유저 지급여부
        public int ReturnDays;                  // 접속 유저 기준
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class LoginBonusWeekRewardItem
    {
        public string Reward;               // 보상 아이템 이름        
        public int RewardAmount;            // 보상 아이템 수량
        public int VipLevel;                // 다이아
        public int BonusValue;              // 보너스 비율
    }
}
