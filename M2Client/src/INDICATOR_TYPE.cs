/// <summary>
/// 인디케이터 종류
/// </summary>
public enum INDICATOR_TYPE
{
    /// <summary>
    /// This is the only kind at present, and it is pinned to 0, so its value never shifts.
    /// </summary>
    CHARACTER = 0          // 캐릭터 버튼
};
