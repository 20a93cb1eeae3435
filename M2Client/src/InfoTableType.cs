public enum InfoTableType
{
    /// <summary>
    /// The entries take their values from their position in the list.
    /// </summary>
    COIN,               // 코인
    CASH,               // 캐쉬
    PACKAGE,            // 패키지
    COIN_PACKAGE,       // 상점 - 코인
    OPERATION_EVENT,    // 운영 - 이벤트
    PROHIBITEDWORD_WORD,// 금칙어 - 본문
    LOBBY_ICON,         // 로비 아이콘
    LOGIN_BONUS_WEEK,   // 출석 정보(주간)
    CONNECTION_TIME,    // 접속시간 보상 정보
    PVP1_TIME,          // 1:1 재경기 가능 시간
    PVP3_TIME,          // 3:3 재경기 가능 시간
    RAID_TIME,          // 레이드 재경기 가능 시간
    WORLDBOSS_EVENT,    // 월드보스 이벤트
    EPICHERO_EVENT,     // 전투의 서두르 이벤트
    BINGO_EVENT,        // 빙고 이벤트
    PHONE_NUMBER_EVENT, // 전화 번호 수집 이벤트
    /// <summary>
    /// ALL_DATA and ALL_SEQUENCE are not single tables.
    /// </summary>
    ALL_DATA,
    ALL_SEQUENCE,
    /// <summary>
    /// MAX_COUNT must stay last, because it is the count of the entries above it.
    /// </summary>
    MAX_COUNT,
    Coin = COIN,
    Cash = CASH,
    Package = PACKAGE,
    CoinPackage = COIN_PACKAGE,
    LobbyIcon = LOBBY_ICON,
    LoginBonusWeek = LOGIN_BONUS_WEEK,
    ConnectionTimeBonus = CONNECTION_TIME,
    PVP1Time = PVP1_TIME,
    PVP3Time = PVP3_TIME,
    RaidTime = RAID_TIME,
    WorldBoss = WORLDBOSS_EVENT,
    EpicHero = EPICHERO_EVENT,
    BingoEvent = BINGO_EVENT,
    PhoneNumberEvent = PHONE_NUMBER_EVENT,
    Operation = OPERATION_EVENT,
    ProhibitedWord = PROHIBITEDWORD_WORD,
    RequestAllData = ALL_DATA,
    RequestAllSequence = ALL_SEQUENCE,
}
