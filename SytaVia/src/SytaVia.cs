/*
 * Declares the shared enumerations of the game: accumulate conditions, asset-change reasons,
 * attack results, bingo lines, buildings, classes, equip slots, chat kinds and server kinds. It
 * also declares a damage-result struct and a BoyerMoore class that holds a pattern, a case flag
 * and a skip array. Many enums give several names to one value; those names are equal at run time,
 * and Enum.Parse accepts any of them. Members are ints except in BattlePlayerState, which is a
 * byte. An enum value is a plain integer, so renumbering a member changes what any integer already
 * held for it means.
 */
using System;
using System.Net.Sockets;
using System.Collections.Concurrent;
using System.Security.Cryptography;

using ProtoBuf;

#region enum type

namespace SytaVia
{
	/// <summary>
	/// Every member has an explicit number from 0 to 51 with no gaps, so reordering names keeps
	/// each value unchanged; a member appended without a number would get 52.
	/// </summary>
	public enum AccumulateType
	{
		COND_HERO_LEVELUP = 0,
		COND_HERO_GRADEUP = 1,
		COND_SKILL = 2,
		COND_ITEM_GRADEUP = 3,
		COND_ITEM_MAGICSTONE = 4,
		COND_BESHORT_RUBIT = 5,
		COND_BESHORT_AP = 6,
		COND_TOWN_PROTECT = 7,
		COND_TOWN_TICKET = 8,
		COND_DUEL_TICKET = 9,
		COND_FREEFORALL_TICKET = 10,
		COND_HERO_BREAKLIMIT = 11,
		COND_ITEM_BREAKLIMT = 12,
		COND_RESOURCES = 13,
		COND_PC_DEATH = 14,
		COND_ENTER_LOBBY_COUNT = 15,
		COND_ENTER_SHOP_PACKAGE_COUNT = 16,
		COND_ENTER_SHOP_CASH_COUNT = 17,
		COND_ENTER_SHOP_COIN_COUNT = 18,
		COND_ITEM_GRADE_UP_COUNT = 19,
		COND_ITEM_GROWTH_COUNT = 20,
		COND_NPC_GROWTH_COUNT = 21,
		COND_ITEM_LEVEL_MAX = 22,
		COND_NPC_LEVEL_MAX = 23,
		COND_PC_LEVEL_MAX = 24,
		COND_ITEM_LEVEL_UP_COUNT = 25,
		COND_ITEM_BREAK_LIMIT_COUNT = 26,
		COND_ITEM_POWER_UP_COUNT = 27,
		COND_ITEM_RARITY_CHANGE_COUNT = 28,
		COND_ITEM_SET_CHANGE_COUNT = 29,
		COND_ITEM_COMPOSE_COUNT = 30,
		COND_NPC_LEVEL_UP_COUNT = 31,
		COND_NPC_GRADE_UP_COUNT = 32,
		COND_NPC_BREAK_LIMIT_COUNT = 33,
		COND_NPC_COMPOSE_COUNT = 34,
		COND_NPC_UNDO_BREAK_LIMIT_COUNT = 35,
		COND_GET_HERO_GRADE = 36,
		COND_PC_LEVEL = 37,
		COND_GET_GRADE_ITEM_LEVEL_MAX = 38,
		COND_CHECK_TOWN_LEVEL_AND_RUBIT_SUM = 39,
		COND_CHECK_TOWN_LEVEL_AND_RESOURCES_OR_FOOD_SUM = 40,
		TOTAL_SOLARTICKET_PAID = 41,
		TOTAL_EVENT_POINT = 42,
		TOTAL_PCLEVEL = 43,
		TOTAL_CHAPTER = 44,
		COIN_SHOP = 45,
		NPC_GRADE = 46,
		TARGET_ITEM_SUCCESS_BREAK_UP = 47,
		TARGET_ITEM_SUCCESS_CHANGERARITY = 48,
		DEVELOP_ITEM_ULTIMATE = 49,
		DEVELOP_ITEM_LEVEL_UP = 50,
		ANY_ITEM_MAX_LEVEL = 51,
	}

	/// <summary>
	/// The hex and decimal numbers form one unbroken run, from EXP 0 up to METARIAL 5.
	/// </summary>
	public enum AdditionalBonusType
	{
		EXP = 0x00,
		RUBIT = 0x01,
		FOOD = 0x02,
		RESOURCES = 0x03,
		EXP_RATE = 4,
		METARIAL = 5,
	}

	/// <summary>
	/// Only INN_EXP_INC is numbered. The names above it count up from 0, so BATTLE_FIELD_RANKER is
	/// 6. A name inserted above it would push BATTLE_FIELD_RANKER to 7, giving two names the value
	/// 7.
	/// </summary>
	public enum AdditionalEventType
	{
		OPERATION_EVENT,   // 운영보상이벤트는 넣는순서대로 우선순위가 정해짐
        VIP,   // VIP 이벤트
		GODDESS,  //특정 시간대 보너스 이벤트 
		GUILDSKILL, // 길드스킬 
        SPOT_CONFLICT_VICTORY, // 구역 점령(승리)
        TOWN_EFFECT_BOOST,  // 마을 효과 부스트 (장신구)
        BATTLE_FIELD_RANKER, // 전장 랭커
        INN_EXP_INC = 7,
    }

