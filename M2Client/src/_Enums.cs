/// <summary>
/// Gathers the client's shared enums and one constant class, with no logic of their own, so their
/// meaning lies in the numbers other code stores, sends or compares. Many enums pin explicit
/// values, give one value a second name, or end with a MAX, Max, End or Total member that equals
/// the count of the members before it. Some members sit past that count or out of declaration
/// order, so a member's number cannot be read from its position. The two flags enums build bit
/// masks; SceneLayerMask shifts 1 left by the matching SceneLayer index.
/// </summary>
public enum M2TweenMoveType
{
    DefaultMove,
    MoveConstant,
    CircleRandomBezierMove,
    CircleRandomSplineMove,
    /// <summary>
    /// End takes 4, the number of move types before it, and so can bound a loop over them.
    /// </summary>
    End
}
public enum MarketAchievementType
{
	//_Achievement달성 대상1,0
	STAGE_CLEAR = 0,
	TOWN_LEVEL = 1,
	GAIN_NPC_COUNT = 2,
	GAIN_ITEM_COUNT = 3,
	STAGE_CLEAR_COUNT = 4,
	ACHIEVE_TOWNBATTLE_WIN_COUNT = 5,
	/// <summary>
	/// MAX_COUNT takes 6, one past ACHIEVE_TOWNBATTLE_WIN_COUNT, which gives the number of
	/// achievement kinds.
	/// </summary>
	MAX_COUNT
}

public enum MatchingBattleType
{
    None = 0,
    Pvp = 1,
    Guild_War = 2
}

public enum MaxFrameRateOption
{
	HIGH = 0,
	LOW = 1,
	VERYLOW = 2,
	/// <summary>
	/// MAX takes 3, the count of HIGH, LOW and VERYLOW; INF is pinned to 4, so a loop bounded by
	/// MAX never reaches INF.
	/// </summary>
	MAX,
	INF = 4,
}

public enum MiniQuestType
{
    NONE = 0,
    DAILY = 1,      // 일일 퀘스트
    STORY_PC = 2,    // 일반 크로니클 퀘스트
    RANDOM = 3,       // 일일 임무
    MISSION = 4,       // 주간 임무
    /// <summary>
    /// These names also appear in MissionType, mostly with other numbers, so a numeric cast between
    /// the two enums changes meaning: STORY_PC is 2 here, and 2 in MissionType is ACHIEVEMENT.
    /// </summary>
    ACHIEVEMENT = 5,    // 도전과제 임무
}

public enum MissionType
{
	//_퀘스트 타입,0
	DAILY_PC = 0,
	DAILY_TOWN = 1,
	ACHIEVEMENT = 2,
	RANDOM = 3,
	STORY_PC = 4,
	STORY_TOWN = 5,
	QUEST_EVENT = 6,
	OPERATION_EVENT = 7,
    QUEST_MISSION = 8,
    ABYSSAL_TOWER = 9,
    TUTORIAL_STAGE = 10,
    NORMAL_STAGE = 11,  // 챕터형 일반 던전(전장, 혼돈의 촛불)에서 사용될 퀘스트 타입
    DAILY_TIME_REWARD = 12,  // 일일 일왕무새의 보물(접속 시간) 보상 미션 타입.
    /// <summary>
    /// Daily, DailyAdd and Story are separate values 13 to 15, not aliases of DAILY_PC or STORY_PC,
    /// so a test against one spelling never matches the other.
    /// </summary>
    Daily = 13,
    DailyAdd = 14,
    Story = 15,
}

public enum ModelEquipSlot
{
    MAIN,
    SUB,
    ARMOR,
    WING,
    /// <summary>
    /// MAX is 4, the number of equip slots before it, and can size an array indexed by slot.
    /// </summary>
    MAX
}

public enum MoveState
{
    None,
    Move,
    Action,
    Force,
    /// <summary>
    /// Force is implicitly 3, so pinning Idle to 4 keeps the run gap-free.
    /// </summary>
    Idle = 4,
}
public enum MoveSyncType
{
    None,
    Realtime,
    SpeedLimitted
}

public enum NetActionType
{
    None,
    SyncDestination,
    TryAttack,
    SpawnPet,
    DespawnPet,
    PlayKnockdown
}

public enum NotifyType
{
	NONE,
	SYSTEM_MESSAGE,
	SYSTEM_DIALOG,
    CUTSCENE,
    REALTIME_PVP_MATCHING
}

public enum NEW_DATA_CLEAR_UPDATE_TYPE
{
    PROFILE
}

public enum NpcFunction_Type
{
    None = 0,
    Building = 1,
    Quest_Outpost = 2,
    Outpost_Reward_Box = 3,
    Outpost_Storage = 4
}

public enum OpenSpotSelectType
{
	SPOT_INDEX,
	SPOT_TYPE,
	DIFFICULTY,
    ABYSSAL_SET
}

/// <summary>
/// Every member is implicit, running 0 to 10 in declaration order, so inserting one in the middle
/// renumbers all later members.
/// </summary>
public enum OperationEventLogicType
{
    // 기존 레벨달성, 빌딩건설 등의 기본 타입
    COMMON,

    // 기존 일일 로그인 타입(발생되어야 할 횟수만큼 커진다)
    COMMON_INCREASE,

    // 기존 업적 타입(발생되어야 할 횟수만큼 작아진다)
    COMMON_DECREASE,

    // 기존 상점RefId(golds, equipments)
    SHOP_GOODS,

    // 기존 장비타입RefId(armors)
    SHOP_CATEGORY,

