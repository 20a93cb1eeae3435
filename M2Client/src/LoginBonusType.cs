/// <summary>
/// 출석 타입 정보
/// </summary>
public enum LoginBonusType
{
    NONE                = 0,    // 없음
    MONTHLY             = 1,    // 월간
    WEEKLY_DEFAULT      = 2,    // 주간 - 고정 지급
    WEEKLY_ADDITIONAL   = 3,    // 주간 - 달력 지급
}