	/// <summary>
	/// NONE and NORMAL are other names for USER (0) and GM is 1, so a test such as level &gt;= GM
	/// is true only for GM and ADMIN (2).
	/// </summary>
	public enum AdminLevel
	{
		USER,
		GM,
		NONE = USER,
		ADMIN = 2,
		NORMAL = USER,
	};

	public enum AnnoucementMessageKind
	{
		CHAT,
		WEB,
		NORMAL_ANNOUNCE = 2,
	};

	public enum AppTerminateReason
	{
		QUIT_ON_MENU,
		ClientTerminate = 1,
	}

	/// <summary>
	/// Reasons are grouped by hundreds, so integer division by 100 gives the group. For example,
	/// RankRob_Reward is 1509, and 1509 / 100 = 15, the same group as Pvp_Reward1VS1 (1501). A new
	/// reason needs an unused number inside its hundred.
	/// </summary>
	public enum AssetUpdateReason
	{
		None = 0,
		//이하 Key 구성=통계관련 구분Q(100)+ 사유 Key(1)
		Abyssal_Enter = 100,
		Abyssal_Finish = 101,
		Abyssal_MobUp = 102,
		Abyssal_Reward = 103,
		//빌딩
		Building_BuildFromMine = 200,
		Building_BuyGoods = 201,
		Building_Coloring = 202,
		Building_Cost = 203,
		Building_Craft = 204,
		Building_GenerateGoods = 205,
		Building_GetFreeGoods = 206,
		Building_InstantSearchCost = 207,
		Building_LevelUp = 208,
		Building_LevelUpTown = 209,
		Building_Restore = 210,
		Building_SearchCost = 211,
		Building_SellByTrader = 212,
		Building_StolenFromMine = 213,
		Building_Sell = 214,
		Building_ProductReward = 215,
		//길드
		Guild_Create = 300,
		Guild_Donate = 301,
		Guild_DonateCountRefill = 302,
		Guild_Dismiss = 303,
		Guild_Shop = 304,
		Guild_ShareNpc = 305,
		Guild_War = 306,
		//아이템
		Item_BreakLimit = 400,
		Item_BuyCoinItem = 401,
		Item_BuyContributionPoint = 402,
		Item_BuyFood = 403,
		Item_BuyFriendShipPoint = 404,
		Item_BuyGloryPoint = 405,
		Item_BuyMagicStone = 406,
		Item_BuyResources = 407,
		Item_BuyRubit = 408,
		Item_ChangeRarity = 409,
		Item_CoinLand = 410,
		Item_CoinPartyDungeon = 411,
		Item_CoinTownBattle = 412,
		Item_Compose = 413,
		Item_Consume = 414,
		Item_CubeGet = 415,
		Item_DetermineLevel = 416,
		Item_EquipItem = 417,
		Item_EtherealBox = 418,
		Item_ExtendInventory = 419,
		Item_Gem = 420,
		Item_GradeUpStone = 421,
		Item_LevelUp = 422,
		Item_MakeCharacterBaseItem = 423,
		Item_MoveToDepotItem = 424,
		Item_PowerUp = 425,
		Item_RemoveEquipItem = 426,
		Item_ReplaceItemSetItem = 427,
		Item_SellPrice = 428,
		Item_SoulStone = 429,
		Item_SubstatLock = 430,
		Item_UnequipItem = 431,
		Item_Upgrade = 432,
		Item_Use = 433,
		Item_Extend_Storage = 434,
		Item_Extend_NPC_Storage = 435,
		Item_Extend_NPC_Inventory = 436,
		Item_Refill_RandomShop = 437,
		Item_Refill_EventDungeonKey = 438,
		Item_ExpireItemDelete = 439,
		Item_ShopBonusExchange = 440,
		Item_ContentsGuide = 441, // 컨튼츠 가이드 소모.
		Item_ShopCubeGet_Hero = 442, // 상점확률형 큐브(영웅)
		Item_ShopCubeGet_EquipItem = 443,  // 상점확률형 큐브(장비)
										   //이벤트
		LandEventReward = 500,
		//토지
		Land_Product = 501,
		Land_Restoration = 502,
		//NPC
		Npc_BreakLimit = 600,
		Npc_DetermineLevel = 601,
		Npc_DetermineSkillLevel = 602,
		Npc_Develop = 603,
		Npc_MoveStorageToInven = 604,
		Npc_Promotion = 605,
		Npc_Retire = 606,
		Npc_Sell = 607,
		Npc_Undo_BreakLimit = 608,
		Npc_Compose = 609,
		Npc_Skill_Develop = 610,
		Npc_Exchange = 611,
		Npc_AlbumReward = 612,
		//직업
		PcClass_Acquire = 700,
		PcClass_Develop = 701,
		PcClass_Promotion = 702,
		PcClass_ReBirth = 703,
		//퀘스트
		Quest_RefreshRandomQuest = 800,
		Quest_Reward = 801,
		Quset_MissionReward = 802,
		Quset_AccumulateReward = 803,
		Quset_ConnectTimeReward = 804,
		Quest_ResetOutPost = 805,
		//상점
		Shop_Cash = 900,
		Shop_Coin = 901,
		Shop_Package = 902,
		Shop_Random = 903, // 고유 랜덤 
		Shop_ProvideCount = 904,
		Shop_VIP = 905,
		Shop_Event7Days = 906,
		Shop_ProvideRule = 907, // 상품 공급 룰 

