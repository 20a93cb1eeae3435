namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 서버 환경 상태
    /// </summary>
    public enum ServerBootUpType
    {
         /// <summary>
         /// Zero is the in-house test environment, so an unset value means test.
         /// </summary>
         INHOUSE_TEST        = 0 // 사내 테스트
        ,APPROVAL_TEST       = 1 // 심의 테스트
        ,SHIPPING_RELEASE    = 2 // 출시용
    }
//<GENERATED>
}
