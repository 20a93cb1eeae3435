namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// Random Event를 통해 Land를 Game상 생성후 이벤트 진행 가능한 상태인지 여부
    /// </summary>
    public enum RetryableKind
    {
         /// <summary>
         /// RETRYABLE is 0 and the only value that allows a retry. Every other value is a reason it
         /// is refused.
         /// </summary>
         RETRYABLE
        ,NO_RETRYABLE_LANDEVENT_TIMEOVER  // 이벤트 유효기간 종료
        ,NO_RETRYABLE_LANDEVENT_CLEARED   // 이벤트 종료 
        ,NO_RETRYABLE_LAND_DELETED        // 파괴됨 
        ,NO_RETRYABLE_LAND_LEVEL_LIMIT,    // 개척Level차이(아직 확장이 필요한 지역)
         LANDEVENT_CLEARED = 5,
         LANDEVENT_TIMEOVER = 6,
         LAND_DELETED = 7,
         LAND_LEVEL_LIMIT = 8,
    }
//<GENERATED>
}
