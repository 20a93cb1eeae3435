namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 문서 ID -- TransporterBench  넣거나 바꾸지 마시오
    /// </summary>
    public enum SpawnEventKind
    {
        /// <summary>
        /// The summary warns against inserting or changing values, so new kinds must be appended
        /// with new numbers. Zero is unset, which also covers CinemaDirector spawns even though
        /// CINEMA_DIRECTOR is 8.
        /// </summary>
        NONE                     =           0      // Kind 미설정 (CinemaDirector 일때도)
        ,MONSTER                 =           1
        ,GATHERING               =           2      // 채집 - 프리팹 Froup 에서 검색 필요
        ,ENEMY                   =           3      // 적 집단 지명수배 등등.. 가짜 유저집단
        ,ALLY                    =           4      // 아군 부족
        ,ALLY_MOB                =           5      // 타운 전에서 SpawnPoint 가 Towns. 아군 팀이 사용할 몬스터
        ,ENV_OBJECT              =           6      // 환경 오브젝트
        ,ALLY_ENV_OBJECT         =           7      // 환경 오브젝트. 아군
        ,CINEMA_DIRECTOR         =           8,      // CinemaDirector 특수 제어 Spawn
        Monster = MONSTER,
        ALLDEAD_GOAL = 9,
        PLAYER_BOSS = 10,
        BATTLE_START_ENVIRONMENT = 11,
        CONSTRAINT_ENVIRONMENT = 12,
        NORMAL = 13,
        ALLIANCE_ATTACK = 14,
        BREAKIN_FRIEND = 15,
        ENVIRONMENT = 16,
        ALLY_ENVIRONMENT = 17,
        STAY = 18,
        ChangeSpawn = 19,
        Condition = 20,
        GatheringKind = 21,
    }
//<GENERATED>
}
