namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 서버 타입
    /// </summary>
    public enum ServerType
    {
         /// <summary>
         /// UNKNOWN is 0. MAX follows LOG_SERVER, so it equals 11 and can size per-type arrays.
         /// </summary>
         UNKNOWN				=  0  // 알수 없음

        ,MANAGER_SERVER			=  1  // 매니저 서버
		,OBSERVER_SERVER		=  2  // 실시간 모니터 서버
        ,MATCHING_SERVER		=  3  // 실시간 매칭 서버
        ,CENTRAL_SERVER			=  4  // 세션센트럴 서버

        ,LOBBY_SERVER			=  5  // 로비 서버
        ,GAME_SERVER			=  6  // 게임 서버
        ,BATTLE_SERVER			=  7  // 배틀 서버
        ,CHAT_SERVER			=  8  // 채팅 서버
        ,CHAT_FRONT_SERVER		=  9  // 채팅 프론트엔드 서버

        ,LOG_SERVER             =  10  // 로그 서버

        ,MAX
    }
//<GENERATED>
}
