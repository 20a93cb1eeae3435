namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 스킬 타입
    /// </summary>
    public enum SkillType
    {
         /// <summary>
         /// ACTIVE is 0 and the default. Values are implicit, so new kinds go at the end.
         /// </summary>
         ACTIVE // 액티브
        ,PASSIVE // 패시브
		,PASSIVE_ADVANCED // 진화 패시브
		,CHAIN // 이동 공격
		,PROC // 연쇄적인 공격
		,SUB // 서브 스킬 스킬이 발동할 수 없는 경우 등이 발생
        ,EVENT,      // 특정 이벤트 발생시 사용 이벤트 기반 완전 Passive 용도 ex)가지는 순간 스킬 사용 
         EVENT_TRIGGER = 7,
         INSTANCE = 8,
         PROCESSADD = 9,
         NONE = -1,
         SPECIAL = 10,
         Burst = 11,
         ACTIVE_SKILL = 12,
         ON_HIT_ACTIVE = 13,
         Transform = 14,
    }
//<GENERATED>
}
