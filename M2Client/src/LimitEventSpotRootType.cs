public enum LimitEventSpotRootType
{
    /// <summary>
    /// The values are set explicitly.
    /// </summary>
    NONE = 0,           // 보는 곳 맘대로 루트 있으면 해당루트 없으면 본대로
    REQUIRE_STAGE = 1,  // 보는 곳 스테이지 리스트
    EVENT_TIME = 2      // 보는 곳 본대로
}
