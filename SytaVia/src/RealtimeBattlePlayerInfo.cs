using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
     /// <summary>
     /// Tags: BattlePlayerInfo is 1 and SimpleBattleObjInfoList is 2, from alphabetical member
     /// names.
     /// </summary>
     [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class RealtimeBattlePlayerInfo
    {
        // 게임 시작 시점에 전송 하는 정보 (장비/스킬/메달 정보를 배틀서버로 정보 전송을 위해 만든 데이터)
        public BattlePlayerInfo BattlePlayerInfo;               
        // RoomObjId 처리를 한 Pc/Npc/Summoned 정보(실시간에서만 사용)      
        public List<RealtimeSimpleBattleObjInfo> SimpleBattleObjInfoList;        
    }
}