    // 기존 캐릭터뽑기(boss)
    CHARACTER,

    // 기존 tactics(tactics)
    EVENTKEY,

    // 기존 건물RefId(buildings)
    BUILDING,

    // 기존 컨텐츠오픈이벤트(pcsaves, items)
    CONTENT,

    // Emoney가 상품에 관련된 이벤트는 무시.
    NOT_USE,

    // 하드코딩된 게임메시지 타입 외에는 모두 이 타입으로 변경(웹에서는 필터로만 처리됨)
    NOT_DEFINED
}

public enum Option2Step
{
	ON,
	OFF,
	/// <summary>
	/// ON is 0, so an unset Option2Step field reads as ON; MAX is 2, the count of real options.
	/// </summary>
	MAX,
}

public enum Option3Step
{
	HIGH,
	MID,
	LOW,
	/// <summary>
	/// HIGH is 0 and is what an unset field holds; MAX is 3.
	/// </summary>
	MAX,
}

public enum OptionTabType
{
	Game,
	Device,
	Notification,
	Infomation,
	Account,
	MiniChat,
}

/// <summary>
/// The times are float seconds, as the inline notes give. The 70 for disposal is the 60 for
/// duration plus a margin, so changing one of these two without the other changes that margin.
/// </summary>
public static class OutpostDefine
{
    public const float SKIP_SEND_LOGIN_REQ_CHECK_TIME = 30.0f;      // 로그인 완료 후 30초 이내는 재 로그인을 막기 위함. (중복로그인 방지)
    public const float CONTAIN_DETAIL_INFO_DURATION = 60.0f;        // 험지에서 게임마나 보너스 시간 60 초
    public const float CONTAIN_DETAIL_INFO_DISPOSAL_TIME = 70.0f;   // 10초의 시간을 더 추가하여 확실히 삭제되도록 여유를 준다.
    public const float GAMESVR_KEEPALIVE_CORRENCTION_TIME = 5.0f;   // 게임 서버 kpt 오차 보정용
}

public enum OutpostMotionType
{
	NONE = 0,
	OUTPOST_SOCIAL_HELLO = 1,
	OUTPOST_SOCIAL_ANGRY = 2,
    OUTPOST_SOCIAL_LAUGHT = 3,
    OUTPOST_SOCIAL_SAD = 4,

    /// <summary>
    /// Wing motions start a second block at 1000, apart from the social motions 1 to 4, so which
    /// block a value belongs to follows from comparing it with WING.
    /// </summary>
    WING = 1000,
    OUTPOST_WING_PRIDE = 1001,
}

public enum PageAreaType 
{
    NORMAL,
    FORWARD
}

public enum PageExpireListItemType
{
	ITEM = 0,
	TOWNMAP = 1,
}

public enum PageRewardListItemType
{
	ITEM,
	EQUIPMENT,
	NPC
}

/// <summary>
/// Explicit values run 0 to 8 in declaration order, one per step, with PATCH_END the highest.
/// </summary>
public enum PatchState
{
	//_패치전 체크,0
	INSPECT_CHECK = 0,
	//_패치 준비하는 상태,1
	PREPARE_PATCH = 1,
	//_패치 파일(메타인포)를 읽어 누락된 파일이 어떤것인지 확인한다.,1
	LOAD_PATCH_INFO = 2,
	//_패치폴더에 있는것중 패치목록에 없는 파일을 지운다.,3
	CLEAN_PATCH_FOLDER = 3,
	//_패치 다운로드,4
	DOWNLOAD_PATCH = 4,
	//_라이트 검증,5
	LIGHT_VERIFY_PATCH = 5,
	//_풀 검증,6
	FULL_VERIFY_PATCH = 6,
	
	//_앱패치 필요함,93
	APP_VERSION_LOWER = 7,
	//_다음단계,8
	PATCH_END = 8,
}

public enum PcClassSortType
{
	Grade,
	Grade_R,
	Level,
	Level_R,
	CombatPower,
	PcClassTableId,
}

public enum PlatformCode
{
    NONE = 0,
    ANDROID = 1,
    IOS = 2,
}

public enum PowerType
{
    ATK = 0,
    DEF = 1,
}

