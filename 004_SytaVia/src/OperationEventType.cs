namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 이벤트 타입
    /// </summary>
    public enum OperationEventType
    {
         /// <summary>
         /// Values are grouped by hundreds: 1xx boost gains, 2xx are goal checks, 3xx shop and
         /// goods discounts, 4xx lower costs or times, 500 login, 600 web link. The gaps are
         /// deliberate, so a new code belongs in its hundred's block, and the numbers already
         /// stored must not change. MAX is 601, one past the last code, so it only bounds the top
         /// value; it does not count entries, and a range check against it also accepts every
         /// unused number in the gaps.
         /// </summary>
         NONE                                      =  0          //비공백
        ,INCREASE_EXP                              =  100        //투자, 경험치
        ,INCREASE_RUBIT                            =  101        //투자, 루빗
        ,INCREASE_TOWNBATTLE_REWARD                =  102        //투자, 타운전보상량    
        ,FREE_ENTER_NORMAL_STAGE                   =  103        //이벤트 스테이지 무료입장
        ,DUMMY_INCREASE_GATHER_AMOUNT_RATE         =  104        //획득량 증가 (갈베Dummy)
        ,INCREASE_POINT_PVP                        =  105        //카르스 시련 1vs1  포인트 증가
        ,INCREASE_FOOD_AMOUNT_RATE                 =  106        //식량 획득량 증가
        ,INCREASE_RESOURCES_AMOUNT_RATE            =  107        //자원 획득량 증가
        ,INCREASE_EVENT_ISLAND_CLEAR_REWARD_RATE   =  108        //이벤트 섬 클리어 보상량 증가
        ,COMBAT_POWER_CHECK                        =  200        //[판정] 전투력 
        ,GET_STAGE_CLEAR_STAR                      =  201        //[판정] 스테이지별 별 획득수
        ,TOWNBATTLE_COUNT                          =  202        //[판정] 타운전 횟수    
        ,GET_NPC                                   =  203        //[판정] NPC별획득개수
        ,GET_EQUIPMENT                             =  204        //[판정] 장비별획득개수
        ,GET_RARE_EQUIPMENT                        =  205        //[판정] 전설장비획득수
        ,USE_MAGIC_STONE_COUNT                     =  206        //[판정] 마법석 사용 수   통합 이벤트의 복주머니 이벤트
        ,USE_RUBIT_COUNT                           =  207        //[판정] 루빗 사용 수     통합 이벤트의 복주머니 이벤트
        ,CHARGE_MAGIC_STONE_COUNT                  =  208        //[판정] 마법석 충전수    통합 이벤트의 복주머니 이벤트
        ,CHARGE_MAGIC_STONE_LIMIT                  =  209        //[판정] 마법석 충전치    통합 이벤트의 복주머니 이벤트
        ,LOGIN_COUNT                               =  210        //[판정]몇일로그인
        ,USE_AP                                    =  211        //[판정] AP사용량
        ,RUBIT_COUNT                               =  212        //루빗 획득     루빗 획득 완료
        ,EVENT_COMPLETE_COUNT                      =  213        //이벤트 완료   이벤트 완료
        ,WEB_VOTE                                  =  214        //투표하기      투표하기
        ,ENTER_SPOT_COUNT                          =  215        //거점 도전     거점 도전
        ,CLEAR_SPOT_COUNT                          =  216        //거점 클리어   거점 탐색
        ,TOWN_LEVEL_CHECK                          =  217        //성확장도      성확장도 체크
        ,EVENT_STRAIGHT_CLEAR                      =  218        //이벤트 스테이지 무한 탐색  이벤트 스테이지 무한 탐색
        ,ADD_EVENT_KEY                             =  219        //이벤트 스테이지 열쇠 획득      이벤트 스테이지 열쇠 획득
        ,PC_LEVEL_CHECK                            =  220        //플레이어 레벨 체크
        ,ITEM_BREAK_LIMIT_COUNT_CHECK              =  221        //장비 각성 수
        ,ITEM_MAX_LEVEL_CHECK                      =  222        //장비 최대 레벨 달성
        ,ITEM_GRADE_UP_COUNT_CHECK                 =  223        //장비 진화 수
        ,ITEM_COMPOSE_COUNT_CHECK                  =  224        //장비 합성 수
        ,PVP_1VS1_ENTER_COUNT_CHECK                =  225        //1VS1 도전
        ,PVP_1VS1_WIN_COUNT_CHECK                  =  226        //1VS1 승리
        ,PVP_3VS3_ENTER_COUNT_CHECK                =  227        //3VS3 도전
        ,PVP_3VS3_WIN_COUNT_CHECK                  =  228        //3VS3 승리
        ,NPC_BREAK_LIMIT_COUNT_CHECK               =  229        //NPC 각성 카운트
        ,TOWN_BATTLE_WIN_COUNT_CHECK               =  230        //타운전 승리 카운트
        ,ITEM_CHANGE_SET_COUNT_CHECK               =  231        //세트 교체
        ,ITEM_POWERUP_COUNT_CHECK                  =  232        //MAX아이템 강화
        ,WORL_BOSS_COUNT_CHECK                     =  233        //WorldBoss : Casino 이벤트 //보스 m_count만큼 잡으시오
        ,ITEM_RARITY_CHANGE_COUNT_CHECK            =  234        //장비 희귀도 변화 수
        ,SHOP_ITEM_CUBE_COUNT_CHECK                =  235        //장비 큐브 사용 수
        ,NPC_COMPOSE_COUNT_CHECK                   =  236        //동료 합성 수
        ,NPC_MAX_LEVEL_CHECK                       =  237        //동료 최대 레벨 달성
        ,SHOP_NPC_CUBE_COUNT_CHECK                 =  238        //NPC 큐브 사용 수
        ,SKILL_LEVELUP_COUNT_CHECK                 =  239        //스킬 레벨업 카운트
        ,CHARGE_CASH_COUNT                         =  240        //캐쉬 총량(충전 + 보너스) 포함
        ,NONE_CONDITION                            =  241        //조건없음
        ,DISPATCH_COUNT_CHECK                      =  242        //파견 제거하러
        ,RAID_DAMAGE_ACCUMULATE_CHECK              =  243        //길드 레이드 보스 누적값 체크
        ,GIANT_ENTER_COUNT_CHECK                   =  244        //3210파티 입장
        ,GIANT_WIN_COUNT_CHECK                     =  245        //3210파티 승리
        ,NPC_GRADE_UP_COUNT_CHECK                  =  246        //동료 등급 상승(진화)
        ,PVP_ASYNC_ENTER_COUNT_CHECK               =  247        //프리 매치 입장
        ,PVP_ASYNC_WIN_COUNT_CHECK                 =  248        //프리 매치 승리
        ,GET_REWARD_TIME_LIMIT                     =  249        //특정 시간 내에 보상받아라
        ,NPC_BREAK_LIMIT_LEVELUP_COUNT_CHECK       =  250        //NPC 각성 단계에 따른 레벨업 카운트
        ,PLAYERASSET_EXCHANGE                      =  251        // 화폐 일정량 이상 교환
        ,STAGE_CLEAR_COUNT                         =  252        // 스테이지 고난이도 클리어 수
        ,GET_RARE_CHECK_EQUIPMENT                  =  253        // 장비 바라본 카운트
        ,STAGE_GUIDE_EVENT                         =  254        // 스테이지 가이드 (궁극기 설명)
        ,DISCOUNT_SHOP                             =  300        //상점 할인
        ,DISCOUNT_GOODS                            =  301        //상품 할인
        ,INCREASE_SHOP                             =  302        //상점 증폭
        ,INCREASE_GOODS                            =  303        //상품 증폭
        ,DECREASE_AP                               =  400        //[비용면제] 에너지 소모 비용 감소
        ,DECREASE_EVENT_ENTER_EXTRA_COST           =  401        //[비용면제] 이벤트 스테이지 입장 비용 감소
        ,DECREASE_TOWNBATTLE_RENEW_COST            =  402        //[비용면제] 타운전 3회 도전 비용 감소
        ,DECREASE_ATOWER_COMPLETE_COST             =  403        //[비용면제] 연규석 완성 비용 감소
        ,DECREASE_BUILDING_BUILD_COMPLETE_COST     =  404        //[비용면제] 생산중 건물 완성 비용 감소
        ,DECREASE_BUILDING_CRAFT_COMPLETE_COST     =  405        //[비용면제] 제작중 건물 완성 비용 감소
        ,DECREASE_BUILDING_SEARCH_START_COST       =  406        //[비용면제] 탐색 시작 비용 감소
        ,DECREASE_BUILDING_SEARCH_COMPLETE_COST    =  407        //[비용면제] 즉시 탐색 비용 감소
        ,DECREASE_CHARACTER_LEVEL_UP_COST          =  408        //[비용면제] NPC 레벨업 비용 감소
        ,DECREASE_ITEM_LEVEL_UP_COST               =  409        //[비용면제] 아이템 레벨업 비용 감소
        ,DECREASE_CHARACTER_GRADE_UP_COST          =  410        //[비용면제] NPC 진화 비용 감소
        ,DECREASE_ITEM_GRADE_UP_COST               =  411        //[비용면제] 아이템 진화 비용 감소
        ,DECREASE_SKILL_LEVEL_UP_COST              =  412        //[비용면제] 스킬 레벨업 비용 감소
        ,DECREASE_NPC_BREAK_LIMIT_COST             =  413        //[비용면제] NPC 한계돌파 비용 감소
        ,DECREASE_ITEM_BREAK_LIMIT_COST            =  414        //[비용면제] 아이템 한계돌파 비용 감소
        ,DECREASE_ITEM_COMPOSE_COST                =  415        //[비용면제] 아이템 합성 비용 감소
        ,DECREASE_ITEM_STAT_UP_COST                =  416        //[비용면제] 아이템 스탯업 비용 감소
        ,DECREASE_SKILL_TREE_RESET_COST            =  417        //[비용면제] 스킬 트리 초기화 비용 감소
        ,INCREASE_ITEM_EXP                         =  418        //경험치 증폭
        ,INCREASE_NPC_RETIRE_ITEM                  =  419        //은퇴 경험치 증폭
        ,DECREASE_BUILDING_BUILD_TIME              =  420        //생산 비용면제
        ,DECREASE_BUILDING_SEARCH_TIME             =  421        //탐색시간 비용면제
        ,DECREASE_BUILDING_CRAFT_TIME              =  422        //제작시간 비용면제
        ,LOGIN                                     =  500        //로그인 이벤트
        ,WEB_EVENT_BMW                             =  600        //홈페이지 연동
        ,MAX                                       =  601

    }
//<GENERATED>
    //<USER_MAKING>
    //</USER_MAKING>
}
