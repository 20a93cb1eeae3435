namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 길드 대결 초대를 거절하는 이유
    /// </summary>
    public enum RefusePartyPvpInviteType
    {
         /// <summary>
         /// NONE is 6, not 0, so a default-initialized value reads as BUTTON, meaning declined.
         /// </summary>
         BUTTON                  = 0     //  수락하지 않음
        ,STAGE_PLAYING           = 1     //  다른 스테이지 진행 중
        ,OTHER_INVITE_RUNNING    = 2     //  다른 HostPC가 개설한 길드 대결 입장 믹스일 결과 대기 중
        ,MATCHING                = 3     //  매칭 중
        ,MATCHING_QUEUE          = 4     //  매칭 큐 대기 중
        ,NOT_CLEARD_REQUIRE_STAGE= 5     //  초기화되지 않은 필수 스테이지 있음
        ,NONE                    = 6     //  초대 거절 없음
        ,LOADING                 = 7     //  다른 스테이지로 로딩 중
        ,MATCHING_PREPARE        = 8,     //  매칭 중, 매칭 시작 전
         Normal = 9,
         None = NONE,
         BusyStatus = 10,
         BattleZone = 11,
         PartySetting = 12,
         NotYetOpenStage = 13,
         BusyPartyStatus = 14,
         TRIBE_INVENTORY_INITIALISZING = 15,
    }
//<GENERATED>
}