								//스킬
		Skill_DetermineLevel = 1000,
		Skill_Develop = 1001,
		Skill_ResetTree = 1002,
		//스테이지
		Stage_BreakInEnemy = 1100,
		Stage_Enter = 1101,
		Stage_InstantClear = 1102,
		Stage_RecoverCost = 1103,
		Stage_Reward = 1104,
		/// <summary>
		/// Obsolete makes the compiler warn at each use but keeps the number, so 1105 stays taken
		/// and a stored 1105 still converts to this name.
		/// </summary>
		[Obsolete("do not used!")]
		Stage_SpotConflictPvp = 1105,
		Stage_SpotStarReward = 1106,
		Stage_UsingBuff = 1107,
		//타운배틀
		TownBattle_Do = 1200,
		TownBattle_DestroyBuilding = 1201,
		TownBattle_Search = 1202,
		TownBattle_Reward = 1203,
		TownBattle_Tier_Reward = 1204,
		TownBattle_Add_Reward = 1205,
		//기타
		Etc_AdminCommand = 1300,
		Etc_DailyRefillAttributeKey = 1301,
		Etc_RealTimePvp = 1302,
		Etc_FriendShipPoint = 1303,
		Etc_Gathering = 1304,
		Etc_LoginBonus = 1305,
		Etc_MagicstoneRefill = 1306,
		Etc_Tutorial = 1307,
		Etc_VIPPakage = 1308,
		Etc_OperationEventReward = 1309,
		Etc_Dispatch = 1310,
		Etc_WorldBoss = 1311,
		[Obsolete("do not used!")]
		Etc_Unknown = 1312,
		Etc_SystemMail = 1313,
		Etc_Coupon = 1314,
		Etc_Push = 1315,
		Etc_RealTimePve = 1316,
		Etc_DailyMidnightDungeonKeyRefill = 1317,
		//우정포인트
		FriendShip_Reward = 1400,
		//Pvp
		[Obsolete("do not used!")]
		Pvp_SpotConflictRankReward = 1500,
		Pvp_Reward1VS1 = 1501,
		Pvp_Reward3VS3 = 1502,
		Pvp_AsyncEnter = 1503,
		Pvp_AsyncReward = 1504,
		RankRob_Enter = 1505, // 약탈전:입장
		RankRob_ListRefresh = 1506, // 약탈전:목록 갱신
		RankRob_BestRankReward = 1507, // 약탈전:명에 따른 보상
		RankRob_BattleReward = 1508, // 약탈전:전투 보상
		RankRob_Reward = 1509, // 약탈전:시간 보상
							   //Vip
		Vip_DailyCoupon = 1700,
		//이벤트
		Event_Event7Day = 1800,
		Event_FirstPayment = 1801,
		Event_Obt = 1802,
		Event_PhoneNumberEvent = 1803,
        BattleFieldClear = 1900, // 전장 클리어
        BattleFieldCalcReward = 1901, // 전장 정산으로 인한 보상
        //OfflineBattle
        OfflineBattle = 2000, // 오프라인 전투
        //Bingo
        Bingo_Use_Random_Ticket = 2100, // 빙고 랜덤 티켓 사용
        Bingo_Use_Pick_Ticket = 2101, // 빙고 픽 티켓 사용
        Bingo_Calculate_Reward = 2102, // 빙고 정산 보상
        Bingo_Refresh = 2103, // 빙고판 갱신
                              //개발지원
        DevelopDonate = 2200, // 개발지원
        DevelopDonate_Reset = 2201, // 개발지원
                                    //세력임무
        FactionQuest = 2300, // 세력임무 퀘스트
        FactionQuest_Reward = 2301, // 세력임무 보상
                                    //진명 영웅
        Epci_Hero_Reward = 2400, // 진명영웅 보상을 받을때
        Epci_Hero_Refresh = 2401, // 진명영웅 갱신이 되었을때

		/// <summary>
		/// Max is 65535, the largest ushort. Every name from DEBUG on is above it, so an unchecked
		/// cast of one of them to ushort wraps: DEBUG (65536) becomes 0, and UPGRADE_NPC (65538)
		/// becomes 2.
		/// </summary>
		Max = (int)ushort.MaxValue,
		DEBUG = 65536,
		MUNITIONFACTORY_COMBINE_SUCCESS = 65537,
		UPGRADE_NPC = 65538,
		WEAPONBUSINESS_COMBINE_SUCCESS = 65539,
		TOWNINVEN_SKILLSLOT_UPDATE = 65540,
		TOWNINVEN_CHARACTERSLOT_UPDATE = 65541,
		DEXINVEN_CHARACTERSLOT_UPDATE = 65542,
		GOD_EXP_UPDATE = 65543,
		SYSTEM_INITIAL = 65544,
		NPC_RETIRE_U = 65545,
		CLASS_GradeUP = 65546,
		STAGE_WIN = 65547,
		NPC_SELECT_SOULSTONE = 65548,
		SellNpc = 65549,
		RetireNpc = 65550,
		CLASS_COMPOSE = 65551,
		DETERMINE_LEVEL = 65552,
		CLASS_EXP_UP = 65553,
		LOGGING_ASSET_REASON_DEVELOP_UNDO_BREAK_LIMIT = 65554,
		ITEM_COMPOSE_SUCCESS = 65555,
		RAIDCRYSTAL_CREATECOSTUME = 65556,
		RAIDCRYSTAL_CREATEEQUIP = 65557,
	}