/// <summary>
/// Values rise with declaration order: sparse at first (-1, 0, 50, 100, 200), then consecutive from
/// 201 to 233 and from 300 to 317. A new member inside a consecutive run needs every later member
/// renumbered to keep both order and uniqueness.
/// </summary>
public enum PriorityType
{
    IGNORE_RESTRICT_PRIORITY = -1,
    REALTIME_PRIORITY = 0,
    CUTSCENE_NODIALOG_NORMAL_PRIORITY = 50,
    DIALOG_ERROR_PRIORITY = 100,
    DIALOG_PRIORITY = 200,
    DEVELOP_LEVELUP_GAUGE = 201,
    RESULT_INIT = 202,
    RESULT_READY = 203,
    RESULT_START = 204,
    RESULT_STAR = 205,
    RESULT_BOX_SLOT_MOVE = 206,
    RESULT_BOX_OPEN = 207,
    RESULT_MID_SLOT_MOVE = 208,
    RESULT_REWARD_SLOT_MOVE = 209,
    RESULT_GUILD_REWARD = 210,
    RESULT_EXP = 211,
    RESULT_COMBATPOWER_SYSTEMMESSAGE = 212,
    RESULT_TOWNBATTLE_DESTROY = 213,
    RESULT_TOWNBATTLE_REWARD = 214,
    RESULT_RANK_CHANGE = 215,
    RESULT_REAL_TIME_PVP_REWARD = 216,
    RESULT_TIER_CHANGE = 217,
    RESULT_AUTO_BATTLE_END_CHECK = 218,
    RESULT_WORLD_BOSS_RANK_INFO = 219,
    RESULT_WORLD_BOSS_NPC_LIST = 220,
    RESULT_WORLD_BOSS_REWARD = 221,
    RESULT_RANK_ROB_END = 222,
    RESULT_END = 223,
    RESULT_AUTO_BATTLE_WAIT = 224,
    RESULT_CHECK_HIGHER_EQUIP_LIST = 225,
    RESULT_CHECK_QUEST_COMPLETE = 226,
    RESULT_LAND_HARVEST_PRIORITY = 227,
    RESULT_ERRORMESSAGE_PRIORITY = 228,
    MSG_NPC_NEW_AVAILABLE_EQUIP_SLOT_PRIORITY = 229,
    RESULT_SCENARIO_EFFECT = 230,
    RESULT_SCENARIO_PRIORITY = 231,
    RESULT_SCENARIO_FADE_PRIORITY = 232,
    CUTSCENE_FIRST_PRIORITY = 233,
    /// <summary>
    /// The jump from 233 to 300 leaves unused numbers between the result and cutscene groups.
    /// </summary>
    CUTSCENE_NORMAL_PRIORITY = 300,
    CUTSCENE_LAST_PRIORITY = 301,
    CUTSCENE_GUILD_SKILL_LEVEL_UP = 302,
    CUTSCENE_GUILD_LEVEL_UP = 303,
    CUTSCENE_ITEM_DEVELOP_RESULT = 304,
    MSG_AFTER_CUTSCENE_PRIORITY = 305,
    RESULT_BREAKIN_MESSAGE = 306,
    RESULT_INSTAGEREWARD_PRIORITY = 307,
    RESULT_QUESTREWARD_PRIORITY = 308,
    RESULT_QUESTREWARD_ERROR_PRIORITY = 309,
    CUTSCENE_TOWN_LEVELUP_PRIORITY = 310,
    QUEST_PRIORITY = 311,
    RESULT_ENDPROCESS = 312,
    REALTIME_PVP_MATCHING_PRIORITY = 313,
    Critical = 314,
    SYSTEM_PRIORITY = 315,
    FOCUS_PRIORITY = 316,
    MUST_PRIORITY = 317,
}

public enum PushType
{
    DEFAULT_PUSH = 0,
    NIGHT_PUSH = 1,
    EVENT = 2,
}

public enum Quest7DayEventTabType
{
	Quest1,
	Quest2,
	Quest3,
	/// <summary>
	/// QuestMax is 3, the count of quest tabs; SaleItem comes after it as 4, so a loop up to
	/// QuestMax covers only the quest tabs.
	/// </summary>
	QuestMax,
	SaleItem
}

public enum QuestPageType
{
	DAILYPC_TAB,
	DAILYTOWN_TAB,
	RANDOM_TAB,
	ACHIEVEMENT_TAB,
    BOSS_ACHIEVEMENT_TAB,    // 차원의 문 보스조우를 위한 도전과제는 타켓 몬스터를 통해 다른 탭에서 구분하여 보여진다.
    /// <summary>
    /// BOSS_ACHIEVEMENT_TAB is implicitly 4, so STORY_TAB at 5 follows with no gap.
    /// </summary>
    STORY_TAB = 5,
}

public enum QuestShortcutType
{
    /// <summary>
    /// NONE is -1, so 0 already names a real shortcut, WORLDMAP_SPOT_ROOT.
    /// </summary>
    NONE = -1,
	WORLDMAP_SPOT_ROOT = 0,
    WORLDMAP_QUEST_SPOT_INFO_ROOT = 1,
    WORLDMAP_MAIN = 2,
    WORLDMAP_LAND_ROOT = 3,
	WORLDMAP_EVENT_ROOT = 4,
	WORLDMAP_EVENT_ROOT_SPOT_RESOURCES = 5,
	WORLDMAP_EVENT_ROOT_SPOT_EXP = 6,
	WORLDMAP_EVENT_ROOT_SPOT_HERO = 7,
	WORLDMAP_EVENT_ROOT_SPOT_ITEM = 8,
	WORLDMAP_EVENT_ROOT_SPOT_GUILD = 9,
	WORLDMAP_EVENT_ROOT_SPOT_HEROSOUL = 10,
	/// <summary>
	/// From here values are implicit: 11 up to WORLDMAP_WORLD_BOSS at 18, which lets CHARACTER_INFO
	/// be pinned to 19. One more member in this run would push WORLDMAP_WORLD_BOSS to 19, the same
	/// number as CHARACTER_INFO, and C# accepts that without error.
	/// </summary>
	WORLDMAP_EVENT_ROOT_SPOT_GODDESSEVENT,
	WORLDMAP_TOWNPVP_ROOT,
	WORLDMAP_TOWNBATTLE_ROOT,
	WORLDMAP_REALTIMEPVP_ROOT,
	WORLDMAP_PVP_ROOT,
	WORLDMAP_ABYSSAL,
	WORLDMAP_RAID_ROOT,
    WORLDMAP_WORLD_BOSS,

	CHARACTER_INFO = 19,
	CHARACTER_ITEM = 20,
	CHARACTER_SKILL = 21,

	QUEST_STORY = 22,
	QUEST_RANDOM = 23,
	QUEST_DAILY = 24,
	QUEST_ACHIEVEMENT = 25,
	QUEST_MISSION = 26,

