namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 매칭 타입
    /// </summary>
    public enum RealtimeMatchType
    {
         /// <summary>
         /// These numbers do not line up with RealTimeBattleKind, so converting between the two
         /// needs an explicit mapping.
         /// </summary>
         None          = 0             // 매칭 없음
        ,Pvp1VS1       = 1             // PvP 
        ,Pvp3VS3       = 2             // 카르스시련
        ,BattleField   = 3             // 전장 (뉴. 3v3v3v3v3)
        ,Pve           = 4             // 현재 거점 상황 정보
        ,GuildWar1VS1  = 5             // 길드전 (PVP 1VS1)
        ,GuildWarNVSN  = 6             // 길드전 (PVP NVSN)
    }
//<GENERATED>
}
