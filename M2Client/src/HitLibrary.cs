public enum HitProcessType
{
    ONCE = 0, // 한번만 타격( M2AttackHit 이하 타입 )
    ON_ENTER = 1, // 충돌할때마다 타격( M2AreaHit 이하 타입 )

    /// <summary>
    /// MAX is 2, the count of process types.
    /// </summary>
    MAX,
    MAX_TRIGGER = 3,
}

/// <summary>
/// HIT01 to HIT_BOUND are 1..5 and MAX is 6; NONE stays 0 as the default.
/// </summary>
public enum HitType
{
    NONE = 0,
    HIT01 = 1,
    HIT02 = 2,
    HIT_BACK = 3,
    HIT_AIR = 4,
    HIT_BOUND = 5,

    MAX,
    HIT = 7,
}


public enum HitForceType
{
    NONE = 0,
    PUSH_HARD = 1, // 강하게 밀어냄
    PULL_NORMAL = 2, // 가까운 위치로 움직인다. 
    PULL_COMPLETE = 3, // 피격자의 원래 위치로 고정 이동. ( 강제기 )
	PUSH_LONG = 4, // 길게 밀어냄. ( KB_WEAK = 2.0f / KB_STRONG = 3.4f )
}