	/// <summary>
	/// The first seven names count from 0 to 6. MISS, EVASION, DODGE and Miss all equal EVADE (2),
	/// Hit equals NORMAL (5) and CRI equals CRITICAL (6). Aliases are one value, so a switch cannot
	/// list two of them as separate cases, and == MISS also matches DODGE.
	/// </summary>
	public enum AttackResult
	{
		NONE,
		INVINCIBLE,
		EVADE,
		PARRY,
		BLOCK,
		NORMAL,
		CRITICAL,
		MISS = EVADE,
		DEFEND_NORMAL = PARRY,
		DEFEND_SMART = BLOCK,
		EVASION = EVADE,
		DODGE = EVADE,
		BACKATTACK = 12,
		BLOCKED = 13,
		PARRING = 14,
		HIT_EVADE = 15,
		HIT_PARRY = 16,
		HIT_PROTECT = 17,
		CRI = CRITICAL,
		DO_NOT = 19,
		ABSORB = 20,
		Hit = NORMAL,
		Miss = MISS,
		Explosion = 23,
		Elemental = 24,
		EVENT_BLOCK = 25,
		EVENT_EVADE = 26,
		EVENT_PARRY = 27,
	}

	public enum BanReason
	{
		NONE,
		RESTRICTION_CHAT,
		RESTRICTION,
		MANAGEMENT_WORKING,
		PACKET_SPAM,
		UNUSUAL_PLAY,
		COUNT,
	};

	public enum BattleFieldType
	{
		NORMAL,
		TOWN_BATTLE,
		REALTIME_PVP,
		PVP = 3,
		COMMON = 4,
		GF_Town = 5,
		OCCUPATION = 6,
	}

	/// <summary>
	/// Backed by byte, so each value takes one byte, and an unchecked cast from a wider integer
	/// keeps only its low eight bits.
	/// </summary>
	public enum BattlePlayerState : byte
	{
		None,
		Done,
		READY = 2,
	}

	public enum BattleResult
	{
		WIN,
		LOSE,
		DRAW,
		YET,
		End = 4,
	}

	/// <summary>
	/// None is -1, below TEAM_A (0), so indexing an array with it throws IndexOutOfRangeException;
	/// test for it before using a team as an index.
	/// </summary>
	public enum BattleTeamType
	{
		TEAM_A,
		TEAM_B,
		TEAM_DRAW,
		End = 3,
		WIN = 4,
		LOSE = 5,
		New = 6,
		Old = 7,
		None = -1,
		PvPTeamA = 8,
		PvPTeamB = 9,
		NEUTRAL = 10,
		TEAM_LEFT = 11,
		TEAM_RIGHT = 12,
		TIE = 13,
	}

	/// <summary>
	/// Each line owns one bit: rows use bits 0 to 5, columns bits 6 to 11 and the diagonals bits 12
	/// and 13, so lines combine with | and are tested with &amp;. The enum has no Flags attribute,
	/// so ToString on ROW1 | COLUMN1 (65) prints the number 65.
	/// </summary>
	public enum BingoLineType
	{
		/// <summary>
		/// NONE is -1, which has every bit set, so NONE &amp; ROW3 gives ROW3 rather than zero;
		/// test for NONE by equality before masking.
		/// </summary>
		NONE = -1,

		ROW1 = 1 << 0,// 1,
		ROW2 = 1 << 1,// 2,
		ROW3 = 1 << 2,// 4,
		ROW4 = 1 << 3,// 8,
		ROW5 = 1 << 4,// 16,
		ROW6 = 1 << 5,// 32,

		COLUMN1 = 1 << 6,// 64,
		COLUMN2 = 1 << 7,// 128,
		COLUMN3 = 1 << 8,// 256,
		COLUMN4 = 1 << 9,// 512,
		COLUMN5 = 1 << 10,// 1024,
		COLUMN6 = 1 << 11,// 2048,

		DIAGONAL1 = 1 << 12,// 4096,
		DIAGONAL2 = 1 << 13,// 8192,
		/// <summary>
		/// 8193 is 8192 + 1, so this value carries the DIAGONAL2 bit and the ROW1 bit together, and
		/// a mask test for either bit matches it.
		/// </summary>
		DIAGONAL_RIGHT = 8193,
	}
	
	/// <summary>
	/// BINGO and BINGO_LINE equal LINE (0), and ACCUMULATE_BINGO equals ACCUMULATE (4). No name has
	/// 1 or 5, so casting either number gives a value that Enum.IsDefined rejects.
	/// </summary>
	public enum BingoRewardType
	{
		LINE,
		BINGO = LINE,
		CALCULATE = 2,
		ARITHMETIC = 3,
		ACCUMULATE = 4,
		BINGO_LINE = LINE,
		ACCUMULATE_BINGO = ACCUMULATE,
		ALL_CLEAR = 6,
	}

