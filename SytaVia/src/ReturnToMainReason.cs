namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 메인 서버로 돌아갈 이유
    /// </summary>
    public enum ReturnToMainReason
    {
         /// <summary>
         /// Values are implicit. NONE comes last, so the default value 0 is SYSTEM, not NONE. Add
         /// new reasons before NONE, and note that this still renumbers NONE.
         /// </summary>
         SYSTEM             // 시스템(운영툴에서 강제로 로비서버로 보내버리는 이동)
        ,KICK               // 추방 이슈
        ,MANAGEMENT_WORKING // 로비 점검중....
        ,REQUEST_RELOGIN    // DB에서 가지고 있는 값과 다를 경우
        ,TRANSACTION_TROUBLE // 트랜잭션 에러
        ,DUPLICATED_CONNECTION // 중복 접속
        ,DELETE_PC          // PC 삭제
        ,CHANGE_PC          // PC 변경
        ,PACKET_SPAM        // 패킷 스팸
        ,OTP_NOT_MATCH      // OTP 인증 오류
        ,PC_NOT_EXISTS      // PC 없을시
        ,SERVER_MAINTENENCE // 점검 locale 이슈
        ,CHANGE_VENDOR      // 벤더변경(채널API)
        ,FAIL_SQL_QUERY     // SQL QUERY 실패
        ,CHEAT_CLEAR_ALL_TUTORIAL // 치트 : 모든 튜토리얼 클리어
        ,CHEAT_SEOUL        // 치트 : 서울 세팅
        ,CHEAT_GOLDENAGE    // 치트 : 황금 시대 세팅
        ,CHEAT_DELETE_PC_CLASS // 치트 : 게임서버 초기화
        ,CHEAT_RESET_TOWN   // 치트 : 마을 초기화
        ,CHEAT_MAIN         // 치트 : 메인 돌아가기
        ,DIFF_DEVELOPMENT_VERSION // 개발 버전이 다름
        ,OFFLINE_BATTLE     // 오프라인 배틀
        ,IP_BLOCK			// ip 블럭 기능
        ,MACHINE_BLOCK      // 머신 ID 블럭 기능
        
        //명시적 이유 없음.
        ,NONE,               
         WITHDRAW = 25,
         LOGOUT = 26,
         SINGLE_ACCOUNT_INDUCE = 27,
         KICK_FROM_SERVER = 28,
         SWITCH_OFF_SERVER = 29,
         RE_LOGIN_THIS_IP = 30,
         DETECT_ON_OFFLINE_BATTLE = 31,
         SINGLE_ACCOUNT_INDUCE_ACCOUNT_CREATE_FAILED = 32,
         SINGLE_ACCOUNT_INDUCE_SINGLE_ACCOUNT_REGISTERED_FAILED = 33,
         ACCOUNT_IS_LOCKED = 34,
         NO_PC_CLASS = 35,
         ESTABLISH_GUILD_COMPLETED = 36,
         FORCE_LODE_TOWN = 37,
    }
//<GENERATED>
}
