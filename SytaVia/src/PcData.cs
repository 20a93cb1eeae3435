using System;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class PcData
	{
		public long Id;                    // ECS에서 활용할 Unique PC ID(PC/NPC/MOB구분까지 )
		public string Name;                 // PC 명칭

		public Faction Faction;            // 파벌

		/// <summary>
		/// Zero means no guild, and GuildName is then an empty string.
		/// </summary>
		public long GuildId;               // 소속 하고 있는 길드ID, 없으면 0
		public string GuildName;           // 소속 하고 있는 길드명, 없으면 "" 

		public int CombatPower;            // 전투력

		/// <summary>
		/// Both login times are UTC; convert them before showing local time.
		/// </summary>
		public DateTime LastLoginUtcTime;  // 마지막 로그인 시간 (항상 UTC기준임~)
		public DateTime LastLogoutUtcTime; // 마지막 로그아웃 시간 (항상 UTC기준임~)

        public int ProfileId = 0;      // 프로필 ID
        public int FrameId = 0;        // 프로필 프레임 ID
        public Gender Gender;

        public short VIPLevel;              // VIP 레벨
        public int VIPExp;                  // VIP 경험치  
        public int NumberOfPayment;            // 결제 횟수
        public int SelectHonorTitle;           // 명예의 전당 호칭
        public AdminLevel AdminInfo;                    //운영툴 권한 정보
    }
}
