namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum ResetTimeCountType
    {
         /// <summary>
         /// Values are implicit, so order matters if they are stored. Append new entries at the
         /// end.
         /// </summary>
         DUNGEONKEY_DAILY // 매일 12 시 초기화 되는 던전키
        ,DUNGEONKEY_WEEKLY // 주마다 초기화 되는 던전키
        ,TRADE // 교역
        ,GUILD_DONATE // 길드 기부
        ,LANDHELP // 도움요청
		,INSTANT_SEARCH // 즉시 수색
		,DUNGEONKEY_MIDNIGHT // 매일 00 시 초기화 되는 던전키
		,DEVELOP_DONATE	 // 성장 이벤트
		,FACTION_QUEST,   // 파벌 퀘스트
         COMMUNITY_BOSS = 9,
         QUEST_SELECT_PACK = 10,
         TOWN_BOOST = 11,
         INSTANCE_DUNGEON_CUTS = 12,
         MIDNIGHT = 13,
         MIDNIGHT_HOUR = 14,
         SUBSCRIBE_1 = 15,
         EVENT_KEY_DAY_REFILL = 16,
         EVENT_KEY_3DAY_REFILL = 17,
         EVENT_KEY_WEEK_REFILL = 18,
         LAND_HARVEST = 19,
         AttendanceRegular = 20,
         LOCAL_ENTRANCE_QUEST = 21,
         OUTPOST_ACCUMULATE_REWARD_RESET = 22,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