	CASHSHOP_CASH = 27,
	CASHSHOP_EQUIPMENT = 28,
	CASHSHOP_EXPENDABLE = 29,
	CASHSHOP_MILEAGE = 30,
	CASHSHOP_LAND_COIN = 31,

    TOWNMAP = 32,

	GUILD = 33,
	GUILD_SKILL = 34,

	FRIEND = 35,
	FRIEND_HELP = 36,

	CLASSCLAER = 37,

	TOWN_LOBBY = 38,
	OUTPOST = 39,
	SHOP_COIN = 40,
	GUILD_SHOP = 41,
	EQUIP_LEVELUP = 42,
	EQUIP_GRADEUP = 43,
	EQUIP_BREAKLIMIT = 44,
	EQUIP_CHANGE_RARITY = 45,
	EQUIP_POWERUP = 46,
	EQUIP_CHANGE_SET = 47,
	EQUIP_COMPOSE = 48,
	CHARACTER_LEVEL_UP = 49,
	CHARACTER_GRADEUP = 50,
	CHARACTER_BREAKLIMIT = 51,
	CHARACTER_COMPOSE = 52,
	CHARACTER_EXCHANGE = 53,
	CHARACTER_RETIRE = 54,
};

public enum QuestSortType
{
	CurrentStoryQuest,
	Complete,
	ReceivedReward,
	TableIndex,
	Index,
}

public enum QuestWindowType
{
	NONE = 0,
	POPUP_QUEST = 1,
	PAGE_QUEST = 2
}

public enum REWARD_BOX_STATE
{
	OPEN,
	OPEN_READY,
	CLOSE
}

public enum RankSubTabType
{
	/// <summary>
	/// Numbering starts at 1, so an unset RankSubTabType holds 0, which has no name.
	/// </summary>
	BATTLEFIELD_STAGE1 = 1,
	BATTLEFIELD_STAGE2 = 2,
	BATTLEFIELD_STAGE3 = 3,
	BATTLEFIELD_STAGE4 = 4,
	BATTLEFIELD_STAGE5 = 5,
	BATTLEFIELD_STAGE6 = 6,
	BATTLEFIELD_STAGE7 = 7,
	ALL = 8,
    RANK_ROB_BATTLE = 9,
    RANK_ROB_RANK = 10,
    PVP_1VS1 = 11,
    PVP_3VS3 = 12,
    INDIVIDUAL = 13,
    GUILD = 14,

    // 컴배 글로벌 랭크 서브 탭타입
    CELESTIAL = 15,
    DEMONIC = 16,
};

public enum RankTabType
{
	RANK_ROB = 0,
	COMPETITION = 1,
	TOWN_BATTLE = 2,
	ABYSSALTOWER = 3,
    WORLD_BOSS = 4,
    BATTLE_FIELD = 5,
    GUILD = 6,
    COMBAT_POWER = 7,
    GUILD_WAR = 8
};

public enum ReadMailType
{
	FRIEND = 0,
	ADMIN = 1
};

public enum RewardBoxType
{
	BRONZE = 0,
	SLIVER = 1,
	GOLD = 2,
    /// <summary>
    /// MAX is 3, the count of BRONZE, SLIVER and GOLD; CUSTOM is pinned to 4, outside that range.
    /// </summary>
    MAX,
    CUSTOM = 4,
}

/// <summary>
/// All 29 members are implicit, 0 to 28, so inserting or reordering one changes the number of every
/// later property.
/// </summary>
public enum SDKBoolProperty
{
    ENABLE_LEAVE_ACCOUNT,
	ENABLE_LOGOUT,
    IS_LOGIN_SUCCESS,
    HAS_UNTREAT_ORDERNUMBER,
    ENABLE_EXITPOPUP,
    ENABLE_COUPON_BUTTON,
    ENABLE_COUPON,
    ENABLE_HOMEPAGE,
    ENABLE_HELP,
    ENABLE_LOGIN_VENDOR_UI,
    ENABLE_LINKING,
    ENABLE_PLATFORM_ICON,
    ENABLE_NOTICE_MENU_WIDE,
    ENABLE_SPECIAL_EVENT_MENU,
    ENABLE_REVOCATION_UI,
    ENABLE_ENDING_CREDIT,
    ENABLE_INSPECT_LOADER,
    ENABLE_DEFAULT_PUSH_EVENT,
    ENABLE_NIGHT_PUSH_EVENT,
    ACCOUNT_TAB,
    ENABLE_PC_REBIRTH_SHORTCUT_LAND_COIN,
    ENABLE_WEB_CHATTING,
    ENABLE_NOTICE_MAIN_TITLE,
    SHOW_PRICE_DISCOUNT,
    ENABLE_RANDOM_NAME,
    ENABLE_TOWNBATTLE_TIER_REWARD,
    QUEST_7DAY_EVENT_IN_TOWN_SLIDE_MENU,
    ENABLE_ABYSSAL_RANK,
    ENABLE_NOTICE_UI,
}

public enum SDKInitState
{
    NONE,
    SUCCESS,
    FAILED,
    NEED_UPDATE,
    /// <summary>
    /// NEED_UPDATE is implicitly 3, so INITIALIZING at 4 continues the sequence.
    /// </summary>
    INITIALIZING = 4,
}

/// <summary>
/// Character and item sorts share one numbering: DEFAULT is 0, character sorts are 1 to 8 and item
/// sorts are 9 to 17.
/// </summary>
public enum SORT_TYPE 
{
	// Char & Item
	DEFAULT,

