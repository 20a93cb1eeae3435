namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 수집 물품의 종류
    /// </summary>
    public enum SpawnConditionType
    {
         /// <summary>
         /// Values are explicit. Despite the summary, these are spawn triggers.
         /// </summary>
         TIME          = 0    // 시간
        ,KILL          = 1    // 적 살해
        ,TARGET_HP     = 2    // 타겟팅된 적의 체력량
        ,ENTER_AREA    = 3    // 지정구역 입장
		,TOWNBATTLE_HP = 4,    // 타운전에서 내받은 데미지
         NONE = -1,
         DEATH = 5,
         BOSS = 6,
         AREA = 7,
         DEFAULT = 8,
         Trigger = 9,
         None = NONE,
         AliveMonster = 11,
         MonsterAmount = 12,
         SpWave = 13,
         DstEachParty = 14,
    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
