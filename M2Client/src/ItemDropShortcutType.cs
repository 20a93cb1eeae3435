public enum ItemDropShortcutType
{
    /// <summary>
    /// This decides what tapping a drop source does.
    /// </summary>
    NONE,       // 아무 동작 안함
    STAGE,      // 해당 스테이지로 이동
    DIALOG      // 해당 다이얼로그를 출력
}