	// Char
	CHAR_GRADE_UP,
	CHAR_GRADE_DOWN,
	CHAR_LEVEL_UP,
	CHAR_LEVEL_DOWN,
	CHAR_ATTRIBUTE,
	CHAR_COMBAT_POWER_UP,
	CHAR_COMBAT_POWER_DOWN,
	CHAR_GET_TIME,

	// Item
	ITEM_GRADE_UP,
	ITEM_GRADE_DOWN,
	ITEM_LEVEL,
	ITEM_SET,
	ITEM_TABLE_ID,
	ITEM_RARITY_UP,
	ITEM_RARITY_DOWN,
	ITEM_GET_TIME,
	ITEM_EQUIP_ENABLE
}

/// <summary>
/// Nav agent avoidance priorities (lower is more important): players use 50, NPCs start at BEGIN_NPC.
/// </summary>
public enum AvoidancePriority
{
    BEGIN_NPC = 51,
}

/// <summary>
/// Values are Unity layer indices, which range 0 to 31; indices 3 and 6 have no member, and None at
/// -1 lies outside that range.
/// </summary>
public enum SceneLayer
{
    Default = 0,
    TransparentFX = 1,
    IgnoreRaycast = 2,
    Water = 4,
    UI = 5,
    CullDistanceNear = 7,
    _3DWorld = 8,
    NotDraw = 9,
    _3DEnvironment = 10,
    ShadowReceiver = 11,
    _3DCharacter = 12,
    FocusUI = 13,
    DisableUI = 14,
    Friend = 15,
    Enemy = 16,
    _3DTownDeco = 17,
    UITopLayer = 18,
    _2DLayer = 19,
    CullDistanceMid = 20,
    CullDistanceFar = 21,
    _3DTownDecoMid = 22,
    _3DTownDecoFar = 23,
    _CameraCollider = 24,
    _3DCharacter2 = 25,
    Friend_PVP = 26,
    Enemy_PVP = 27,
    InCameraColliderGameObject = 28,
    MapObject = 29,
    Player = 30,
    HideInBossCamera = 31,
    None = -1,
}

[System.FlagsAttribute]
public enum SceneLayerMask
{
    /// <summary>
    /// Each mask bit is 1 shifted by the same member's SceneLayer index, for example _3DCharacter
    /// 12 gives 4096. The two enums have to change together, and layers without a member here have
    /// no mask bit.
    /// </summary>
    Default = 1 << 0,
    UI = 1 << 5,
    NotDraw = 1 << 9,
    Friend = 1 << 15,
    Enemy = 1 << 16,
    _3DWorld = 1 << 8,
    _3DEnvironment = 1 << 10,
    _3DCharacter = 1 << 12,
    _3DCharacter2 = 1 << 25,
    _3DTownDeco = 1 << 17,
    _3DTownDecoMid = 1 << 22,
    _3DTownDecoFar = 1 << 23,
    CullDistanceNear = 1 << 7,
    CullDistanceMid = 1 << 20,
    CullDistanceFar = 1 << 21,
    _CameraCollider = 1 << 24,

    /// <summary>
    /// The combined members below are unions of the single-layer bits above, so they can go
    /// straight to a call that takes a layer mask after a cast to int.
    /// </summary>
    _3DCharacters = _3DCharacter | _3DCharacter2,
    CameraColliders = Default | _3DEnvironment | CullDistanceNear | CullDistanceMid | CullDistanceFar | _CameraCollider,
    /// <summary>
    /// TouchEnvironment differs from the camera and ammo sets only by leaving out _3DEnvironment
    /// and _CameraCollider: 1 + 128 + 1048576 + 2097152 = 3145857.
    /// </summary>
    TouchEnvironment = Default | CullDistanceNear | CullDistanceMid | CullDistanceFar,
    /// <summary>
    /// AmmoEnvironment, PickLightmap and DecalLanding hold exactly the same bits, so they compare
    /// equal at run time and any of their names may print for that value.
    /// </summary>
    AmmoEnvironment = Default | _3DEnvironment | CullDistanceNear | CullDistanceMid | CullDistanceFar,
    TerrainShadowCasters = _3DEnvironment | _3DTownDecoMid | _3DTownDecoFar,
    PickLightmap = Default | _3DEnvironment | CullDistanceNear | CullDistanceMid | CullDistanceFar,
    DecalLanding = Default | _3DEnvironment | CullDistanceNear | CullDistanceMid | CullDistanceFar,
}

public enum ScreenResolutionType
{
    High,
    Low
}

public enum ScreenSizeType
{
    Phone,
	Tablet,
}

public enum ScrollViewPosition
{
	First, 
	Mid, 
	Last, 
	Auto
}

public enum ShadowQuality
{
	HIGH = 0,
	LOW = 1,
	VERYLOW = 2,
    /// <summary>
    /// Numbering matches MaxFrameRateOption without INF: MAX is 3.
    /// </summary>
    MAX,
}

public enum ShopBonusType
{
    EQUIPMENT = 1,
    HERO = 2
};

public enum SimpleShaderType
{
    Off,
    Low,
    Simple
}

public enum SkillAIType
{
    NONE = 0,
    /// <summary>
    /// The AI types after NONE are implicit, 1 to 7.
    /// </summary>
    ALWAYS,
    ATK,
    BUFF,
    HEAL,
    TUMBLING,
    RESURRECT,
    PET
}

public enum SkillAiCondition
{
	/// <summary>
	/// INVALID is -1 and is kept apart from NONE at 0.
	/// </summary>
	INVALID = -1,
	NONE = 0,
	MY_HP,
	FRIEND_HP,
	SKILL_CAST,
	ATTACKED_BY,
	TIME
}