	/// <summary>
	/// The three private fields have no initializers, so until they are set they hold null, false
	/// and null.
	/// </summary>
	public class BoyerMoore
	{
		/// <summary>
		/// A const, so the -1 is copied into each calling assembly at compile time, and changing it
		/// requires rebuilding those callers.
		/// </summary>
		public const int mInvalidIndex = -1;

		private string mPattern;
		private bool mIgnoreCase;
		private UnicodeSkipArray mSkipArray;
	}

	public enum BreakInType
	{
		NONE,
		ALLY_JOIN,      // 동맹군 참전
		ENEMY_DEFEND,   // 적군 방어
		MAX,            // 이하는 새치기가 아님
	}

	/// <summary>
	/// Only two values exist, BASE 0 and CURRENT 1. Every other name is an alias of one of them, so
	/// the code cannot tell, say, FIRST_GRADE from MIN_TABLE_GRADE.
	/// </summary>
	public enum BreakLimitType
	{
		BASE,
		CURRENT,
		MIN_TABLE_GRADE = BASE,
		CURRENT_TABLE_GRADE = CURRENT,
		ITEM_BASE_GRADE_TABLE_DATA = BASE,
		EQUIPITEM_GRADE = CURRENT,
		FIRST_GRADE = BASE,
		NOW_GRADE = CURRENT,
		APPLY = CURRENT,
		BREAK_LIMIT_USE_BASE_GRADE = BASE,
		BREAK_LIMIT_USE_CURRENT_GRADE = CURRENT,
	}

	public enum BroadCastObjectType
	{
		REWARD_OBJECT,
		LAND_EVENT,
		VOICE,
		SHARE_ITEM,
		GUILD_PROMOTION,
		MATCH_INVITE,
		PROUD_RANK,
		EQUIP_DETAIL = 7,
		NPC = 8,
		SHARE = 9,
		REWARD = 10,
		COLLECTION = 11,
		RANK_PROUD = 12,
	}

	/// <summary>
	/// The regular sites (MAIN) and the defence site (SUB) under the client's other names; the
	/// Building table's BUILD_SPOT names come first, as a value's ToString is its first name.
	/// </summary>
	public enum BuildSpotType
	{
		SPOT_TYPE_01,
		SPOT_TYPE_02,
		MAIN = SPOT_TYPE_01,
		SUB = SPOT_TYPE_02,
		NORMAL = 2,
		None = -1,
		DEFENCE = SUB,
		TOWN = SPOT_TYPE_01,
		// Not SUB: the town map hides a BuildTower site while no GREAT_HALL allows a guard tower.
		BuildTower = 7,
		BASIC = MAIN,
		CENTER = MAIN,
	}

	/// <summary>
	/// TOWN_HALL follows NONE 0, so GUARD_TOWER is 10 and MAX is 11. A loop from TOWN_HALL while
	/// below MAX covers those ten categories; STORAGE and every later name, numbered from 12, lie
	/// outside it.
	/// </summary>
	public enum BuildingCategory
	{
		ALL = -1,
		NONE = 0,

		TOWN_HALL,
		INN,
		TEMPLE,
		MAGICTOWER,
		PROBE,
		MARKET,
		TRADER,
		ARMORY,
		WORKSHOP,
		GUARD_TOWER,
		MAX,
		STORAGE = 12,
		STORE = 13,
		SUBBUILDING = 14,
		GREAT_HALL = 15,
		Neutral = 16,
		War = 17,
		Guild = 18,
		RECRUIT_HUNTING_SEARCH = 19,
		RECRUIT_HIJACK_SEARCH = 20,
		RECRUIT_DELIVERY_SEARCH = 21,
		BARRACK = 22,
		SMITHY = 23,
		TOWN_BATTLE_GUARD_TOWER = 24,
		SHOP = 25,
		BARRACKS = 26,
		LAND = 27,
		Nexus = 28,
		IN_PLANT = 29,
		TOWER = 30,
		Restorant = 31,
		Restoration = 32,
		Storehouse = 33,
		Trade = 34,
		RecoveryEnergy = 35,
		GetFood = 36,
		GetAlloil = 37,
		SmeltMetal = 38,
		GetOre = 39,
		SKYISLE_DISPATCH = 40,
		SPAWN = 41,
		TOWN_LEVEL = 42,
		PARTY = 43,
		DISPATCH_ROOT = 44,
		GESTHOF = 45,
		RESEARCH = 46,
		GROCERY = 47,
	}

	/// <summary>
	/// The unnumbered names run from 0 to 7 (TOWER_SLOT), and STORAGE continues at 8, so the list
	/// is one unbroken run up to TRADE (12).
	/// </summary>
	public enum BuildingFunctionKind
	{
		NONE,
		CANNON_SLOT,
		GOLEM_SLOT,
		LAND_SLOT,
		MAX_RESOURCES,
		MAX_SELL_RESOURCES,
		MAX_STORAGE,
		TOWER_SLOT,
		STORAGE = 8,
		STORE = 9,
		LAND_SLOT_INCREASE = 10,
		STORE_MAX = 11,
		TRADE = 12,
	}

