namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 스폰 방향
    /// </summary>
    public enum SpawnPointKind
    {
         /// <summary>
         /// Values are implicit and tied to placed spawn points, so inserting one shifts the kinds
         /// that come after it. The summary says direction, but the members are point kinds.
         /// </summary>
         SPAWN   // 스폰위치, SpawnEvent나 Point 에서 발생됨
        ,PC      // 전투시 플레이어
        ,EXIT    // 출구
        ,TOWN_NPC      // 타운맵 NPC
        ,TOWN_BUILDING // 타운맵 BUILDING
        ,TOWN_FRIEND   // 타운맵 길드원 전시품
        ,NPC    // 전투시 일반 NPC(몬스터)
        ,WALL   // 전투시 이동 불가구간
        ,PATHPOINT                // 전투시,타운시 최초 이동 Pathpoint. 표식용 1개이외 사용 불가
        ,AREA                     // 전투시 사냥 지역, 전장 대기 장소, 사냥 특정 지역 : 일반SpawnPoint 나 Monster 를 퍼트림
        ,SKYISLE                  // 로비 Skyisle SpawnPoint
        ,SKYISLE_DECO             // 로비 Skyisle Deco SpawnPoint
        ,TOWN_PATH                // 타운맵 Path
        ,TOWN_FACTION_NPC         // 타운맵 Faction Faction에따라 전시하는 위치가 다름
        ,OBJECTS                  // 전투, 타운
        ,STRING_SYSTEM            // 문자열 표시(전투, 타운. 상대방에게서 보이지 않음)
        ,TOWNBATTLE_DEFENSE_SPOT  // 타운전 방어거점 
        ,LOBBY_NPC     //로비맵 NPC (NPC Province 에서 참조됨)
        ,VISIT_PC  // 방문 성 플레이어(로비 서버에 따라 방문 로직 좌표가 다름)
        ,REALTIME_PC // 실시간 유저
		,CINEMA_DIRECTOR // CinemaDirector 특수 제어 객체. 연출,Cut 씬 제어용
		,TOWN_DEFENSE_BUILDING		// 타운맵 방어건물
		,OUTPOST_NPC,

         PvP = 23,
         START = 24,
         CHARACTER = 25,
         WARP = 26,
         MONSTER = 27,
         MESSAGE = 28,
         worlddalaran_sub_town = 29,
         Function = 30,
         NORMAL = 31,
         Monster = MONSTER,
         BuildingNpc = 33,
         TownFactionList = 34,
         BuildingPc = 35,
         BuildLibrary = 36,
         Battle = 37,
         Item = 38,
         CrVein = 39,
         TownObject = 40,
         MessageObject = 41,
         TeamObject = 42,
         MarketNpc = 43,
         MapObject = 44,
         QuestObject = 45,
         InteractiveObject = 46,
         TrackingObject = 47,
         TOWN_NPC_SPAWN = 48,
         TOWN_LOBBY_NPC_SPAWN = 49,
         PC_SPAWN = 50,
         TOWN_LOBBY_AREA = 51,
         NPC_TOWN_PATH_SPAWN = 52,
         PlayerEnterPoint = 53,
    }
//<GENERATED>
    //<USER_MAKING>

    //</USER_MAKING>
}