public enum SkillDataType
{
	DEFAULT = 0,
	SKILL_TREE1 = 1,
	SKILL_TREE2 = 2,
	SIGNATURE_OR_BURST = 3,
}

public enum SkillEffectSubSkillConditionType
{
	NONE = -1,
	
	// 시전시간
	CheckTime = 0,

	/// <summary>
	/// MAX is implicitly 1, a count covering only CheckTime; EVERY_SECOND is pinned to 2, past MAX.
	/// </summary>
	MAX,
	EVERY_SECOND = 2,
}

public enum SkillEffectType
{
	NONE = -1,
	Damage = 0,
	Heal = 1,
	Buff = 2,
	Debuff = 3,
	CC = 4,
	Etc = 5,
    Passive = 6,
	/// <summary>
	/// MAX takes 7, the count of the effect types from Damage to Passive.
	/// </summary>
	MAX
}

public enum SkillFxAmmoCollisionType
{
    None,
    Sphere,
    Capsule,
}

// 스킬 툴에서 스킬 콜리젼용으로 사용된다.(서버 업뎃이후 사용불가)
public enum SkillFxAmmoCollisionType_160502
{
    None,
    Sphere,
    Capsule,
}

public enum SkillFxBone
{
    /// <summary>
    /// Bones are implicit, None 0 up to FX_Bone 26.
    /// </summary>
    None, Character, Primary_Weapon, Secondary_Weapon, Bip, Pelvis, Spine, Spine1, Neck, Head, L_Clavicle, L_UpperArm, L_Forearm, L_Hand, R_Clavicle, R_UpperArm, R_Forearm, R_Hand, L_Thigh, L_Calf, L_Foot, L_Toe, R_Thigh, R_Calf, R_Foot, R_Toe, FX_Bone,
    /// <summary>
    /// NONE only aliases None, value 0, so the two spellings compare equal.
    /// </summary>
    NONE = None,
}

// 스킬 툴에서 스킬 Fx 본 정의 이름이다.(서버 업뎃후에 불가)
public enum SkillFxBone_160502
{
    /// <summary>
    /// Same names and order as SkillFxBone, so equal numbers mean the same bone, but it is a
    /// separate type without the NONE alias and needs an explicit cast to convert.
    /// </summary>
    None, Character, Primary_Weapon, Secondary_Weapon, Bip, Pelvis, Spine, Spine1, Neck, Head, L_Clavicle, L_UpperArm, L_Forearm, L_Hand, R_Clavicle, R_UpperArm, R_Forearm, R_Hand, L_Thigh, L_Calf, L_Foot, L_Toe, R_Thigh, R_Calf, R_Foot, R_Toe, FX_Bone,
}

public enum SkillFxCameraInterpolation
{
    NONE, LINEAR, CIRCULAR,
}

public enum SkillFxCameraInterpolation_160502
{
    NONE, LINEAR, CIRCULAR,
}

public enum SkillFxCameraPlayType
{
    DATA_ANIMATION, FBX_ANIMATION,
    /// <summary>
    /// SKILL_CENTER_CAMERA_ANIM is pinned to 2, which continues after FBX_ANIMATION at 1.
    /// </summary>
    SKILL_CENTER_CAMERA_ANIM = 2,
}

public enum SkillFxCameraType
{
    ABSOLUTE_BY_CHARACTER, ABSOLUTE_BY_CAMERA, RELATIVE,
    /// <summary>
    /// RELATIVE_BY_TARGET at 3 has no counterpart in SkillFxCameraType_160502, whose values stop at
    /// 2.
    /// </summary>
    RELATIVE_BY_TARGET = 3,
}

public enum SkillFxCameraType_160502
{
    ABSOLUTE_BY_CHARACTER, ABSOLUTE_BY_CAMERA, RELATIVE,
}

[System.FlagsAttribute]
public enum SkillFxEquipSlot
{
    /// <summary>
    /// Both slots together are 3.
    /// </summary>
    Primary_Weapon = 0x1,
    Secondary_Weapon = 0x2
}

[System.FlagsAttribute]
public enum SkillFxEquipSlot_160502
{
    Primary_Weapon = 0x1,
    Secondary_Weapon = 0x2
}

public enum SkillFxHitFxLocation
{
    Bone,
    Collider,
}

public enum SkillFxMeleeCollisionType
{
	None,
	Pie,
	Line,
	Sphere,
}

public enum SkillFxMeleeCollisionType_160502
{
    None,
    Pie,
    Line,
    Sphere,
}

public enum SkillFxState
{
	Ready,
	JustFired,
	Fired,
	JustFinished,
	Finished,
	/// <summary>
	/// Running and Finishing continue the sequence at 5 and 6, after Finished at 4.
	/// </summary>
	Running = 5,
	Finishing = 6,
}

// 스킬 시전 불가 지역 표시기 타입
public enum SkillIndicatorType
{  
	Square,
	Line,
	Pie
}

public enum SkillKind
{
	NONE = 0,
	NORMAL = 1,
	BURST = 2,
	SIGNATURE = 3,
	SUB = 4,
	PASSIVE = 5,
    TOWNBATTLESKILL = 6
}

public enum SkillReferenceType
{
    NONE = 0,
    MAX_HP = 1,
    ATK = 2,
    DEF = 3
}

