/// <summary>
/// 인디케이터 갱신 종류
/// </summary>
public enum INDICATOR_UPDATE_TYPE
{
    /// <summary>
    /// NONE is first and so has the value 0, meaning no update. The other members take their values
    /// from their position, so any new member belongs at the end to keep the stored values
    /// unchanged.
    /// </summary>
    NONE,
    FRIEND,         // 친구
    GUILD,          // 길드
    QUEST,          // 퀘스트
    EVENT,          // 이벤트
    CHARACTER,      // 캐릭터
    PAGE_QUEST_STORY,   // 페이지_퀘스트_스토리
    MAIN,           // 메인
    PAYMENT,        // 결제
    ITEM_INVENTORY,  // 장비 인벤토리
    PROFILE,        // 프로필
    TOWN_MAP,       // 타운맵
    CHAT,           // 채팅
    QUICK_PVP,      // 빠른 대결
    PACKAGE_SHOP, // 패키지 할인상품 버튼
};
