using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RealtimeSimpleBattleObjInfo : SimpleBattleObjInfo
    {
        public string GroupName;//유저 닉네임
        public Int32 DeadSkillId;//죽을때 발동되는 스킬 ID
        /// <summary>
        /// Byte, so room object ids range from 0 to 255.
        /// </summary>
        public byte RoomObjId; //PvpParty 존 roomId    
    }
}
