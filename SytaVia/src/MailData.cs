using System;
using ProtoBuf;


namespace SytaVia
{
    //편지
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class MailData
    {
        //편지고유번호
        public long MailId = 0;

        //편지카테고리
        public MailTabCategory Category = 0;

        //편지목적: 왜 이 편지를 받게 되었는가에 대한 정보
        public MailPurpose Purpose = MailPurpose.AdminCommand;

        //받는 사람
        public long ReceiverPcId = 0;

        //보내는 사람
        public long SenderPcId = 0;             //보낸 사람PC고유ID
        /// <summary>
        /// Starts as an empty string, so a new record never holds null here unless something
        /// assigns it.
        /// </summary>
        public string SenderName = "";          //보낸 사람이름 
        public int SenderProfileId = 0;         //보낸 사람 프로필 ID
        public int SenderFrameId = 0;           //보낸 사람 프로필 프레임 ID
        /// <summary>
        /// Starts as NEUTRAL; the gender below starts as UNKNOWN.
        /// </summary>
        public Faction SenderFaction = Faction.NEUTRAL;//파벌 ID
        public Gender SenderGender = Gender.UNKNOWN;   //성별 ID
      
        //편지내용
        public string Content = "";

        //아이템정보
        public int ItemTableId = 0;
        /// <summary>
        /// Short, so one mail carries at most 32767 of the item.
        /// </summary>
        public short ItemAmount = 0;

        //보상 오브젝트
        public RewardObject RewardObj = null;        

        //유저 공통 우편
        public bool UserCommon = false;

        //읽음여부
        public bool MailRead = false;

        //보낸시각 (UTC)
        public DateTime SendTime = DateTime.UtcNow;

        //만료시간 (UTC)
        public DateTime ExpireTime = DateTime.UtcNow;

        //편지를 열수 있는 시각 (UTC)
        public DateTime OpenableTime = DateTime.UtcNow;

        //보낸 사람 VIP 레벨
        public short SenderVipLevel = 0;

    }
}