	public enum BuildingSkillType
	{
		NONE,
		DEF,
		ATK,
		LocalPlayerWin = 3,
		EnemyPlayerWin = 4,
	};

	/// <summary>
	/// NORMAL 0 is also Normal, COMPLETED, COMPLETE and none, and RESTORE 2 is also Resting and
	/// destroyed. Because aliases are one value, compare states by value rather than by their name
	/// strings.
	/// </summary>
	public enum BuildingState
	{
		NORMAL,
		BUILDING,
		RESTORE,
		SEARCHING,
		CRAFTING,
		Search = 5,
		IN_PROGRESS = 6,
		INFO = 7,
		UNKNOWN = -1,
		Normal = NORMAL,
		UnderConstruction = 8,
		Destruction = 9,
		Resting = RESTORE,
		DEPOSIT = 11,
		UPGRADING = 12,
		BROKEN = 13,
		COMPLETED = NORMAL,
		NO_SEARCH_OR_CRAFT = 15,
		STAND_BY_CONSTRUCTION = 16,
		WORKING = 17,
		NONE = 18,
		ADD_STORAGE = 19,
		REPAIR = 20,
		DESTROY = 21,
		CREATE = 22,
		COMPLETE = NORMAL,
		RestoreComplete = 24,
		construct = BUILDING,
		destroyed = RESTORE,
		none = NORMAL,
		operation = SEARCHING,
		repair = REPAIR,
		LEVELUP = 30,
		WORK_NUM = 31,
		CRAFT_ONCE = 32,
		CONSTRUCTION_READY = 33,
	};

	/// <summary>
	/// MAX follows CONDITIONAL_PASSIVE, so it equals 2, the number of names before it.
	/// </summary>
	public enum CalculateProcess
	{
		NORMAL = 0,
		CONDITIONAL_PASSIVE,		// 데미지 계산과정에서 상태가 변경
		MAX
	};

	/// <summary>
	/// The names from KNOCKDOWN 0 to INVINCIBLE 6 number seven, so MAX is 7. NONE and INVALID are
	/// both -1.
	/// </summary>
	public enum CcType
	{
		NONE = -1,
		KNOCKDOWN = 0,
		STUN,
		SLEEP,
		SILENCE,
		NO_HEAL,
		TAUNT,
		INVINCIBLE,
		MAX,
		HardCc = 8,
		CONTROL_CONFUSION = 9,
		FAINTED = 10,
		MAX_COUNT = 11,
		SILENCE_BURST = 12,
		CANNOT_HEAL = 13,
		INVALID = NONE,
	};

	public enum CharacterStatType
	{
		PC,
		NPC,
		ENVIRONMENT,
		MONSTER,
		EnvObject = 4,
		PC_CLASS = PC,
		NPC_CLASS = NPC,
	}

	public enum ChatChannelType
	{
		PUBLIC,
		GUILD,
		OUTPOST,
		ALL,
		PARTY,
		WHISPER,
		// The other names of the three channels (the chat pages' tabs, the chat server's notices
		// and the chat history all name the same channel).
		ALL_LOCAL = PUBLIC,
		VILLAGE = OUTPOST,
		NORMAL = PUBLIC,
		MAX = 8,
		Nearby = 9,
		GuildSay = 10,
		Map = 11,
		PUBLIC_TAB = PUBLIC,
		GUILD_TAB = GUILD,
		CHAT_WORLD = OUTPOST,
	};

	public enum ChattingType
	{
		NORMAL,
		SYSTEM,
		BROADCAST,
		WHISPER,
		USER_BROADCAST,
		SERVER = 5,
		NOTICE = 6,
		USER = 7,
		BROAD_CAST_VOICE = 8,
		BROAD_CAST_ALL = 9,
		WORLD = 10,
		BOAST_ITEM = 11,
		GROUP = 12,
		VOICE = 13,
		Text = 14,
		BROADCASTING = 15,
		GM_BROADCASTING = 16,
	};

	public enum CheckNameType
	{
		ALL,
		NAME,
		TOWN_NAME,
	}

	public enum CheckValidSpaceType
	{
		ALLOW,                // 영단어 및 특수문자만 사용 가능
		ALLOW_ONLY_MIDDLE,    // 영단어 및 특수문자만 사용 가능하지만 '앞과 뒤에는 들어갈 수 없다'
		DO_NOT_ALLOW,         // 영단어 및 특수문자만 사용 불가
		CharacterName = 3,
		Guild = 4,
		None = -1,
	}

	/// <summary>
	/// NONE is 1, so WARRIOR is 2 through EXCAVATOR 11 and MAX 12. default(Class) is 0, which has
	/// no name, so an unset field holds a value that is neither NONE nor any class.
	/// </summary>
	public enum Class
	{
		NONE = 1,
		WARRIOR,
		THIEF,
		PRIEST,
		EXPLORER,
		SNIPER,
		KNIGHT,
		ASSASSIN,
		SAGE,
		TRACKER,
		EXCAVATOR,
		MAX,
		RANGER = 13,
		ULTIMATE = 14,
		NUMBER_OF_CLASS = 15,
		Monster = 16,
		CLASS_END = 17,
		FIGHTER = 18,
		Common = 19,
	}