public enum SkillTargetType
{
	NONE = -1,
	Me,
	Friend,
	Ally,
	Enemy,
	Pet,
	/// <summary>
	/// MAX is 5, the count of Me to Pet; Self at 6 and GENERAL at 7 lie past it.
	/// </summary>
	MAX,
	Self = 6,
	/// <summary>
	/// None differs from NONE only in case and shares -1.
	/// </summary>
	None = NONE,
	GENERAL = 7,
}

public enum SkyIsleEffectType
{
    None = 0,
    Crack = 1,
    Event = 2,
    Shield = 3,
	WorldBoss = 4,
    /// <summary>
    /// Max is 5, one past WorldBoss.
    /// </summary>
    Max = 5
}

public enum SkyIsleIconType
{
	LAND_EVENT = 0,
	HARVEST = 1,
	LANDEVENT_HELP = 2,
	EVENT_SPOT = 3,
	MAX
}

public enum SoundGroup
{
    UI = 0,
    BGM = 1,
    SFX = 2,
    VOICE = 3,
    /// <summary>
    /// Total is implicitly 4, the count of the groups above, while MAX is pinned one higher at 5.
    /// </summary>
    Total,
    MAX = 5,
};

/// <summary>
/// Has no access modifier, so it is internal to its assembly.
/// </summary>
enum SoundType
{
    S16N = 0      // 16Bit NoneLoop
};

public enum SpawnMessageCondition
{
	TIME,
	FLAG,
	KILL,
}

public enum SpotSortType
{
	TableId,
	Index,
	Difficult
}

public enum StageBundleType
{
	NONE = 0,
	NORMAL = 1,
	BOSS = 2,
}

public enum StiffType
{
	NORMAL = 0,
	BOSS = 1,
    KING = 2,
}

public enum StringType
{
	NORMAL,
	ITEM,
	SKILL,
	NPC_NAME,
	UI,
	NOTICE,
	MAIL,
	MESSAGE,
	PLAYER_NAME,
	ERROR
}

public enum SubmitUserDataReason 
{	
	LOGIN,			            // SDK로그인 완료시
	LOGIN_DATA,		            // 게임 접속시
	PRE_CREATE_PC,	            // PC 생성 기초 정보 입력이 끝났을 때
	CREATE_PC,		            // 클래스 생성이 완료됐을 때
	TOWN_LEVELUP,	            // 마을에서 추가 된 경우
    STAGE_CLEAR,	            // 전투 종료 결과창 출력 클리어
	CHANGE_MAGICSTON,            // 마법석 갱신
	/// <summary>
	/// SELECT_PC is pinned to 7, the value it would take anyway after CHANGE_MAGICSTON at 6.
	/// </summary>
	SELECT_PC = 7,
}

public enum SummonKind
{
    /// <summary>
    /// The leading-comma layout does not change the values: 0, 1, 2.
    /// </summary>
    BREAK_IN_CHARACTER
,   NPC
,   PET
}

/// <summary>
/// 메시지 처리방식 타입 (팝업, 시스템 메시지, 시스템 다이얼로그)
/// </summary>
public enum SystemMessageType
{
	NORMAL,
    WARNING,
    ANNOUNCEMENT,
    COMBAT_POWER_UP,
    COMBAT_POWER_DOWN,
    OUTPOST_QUEST_COMPLETE
}

/// <summary>
/// 탄젠트 방향
/// </summary>
public enum TangentDirection
{	
	Left,	// 왼쪽 탄젠트
	Right	// 오른쪽 탄젠트
}

/// <summary>
/// 탄젠트 모드
/// </summary>
public enum TangentMode
{	
	Editable,	// 탄젠트를 에딧할 수 있다. : 입력한 값 그대로
	Smooth,		// 이전/이후 값을 참조하여 곡선(스무스)으로 연결
	Linear,		// 이전/이후 값을 참조하여 직선으로 연결
	Stepped		// 이전 or 이후 연결로 끊어서 연결
}

/// <summary>
/// 인게임 자동전투에서 수행하는 특정 임무(동작)
/// </summary>
public enum TaskType
{
	/// <summary>
	/// Explicit values run 0 to 11 in declaration order.
	/// </summary>
	NONE = 0,
	MOVE_POSITION = 1,
	MOVE_AI_PATH = 2,
	ATTACK_TARGET = 3,
	HEAL_TARGET = 4,
	HARVEST = 5,
	DASH_TARGET = 6,
	ATTACK_ONCE = 7,
	SKILL_ONCE = 8,
	BURST_SKILL = 9,
	TALK_TO_NPC = 10,
	IDLE = 11,
}

public enum TexturePointType
{
    NONE = 0,   
    PVP1VS1 = 1,
    PVP3VS3 = 2,
    BATTLEFIELD = 3,
    TOWNBATTLE = 4,
    COMBATPOWER = 5,
    GUILD_COMBATPOWER = 6,
    GUILD_WAR = 7
}

public enum TimeCheckType
{
    REQUEST_SKYISLE_INFO,               // 표류군도 이벤트 정보 조회
    REQUEST_TOWN_PCDATA_LIST,           // 마을에서 PCDATA 리스트 조회. (마을 진입시는 2분, 마을에서 일정 시간 체류시 3분)
    UPDATE_PARTY_FRIEND_LIST,           // 파티 정보에서 친구정보 다시 확인
    REQUEST_FRIEND_NEWMARK,
    REQUEST_FRIEND_LIST,
    REQUEST_FRIEND_APPROVAL_WAIT_LIST,
	REQUEST_FRIEND_RECOMMEND_LIST,
    REQUEST_GUILD_HELP_LIST,
    REQUEST_GUILD_WANTJOIN_LIST,
    REQUEST_GUILD_RANK_LIST,
    REQUEST_PVPRANK,
    REQUEST_LAND_HELP_LIST,
    REQUEST_RANDOM_SHOP_LIST,			// 랜덤 상점에서 상품 리스트 갱신.
    REQUEST_EVENT_7DAY_CASH_CHARGE_LIST,// 마을에서 7일 이벤트 - 유료 캐쉬 기간별 합산 데이터 업데이트 
    /// <summary>
    /// NONE comes last and is implicitly 14, not 0, so an unset TimeCheckType field holds
    /// REQUEST_SKYISLE_INFO.
    /// </summary>
    NONE
}

