namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// Race Type
    /// </summary>
    public enum Race
    {
        /// <summary>
        /// NONE is -1 and HUMAN is 0, so a zeroed field reads as human. MAX comes after LAND_EVENT,
        /// so it equals 13.
        /// </summary>
        NONE        = -1

        ,HUMAN      = 0     //인간
        ,ORC        = 1     //오크
        ,GNOLL      = 2     //곤쯸
        ,FROG       = 3     //개구리
        ,SPIRIT     = 4     //영혼
        ,UNDEAD     = 5     //언데드
        ,DRACONIAN  = 6     //드라코니안
        ,GOLEM      = 7     //골렘
        ,HARPY      = 8     //하피
        ,GUARDTOWER = 9     //타워

        ,BUILDING   = 10    //건물

        ,PET        = 11    //펫 종족

        ,LAND_EVENT = 12    // 토지 이벤트
        
        ,MAX,
        FENRIS = 14,
    }
//<GENERATED>
}