	/// <summary>
	/// NONE is -1, so NEUTRAL is 0 through HADESIAN 5 and MAX 6, and Melee is the same value as
	/// NEUTRAL.
	/// </summary>
	public enum ClassAttribute
	{
		NONE	= -1,
		NEUTRAL,
		FIRE,
		WATER,
		WOOD,
		CELEOS,
		HADESIAN,
		MAX,
		Melee = NEUTRAL,
		Ranged = 8,
		LIGHT = 9,
		DEMONIC = 10,
		FIEND = 11,
		NATURE = 12,
		A4 = 13,
		A5 = 14,
		SHADOW = 15,
		NUMBER_OF_ATTRIBUTE = 16,
		EARTH = 17,
		PHYSICAL = 18,
		MANA = 19,
		TRAIT = 20,
		ANY = 21,
		NORMAL = 22,
		Red = 23,
		MAGIC = 24,
		WIND = 25,
		HERO = 26,
		FRIENDLY = 27,
		Boss_Normal = 28,
		Boss = 29,
	}

	/// <summary>
	/// MAIN 0 through LOOK_WING 9 are counted, and MAX is 10. Later names either alias those slots
	/// (LEFT is SUB, RIGHT is MAIN) or carry explicit numbers from 11 up, and Invalid is -1.
	/// </summary>
	public enum ClassEquipSlot
	{
		MAIN,
		SUB,
		ARMOR,
		NECKLACE,
		EARRING,
		RING,
		HARVEST,
		BELT,
		LOOK_ARMOR,
		LOOK_WING,
		MAX,
		COSTUME = 11,
		TALISMAN = 12,
		LEFT = SUB,
		RIGHT = MAIN,
		WEAPON0 = MAIN,
		WEAPON1 = SUB,
		WEAPON_SLOT = MAIN,
		SUBWEAPON_SLOT = SUB,
		Invalid = -1,
		Equip_Sub = SUB,
		eMaxInventoryEquipCount = 13,
		eWeapon_1 = 14,
		eWeapon_2 = 15,
		ClassEquipSlot_MAX = MAX,
		ARMOR2 = 16,
		WING = LOOK_WING,
		PRIMARYWEAPON = MAIN,
		SECONDARYWEAPON = SUB,
		ARMOUR = ARMOR,
		ARMOURLOOK = LOOK_ARMOR,
		HARVEST_TOOL = HARVEST,
		Board = 22,
		SLOT_MAIN = MAIN,
		SLOT_SUB = SUB,
		SLOT_ARMOR = ARMOR,
		SLOT_NECKLACE = NECKLACE,
		SLOT_EARRING = EARRING,
		SLOT_RING = RING,
		SLOT_BELT = BELT,
		SLOT_HARVEST = HARVEST,
		SLOT_LOOK_WING = LOOK_WING,
		SLOT_LOOK_ARMOR = LOOK_ARMOR,
		COUNT = 23,
		LHAND = 24,
		RHAND = 25,
		UPPER = 26,
		NECK = 27,
		EAR = 28,
		SIGN = 29,
		LOWER = 30,
		CANE = 31,
		ARTIFACT = 32,
		Weapon = 33,
		none = 34,
		cos = 35,
		sub = SUB,
	}
	
	/// <summary>
	/// DEALER is defined as Dealer, which is defined as DEAL, so all three are 1; an alias may be
	/// built on another alias.
	/// </summary>
	public enum ClassRole
	{
		NONE = -1,		
		TANK,
		DEAL,
		HEAL,
		SUPPORT,
		ALL,
		MAX = 5,
		Dealer = DEAL,
		Supporter = SUPPORT,
		NUMBER_OF_CLASS_ROLE = 8,
		CLASS_ROLE_END = 9,
		TANKER = TANK,
		DEALER = Dealer,
		SUPPORTER = Supporter,
		ANY = 13,
		HEALER = HEAL,
		MAGE = 15,
		BALANCE = 16,
	}

	/// <summary>
	/// Only the first four names are counted, 0 to 3. Every other name either aliases one of them
	/// or has an explicit number from 9 up.
	/// </summary>
	public enum ClientConnectServerType
	{
		LOBBY_SERVER,
		GAME_SERVER,
		BATTLE_SERVER,
		CHAT_SERVER,
		GAME = GAME_SERVER,
		Lobby = LOBBY_SERVER,
		LOBBY = LOBBY_SERVER,
		BATTLE = BATTLE_SERVER,
		CHAT = CHAT_SERVER,
		AUTHENTICATION = 9,
		CHARACTER_SELECT = 10,
		MARKET = 11,
		FAIRYCHANGE = 12,
		Game = GAME_SERVER,
		Battle = BATTLE_SERVER,
		Chat = CHAT_SERVER,
		GAMESERVER_1 = GAME_SERVER,
		LOGINSERVER = LOBBY_SERVER,
		BATTLESERVER_1 = BATTLE_SERVER,
	}
	