public enum TownAnimType
{
	NONE = 0,
	IDLE = 1,
	TALK = 2,
	CHEER = 3,
}

public enum TownAreaType
{
    Lobby_Init,	    // 마을 로비 입장 직후
    Lobby,          // 마을 로비 길드에 가입되어 있지 않은 상태
    Normal,         // 마을 로버 길드에 가입되어 있는 상태
    /// <summary>
    /// God_Speed_Lobby at 3 follows Normal at 2.
    /// </summary>
    God_Speed_Lobby = 3,
};

public enum TownBattleHistorySortType
{
	Time,
	/// <summary>
	/// Issue_Time at 1 is the value it would take anyway after Time at 0.
	/// </summary>
	Issue_Time = 1,
}

public enum TownBattleType 
{ 
	NORMAL, 
	REVENGE, 
	TUTORIAL, 
	PRACTICE, 
	/// <summary>
	/// TOWN_BATTLE only aliases NORMAL, value 0, so the two compare equal.
	/// </summary>
	TOWN_BATTLE = NORMAL,
}

public enum TownBuildingSortType
{
	Index,
}

public enum TownType 
{
	None,
	Town,
	Outpost
}
public enum TrackingReason 
{
	AGREE_TERMS,
	CREATE_CHARACTER,
	COMPLETE_TUTORIAL,
	BUY_FIRST
}

/// <summary>
/// Every member is explicit, with values 0 to 54 each used exactly once; members are grouped by
/// purpose, not by number.
/// </summary>
public enum TriggerKind
{
	NONE = 0,

	//_대화 연출들 1,0
	STAGE_DIALOG = 1,
    DIALOG = 2,
    TUTORIAL_DIALOG = 3,
    TUTORIAL_TOOLTIP = 4,
	VISIBLE_JOYSTIC = 5,

	//_UI 관련 ,100
	UI_FOCUS = 6,
	UI_FOCUS_FX = 7,
	UI_DISABLE = 8,
    UI_RESTRICT_INPUT = 9,

    //_ 튜토리얼 ,200
    START_TUTORIAL = 10,
    START_TUTORIAL_STAGE = 11,
    GO_CREATE_PC = 12,
    GO_TOWN = 13,
    GO_TOWN_FLYING = 14,
    GO_OUTPOST = 15,
    GO_OUTPOST_FLYING = 16,
    GO_LAST_TOWN = 17,
    GO_LAST_TOWN_FLYING = 18,
    GO_WORLDMAP = 19,
    GO_WORLDMAP_SPOTROOT = 20,
    PC_INVINCIBLE = 21,
    NPC_INVINCIBLE = 22,
    PC_FILL_BURST_POINT = 23,

	//_대기 관련 ,300
	DELAY_TIME = 24,
	DELAY_GAME_TIME = 25,
	WAIT_PLAYER_TASK_CLEAR = 26,
	WAIT_PLAYER_DEAD = 27,
	WAIT_MONSTER_HP = 28,
	WAIT_MONSTER_SKILL_CAST = 29,
	WAIT_MONSTER_NEARBY = 30,
	WAIT_DESTROY_BUILDING = 31,
	/// <summary>
	/// WAIT_CUTSCENE sits among the wait triggers but is 34, above FOCUS_MONSTER_SKILL_CAST_ICON
	/// (32) and CHANGE_BGM (33) below it, so declaration order does not follow the values.
	/// </summary>
	WAIT_CUTSCENE = 34,

	//_포커스 연출 관련 ,400
	FOCUS_MONSTER_SKILL_CAST_ICON = 32,
	CHANGE_BGM = 33,
	KILL_FRIEND = 35,
	ALWAYS_SHOW_TOOLTIP = 36,

	//_기타 ,500
	OPEN_REVIEW_POPUP = 37,
	RESET_NPC_SIGNATURE_SKILL_COOLTIME = 38,
	
	//_npc관련 ,600
	OPEN_ITEM_LEVELUP_PAGE = 39,
	OPEN_ITEM_INFO = 40,

	//_보상 및 튜토리얼 관련 ,700
	OPEN_TUTORIAL_REWARD_POPUP = 41,
	PLAY_TUTORIAL_REWARD_GACHA = 42,
	
	//_기타 ,900
	PLAY_MOVIE = 43,
	SAVE_TUTORIAL_STEP = 44,
	OPEN_BUY_TOWN_DECORATION_WINDOW = 45,
	OPEN_TOWN_MAP = 46,
	SORT_INVENTOY_BY_RECENT = 47,
	SORT_INVENTORY_BY_NPC_CLASS_NAME = 48,
	SORT_CHARACTER_SELECT_BY_NPC_CLASS_NAME = 49,
	PLAY_MONSTER_SKILL_FX = 50,
	OUTPOST_NAVIGATION_VISIBLE = 51,
	SET_EQUIP_VISIBLE = 52,
	SORT_INVENTORY = 53,
	OPEN_7DAYEVENT_PAGE = 54,
}
