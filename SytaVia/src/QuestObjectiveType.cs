/*
 * Gives each quest objective kind a fixed integer code, from NONE at -1 through
 * STAGE_MONSTER_DEFEAT_COUNT at 122. Every member has an explicit value, the values have no gaps,
 * and no two members share one. So any integer from -1 to 122 casts to exactly one named member,
 * and Enum.IsDefined is false outside that range. Moving lines leaves the numbers unchanged, and a
 * new member needs a new number such as 123. ACHIEVE_PRODUCE_TOWER (25) is marked Obsolete with
 * error false, so naming it gives a warning, not an error, and 25 still casts normally.
 */
namespace SytaVia
{//=============================================================================
//<GENERATED>
    public enum QuestObjectiveType
    {
         /// <summary>
         /// NONE is -1, so zero is not NONE. A field of this type that is never assigned, or an int
         /// 0 cast to it, reads as ACHIEVE_ACCOMPLISH_COUNT. A check for an unset objective must
         /// compare against NONE explicitly rather than against the default value, or the first
         /// achievement kind will be mistaken for "no objective".
         /// </summary>
         NONE                                =  -1 // 없음
        ,ACHIEVE_ACCOMPLISH_COUNT            =   0
        ,ACHIEVE_ACCOMPLISH_DAILY_PC         =   1
        ,ACHIEVE_ABYSSAL_CLEAR               =   2
        ,ACHIEVE_COMBAT_POWER                =   3
        ,ACHIEVE_DESTROY_BUILDING_COUNT      =   4
        ,ACHIEVE_GAIN_LAND_COUNT             =   5
        ,ACHIEVE_GROUP_ACCOMPLISH_COUNT      =   6
        ,ACHIEVE_GUILD_POINT                 =   7
        ,ACHIEVE_GUILD_BATTLE_COUNT          =   8
        ,ACHIEVE_GUILD_BATTLE_WIN_COUNT      =   9
        ,ACHIEVE_HONOR_POINT                 =  10
        ,ACHIEVE_LAND_DISASSEMBLE_COUNT      =  11
        ,ACHIEVE_LEVEL                       =  12
        ,ACHIEVE_LEVEL_BUILDING              =  13
        ,ACHIEVE_LEVEL_JOB_PC                =  14
        ,ACHIEVE_NPC_LEVEL                   =  15
        ,ACHIEVE_NPC_SKILL_POWERUP_COUNT     =  16
        ,ACHIEVE_PC_SKILL_POWERUP_COUNT      =  17
        ,ACHIEVE_PVP1_PLAY_COUNT             =  18
        ,ACHIEVE_PVP1_WIN_COUNT              =  19
        ,ACHIEVE_PVP3_PLAY_COUNT             =  20
        ,ACHIEVE_PVP3_WIN_COUNT              =  21
        ,ACHIEVE_PVP_LOSE_COUNT              =  22
        ,ACHIEVE_PRODUCE_CANNON              =  23
        ,ACHIEVE_PRODUCE_GOLEM               =  24
        ,[System.Obsolete("this member will be not used", false)]
         ACHIEVE_PRODUCE_TOWER               =  25
        ,ACHIEVE_SEARCH_BUILDING             =  26
        ,ACHIEVE_TOWNBATTLE_WIN_COUNT        =  27
        ,AP_COUNT                            =  28
        ,BUILDING_COUNT                      =  29
        ,CLEAR_SPOT_STAR3_COUNT              =  30
        ,ENTER_LAND_EVENTSTAGE_COUNT         =  31
        ,ENTER_TOWN_BATTLE                   =  32
        ,EVENT_SPOT_CLEAR_COUNT              =  33
        ,FRIEND_COUNT                        =  34
        ,FRIEND_GIVE_POINT                   =  35
        ,GAIN_ESSENCE_COUNT                  =  36
        ,GAIN_GATHER_STAR1_COUNT             =  37
        ,GAIN_GATHER_STAR2_COUNT             =  38
        ,GAIN_GATHER_STAR3_COUNT             =  39
        ,GAIN_GATHER_STAR4_COUNT             =  40
        ,GAIN_GATHER_STAR5_COUNT             =  41
        ,GAIN_GATHER_STAR6_COUNT             =  42
        ,GAIN_GATHER_STAR7_COUNT             =  43
        ,GAIN_ITEM_COUNT                     =  44
        ,GAIN_ITEM_GRADE_COUNT               =  45
        ,GAIN_ITEM_ID_COUNT                  =  46
        ,GAIN_ITEM_RARITY_COUNT              =  47
        ,GAIN_JOB_COUNT                      =  48
        ,GAIN_NPC_COUNT                      =  49
        ,GAIN_NPC_GRADE_COUNT                =  50
        ,GAIN_RUBIT_COUNT                    =  51
        ,GAIN_STAGE_STAR_COUNT               =  52
        ,GET_FOOD                            =  53
        ,GET_FRIEND_POINT_COUNT              =  54
        ,GET_RESOURCE                        =  55
        ,GROUP_ACCOMPLISH                    =  56
        ,GUILD_DONATE_COUNT                  =  57
        ,HELP_LAND_EVENT_COUNT               =  58
        ,ITEM_GRADE_UP_COUNT                 =  59
        ,ITEM_POWERUP_COUNT                  =  60
        ,ITEM_POWERUP_FAIL_COUNT             =  61
        ,ITEM_SKILL_POWER_UP_COUNT           =  62
        ,ITEM_STONE_POWERUP_COUNT            =  63
        ,LAND_HARVEST_COUNT                  =  64
        ,NORMAL_SPOT_CLEAR_COUNT             =  65
        ,NPC_LIMIT_BREAK_COUNT               =  66
        ,NPC_WEAR_COUNT                      =  67
        ,PC_LEVEL                            =  68
        ,QUEST_NOTICE_COMPLETE_COUNT         =  69
        ,QUEST_SPOT_CLEAR                    =  70
        ,RANDOM_QUEST_CLEAR                  =  71
        ,RETIRE_NPC_COUNT                    =  72
        ,RUBIT_COUNT                         =  73
        ,SEND_BLESS_COUNT                    =  74
        ,SEND_CHARM_POINT                    =  75
        ,STAGE_CLEAR_COUNT                   =  76
        ,STAGE_MONSTER_KILL_COUNT            =  77
        ,SUCCESS_LAND_EVENT_COUNT            =  78
        ,TOWN_LEVEL                          =  79
        ,TRADER_COUNT                        =  80
        ,USE_CUBE_COUNT                      =  81
        ,USE_FOOD_VALUE                      =  82
        ,USE_RESOURCES_VALUE                 =  83
        ,USE_RUBIT_VALUE                     =  84
        ,ITEM_COMPOSE_COUNT                  =  85 // 아이템 합성 수
        ,ITEM_TRANSCEND_COUNT                =  86 // 아이템 초월 수 
        ,CHECK_DEFEAT_COUNT                  =  87 // 패배하기..
        ,ACHIEVE_GETHERING_COUNT             =  88 // 야초 얻기
        ,ACHIEVE_RACE_KILL_COUNT             =  89 // 종족 죽이기
        ,ACHIEVE_BUFF_COUNT                  =  90 // 버프버튼누르기
        ,ACHIEVE_GET_NPC_RACE_COUNT          =  91 // 종족 NPC 획득
        ,ACHIEVE_GUILD_HELP_COUNT            =  92 // 길드에 도움을주자
        ,ACHIEVE_CASHSHOP_BUY_COUNT          =  93 // 캐시구매
        ,ACHIEVE_COINSHOP_BUY_COUNT          =  94 // 코인구매
        ,TIER_ACHIEVEMENT                    =  95 // 계급 업적
        ,ACHIEVE_ACCOMPLISH_DAILY_TOWN       =  96 // 마을 퀘스트
        ,GET_AP_COUNT                        =  97 // 에너지 회복
        ,CHECK_COMBAT_POWER                  =  98 // 전투력
		,COMPLETE_QUEST_EVENT_COUNT          =  99 // 퀘스트 이벤트 클리어 수
		,ACHIEVE_ABYSSAL_CLEAR_FLOORS        = 100 // 어비샬 클리어 횟수
		,OUTPOST                             = 101 // 요새
        ,WORL_BOSS_COUNT_CHECK               = 102 // WorldBoss:Casino 이벤트 보스 m_count만큼 잡음!
        ,WORLDBOSS_DAMAGE                    = 103 // WorldBoss:입힌 데미지 x만큼
        ,WORLDBOSS_JOB_COUNT                 = 104 // WorldBoss:보스 k인 프리스트로 n번 이겨라
        ,WORLDBOSS_RANK_COUNT                = 105 // WorldBoss:중급 보스 m_count번 획득
        ,WORLDBOSS_HERO_JOB_COUNT            = 106 // WorldBoss:히어로 직업별 n명 이겨라
        ,GAIN_WEAPON_GRADE_COUNT             = 107 // 장비 무기 등급별 카운트
        ,GAIN_ARMOR_GRADE_COUNT              = 108 // 장비 방어구 등급별 카운트
        ,ITEM_LEVEL_MAX_COUNT                = 109 // 아이템 최대 레벨 완료 수
        ,TARGET_NPC_LIMIT_BREAK_COUNT        = 110 // 특정 NPC 각성 수
        ,TEN_CASH_CUBE_BUY_COUNT             = 111 // 10연 캐시 큐브
        ,USE_SET_CHANGE_ITEM                 = 112 // 장비 세트 교체
        ,CLEAR_EVENT_ISLAND_COUNT            = 113 // 이벤트 섬 클리어 수
        ,ENTER_RANKROB_COUNT                 = 114 // 각인의 방어전 입장 횟수
        ,WIN_RANKROB_COUNT                   = 115 // 각인의 방어전 승리 횟수
        ,GET_NPC_ATTRIBUTE_FIRE_LEVEL_COUNT  = 116 // 속성 화 동료 레벨업 수 
        ,GET_NPC_ATTRIBUTE_WOOD_LEVEL_COUNT  = 117 // 속성 목 동료 레벨업 수 
        ,GET_NPC_ATTRIBUTE_WATER_LEVEL_COUNT = 118 // 속성 수 동료 레벨업 수 
        ,BUY_COIN_SHOP_COUNT                 = 119, // 코인상점 애서 n회 이상 구매
         /// <summary>
         /// KILL_THE_MONSTER takes 120, one past BUY_COIN_SHOP_COUNT (119), so numbering continues
         /// without a gap. From here on each member is written as name = value with a trailing
         /// comma. A comma after the last member is allowed, so another member can be appended
         /// below without editing this block.
         /// </summary>
         KILL_THE_MONSTER = 120,
         /// <summary>
         /// AchieveCategoryComplete is the only mixed-case name in this enum. Enum.Parse is
         /// case-sensitive by default, so the all-uppercase text ACHIEVECATEGORYCOMPLETE parses
         /// only when ignoreCase is true. Converting 121 to a string yields this exact mixed-case
         /// spelling.
         /// </summary>
         AchieveCategoryComplete = 121,
         /// <summary>
         /// STAGE_MONSTER_DEFEAT_COUNT (122) is a separate code from STAGE_MONSTER_KILL_COUNT (77).
         /// A switch or comparison on one never matches the other, so logic meant to cover both
         /// must name both values.
         /// </summary>
         STAGE_MONSTER_DEFEAT_COUNT = 122,
	}
//</GENERATED>

    //=============================================================================
    //<USER_MAKING>

    //</USER_MAKING>
}
