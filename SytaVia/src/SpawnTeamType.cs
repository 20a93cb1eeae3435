namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// Spawn Point 의 팀 종류. 게임 모드 타입에 따라서 조건 처리를 못하며, Spawn Point에 설정된 팀이다.
    /// </summary>
    public enum SpawnTeamType
    {
         /// <summary>
         /// MAX_COUNT is 2, the number of teams, and can size per-team arrays.
         /// </summary>
         TEAM_A                    = 0
        ,TEAM_B                    = 1

        ,MAX_COUNT                 = 2,
         Old = 3,
    }
//<GENERATED>
}
