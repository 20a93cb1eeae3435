namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 실시간 전투 종류
    /// </summary>
    public enum RealTimeBattleKind
    {
        /// <summary>
        /// The three triple-slash notes sit inside the list and are not XML docs for the members.
        /// </summary>
        NONE            =   0
        ,PVP            =   1   /// PvP
        ,PARTY_PVP      =   2   /// 카르스 시련 
        ,INDIVISUAL_PARTY_PVP = 3 /// 길드 대결
        ,GUILD_WAR      =   4   /// 길드전
        ,PVE			=   5	/// PVE, 자동 입장 실시간 매칭
    }
//<GENERATED>
}