	/// <summary>
	/// TUTORIAL_SKIP_LEVELUP_CUTSCNENE and EndSendLoginMark both equal PRIVATE (4), and
	/// AllLoadComplete equals PUBLIC (5), so these marks cannot be told apart from PRIVATE or
	/// PUBLIC by value.
	/// </summary>
	public enum ClientMarkState
	{
		Login,
		Visit,
		PeriodContentsLoginCheck,
		ALL = 3,
		PRIVATE = 4,
		PUBLIC = 5,
		PartyLeader = 6,
		TUTORIAL_SKIP_LEVELUP_CUTSCNENE = PRIVATE,
		CUTSCENE_COMPOSE = 8,
		EventPacketDownLock = 9,
		MAILBOX = 10,
		IsDemo = 11,
		EndSendLoginMark = PRIVATE,
		AllLoadComplete = PUBLIC,
	};

	/// <summary>
	/// A value type, so assigning or passing it copies every field; setting FinalDamage on a copy
	/// leaves the original unchanged. UserObject is a reference, so copies share the object it
	/// points to. A default instance has Type NONE, ProcessType NORMAL, zero numbers and a null
	/// UserObject.
	/// </summary>
	public struct CombatDamageResultData
	{
		// 최종 피해 타입
		public AttackResult Type;
		// 첫번째 타격 or 한 스킬 다 쳤는지
		public bool FirstActivation;
		// 각 공격에 따른 타격 처리 타입
		public NoDefResult NoDefType;
		// 속성 보너스 퍼센트
		public int AttributeBonusPercent;
		// 방어된 대미지 율
		public int DamageDefendedRate;
		// 최종 대미지
		public int FinalDamage;
		// 이 대미지가 나갈 공격 연출을 진행할 시드값
		public int AttackStartSeed;
		// 각 타격의 대미지 배율
		public int DamagePercent;
		// 경직 보장 확률
		public int StiffRandom;
		// 참조 연출 데이터 메모리
		public System.Object UserObject;
		// 대미지 계산 과정에서 특징적인 상태변화에 대한 정보
		public CalculateProcess ProcessType;
		// 이 대미지 받기 전까지 업데이트된 시드
		public int PrevSeedUpdateCount;		
	};

	public enum CombatPowerRankKind
	{
		ALL,
		CELESTIAL,
		DEMONIC,
	}

	public enum CombatPowerRankType
	{
		PC,
		NPC,
	}
	
	/// <summary>
	/// NONE is -1, so ONEHAND is 0 through BLADEDANCE 6 and MAX 7. WARRIOR and Sword equal ONEHAND,
	/// THIEF equals DUAL, EXPLORER equals BOW (2) and PRIEST equals ROD (3).
	/// </summary>
	public enum CombatType
	{
		NONE = -1,
		ONEHAND,
		DUAL,
		BOW,
		ROD,
		POLEARM,
		MARTIALARTS,
		BLADEDANCE,
		MAX,
		BattleCore = 8,
		WARRIOR = ONEHAND,
		THIEF = DUAL,
		PRIEST = ROD,
		EXPLORER = BOW,
		LAND_OR_SKY = 13,
		SKY = 14,
		ALL = 15,
		SPELLCASTER = 16,
		RANGER = 17,
		ASSASSIN = 18,
		ONE_SLOT = 19,
		SINGLE_SWORD = 20,
		TWO_HANDED_SWORD = 21,
		NUMBER_OF_COMBAT_TYPE = 22,
		UNKNOWN_TYPE = 23,
		Common = 24,
		Sword = ONEHAND,
		ERROR = 26,
		RANGED = 27,
		MEDIC = 28,
	}

	/// <summary>
	/// No member has an explicit number, so NONE is 0, RANK_ROB 34 and MAX 35. Inserting a name
	/// mid-list renumbers every name after it, changing what any integer already held for them
	/// means.
	/// </summary>
	public enum ContentUnlockType
	{
		NONE,
		EQUIP_LEVELUP,
		EQUIP_GRADEUP,
		EQUIP_BREAKLIMIT,
		EQUIP_CHANGE_RARITY,
		EQUIP_POWERUP,
		EQUIP_CHANGE_SET,
		EQUIP_COMPOSE,
		EQUIP_DETERMINE_LEVEL,
		NPC_LEVELUP,
		NPC_GRADEUP,
		NPC_BREAKLIMIT,
		NPC_DETERMINE_LEVEL,
		NPC_COMPOSE,
		NPC_EXCHANGE,
		SKILL_POWERUP,
		NPC_RETIRE,
		SPOT_EVENT_RESOURCES,
		SPOT_EVENT_EXP,
		SPOT_EVENT_GRADEUP_HERO,
		SPOT_EVENT_GRADEUP_ITEM,
		SPOT_PVP_1VS1,
		SPOT_PVP_3VS3,
		SPOT_TOWN_BATTLE,
		LOGIN_BONUS,
		TOWN_MAP,
		SPOT_EVENT_SOULSTONE,
		SPOT_RAID,
		OFFLINE_BATTLE,
		LOBY_GUILD,
		LOBY_COMMUNITY,
		LOBY_RANKING,
		LOBY_COINSHOP,
		STAGE_AUTOSTART,
		RANK_ROB,
		MAX,
	}
}
#endregion
