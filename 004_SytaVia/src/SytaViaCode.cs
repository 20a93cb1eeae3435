using System;
using System.Reflection;

namespace SytaVia {
#region Enums
/// <summary>
/// Values are single bits (1, 2, 4), so several rewards can be combined in one mask, e.g.
/// FIRST_REWARD | THIRD_REWARD = 5; a new reward needs the next unused power of two.
/// </summary>
public enum SpotRewardMaskType {
	NONE = 0,
	FIRST_REWARD = 1,
	SECOND_REWARD = 2,
	THIRD_REWARD = 4,
}
#endregion
#region Enums
public enum StageActionType {
	NONE = 0,
	SKILL = 1,
	SKILL_CAST = 2,
	EFFECT = 3,
	GATHERING = 4,
	SPAWN_NPC = 5,
	CHANGE_PC_CLASS = 6,
	CHANGE_BURST = 7,
	HP_REGEN = 8,
	/// <summary>
	/// COUNT equals the number of real actions before it (1 to 8 plus NONE); add new actions above
	/// it and raise it so it stays last.
	/// </summary>
	COUNT = 9,
}
#endregion
#region Enums
public enum StageEffectEventType {
	NONE = 0,
	INTERVAL = 1,
	DETACH = 2,
}
#endregion
#region Enums
public enum StageFinishReason {
	GIVE_UP = 0,
	DEFEATED = 1,
	CLEAR = 2,
	SYSTEM_FAULT = 3,
}
#endregion
#region Enums
public enum StageFinishRewardType {
	FirstReward = 0,
	ClearReward = 1,
	BreakInReward = 2,
	InstageReward = 3,
	RewardItem = 4,
	Gathering = 5,
	SameGuild = 6,
	IncreaseEventClearReward = 7,
	WorldBossGradeReward = 8,
}
#endregion
#region Enums
public enum StageObjectKind {
	NONE = 0,
	PC = 1,
	NPC = 2,
	MONSTER = 3,
	GATHERING = 4,
	FRIEND = 5,
	ENEMY_PC = 6,
	ENEMY_NPC = 7,
	ENV_OBJECT = 8,
	BREAK_IN_FRIEND = 9,
	BREAK_IN_ENEMY_PC = 10,
	ALLY_MOB = 11,
	ALLY_ENV_OBJECT = 12,
	PET = 13,
	TOWN_NPC = 14,
	TOWN_BUILDING_NPC = 15,
	TOWN_FACTION_NPC = 16,
	TOWN_BUILDING = 17,
	TOWN_BATTLE_CANNON = 18,
	OUTPOST_PC = 19,
	OUTPOST_NPC = 20,
	RAID_BOSS = 21,
	CINEMA_DIRECTOR = 22,
	TOWN_BATTLE_GOLEM = 23,
}
#endregion
#region Enums
public enum StageType {
	/// <summary>
	/// NONE is -1 so the real stage kinds start at 0; a stage type stored as a plain integer can be
	/// negative.
	/// </summary>
	NONE = -1,
	EVENT = 0,
	GUILD = 1,
	LANDEVENT = 2,
	NORMAL = 3,
	PVP1 = 4,
	PVP3 = 5,
	RAID = 6,
	TOWER = 7,
	TUTORIAL = 8,
	TOWN = 9,
	/// <summary>
	/// Kept in place so that 10 stays reserved and later values keep their numbers.
	/// </summary>
	[Obsolete("this member must be deprecatd")]
	GUILDWAR = 10,
	STORY = 11,
	SCENARIO = 12,
	DISPATCH = 13,
	WORLDBOSS = 14,
	PRACTICE_PVP = 15,
	PRACTICE_REALTIME_PVP = 16,
	BATTLE_FIELD_1 = 17,
	PVP1_ASYNC = 18,
	PVP3_ASYNC = 19,
	RANK_ROB = 20,
	OUTPOST = 21,
	GUILD_WAR_1VS1 = 22,
	GUILD_WAR_NVSN = 23,
	EPICHERO = 24,
}
#endregion
#region Enums
public enum StatType {
	NONE = 0,
	MAX_HP = 1,
	ATK = 2,
	DEF = 3,
	DEF_PENETRATION = 4,
	CRI = 5,
	CRI_DMG_RATE = 6,
	CRI_RESISTANCE = 7,
	EVA = 8,
	PARRY = 9,
	BLK = 10,
	ACC = 11,
	RESISTANCE = 12,
	ATK_SPEED = 13,
	MV_SPEED = 14,
	CUR_HP = 15,
	MAX_RUNE = 16,
	CUR_RUNE = 17,
	STIFFEN_RATE = 18,
	IGNORE_HATE = 19,
	SKILL_DMG_RATE = 20,
	HEAL_BONUS_RATE = 21,
	RECEIVE_HEAL_BONUS_RATE = 22,
	TREASURE_CHEST = 23,
	HP_REGEN = 24,
	INCREASE_FOOD_GATHERING = 25,
	INCREASE_RESOURCE_GATHERING = 26,
	FOOD_GATHERING_SPEED = 27,
	RESOURCE_GATHERING_SPEED = 28,
	NO_DEF_RATE = 29,
	NO_DEF_RATE_RESISTANCE = 30,
	SKILL_ACC = 31,
	HATE_RATE = 32,
	HEAL_BY_DMG_RATE = 33,
	SUB_MAX_HP_REGEN = 34,
	PVP_ATK = 35,
	PVP_DEF = 36,
	TOWNBATTLE_ATK = 37,
	TOWNBATTLE_DEF = 38,
	/// <summary>
	/// MAX_COUNT is one past the highest stat (38), so it can size an array indexed by StatType;
	/// new stats go before it and it moves up with them.
	/// </summary>
	MAX_COUNT = 39,
}
#endregion
#region Enums
public enum StatValueType {
	POINT = 0,
	/// <summary>
	/// With PERMILLAGE, a stored value counts thousandths, so 150 means 15 percent.
	/// </summary>
	PERMILLAGE = 1,
}
#endregion
#region Enums
public enum StorageType {
	INVENTORY = 0,
	STORAGE = 1,
	NPC_STORAGE = 2,
	NPC_INVENTORY = 3,
}
#endregion
#region Enums
/// <summary>
/// Marked as flags and stored in one byte, so at most eight distinct bits fit; EXPLOSION | DEADBUFF
/// = 3.
/// </summary>
[Flags]
public enum SyncFlags : byte {
	NONE = 0,
	EXPLOSION = 1,
	DEADBUFF = 2,
}
#endregion
#region Enums
public enum TierChangeType {
	None = 0,
	Up = 1,
	Down = 2,
}
#endregion
#region Enums
/// <summary>
/// Three states, not a bool: ONCE is a third case besides TRUE and FALSE.
/// </summary>
public enum TodayNoMore {
	FALSE = 0,
	TRUE = 1,
	ONCE = 2,
}
#endregion
#region Enums
public enum TownBattleHistoryResultType {
	None = 0,
	Win = 1,
	Defeat = 2,
}
#endregion
#region Enums
public enum TownBattleObjectType {
	PC = 0,
	Npc = 1,
	Building = 2,
	Cannon = 3,
	Golem = 4,
	TutorialMonster = 5,
}
#endregion
#region Enums
public enum TownBattleRevengeType {
	TownBattle = 0,
	BreakInEnemy = 1,
}
#endregion
#region Enums
public enum UI_EffectType {
	NONE = 0,
	RED = 1,
	BLUE = 2,
}
#endregion
#region Classes
/// <summary>
/// Fields only: a pattern length, a default row and a table of rows, with 256 as the block size, so
/// the table can hold one row per value of a byte.
/// </summary>
[DefaultMember("Item")]
public class UnicodeSkipArray {
	private byte mPatternLength;
	private byte[] mDefault;
	private byte[][] mSkipTable;
	private const int mBlockSize = 256;
}
#endregion
#region Enums
public enum UserDeleteType {
	IN_MENU = 0,
	CHANGE_VENDOR = 1,
}
#endregion
#region Enums
public enum UserLoginType {
	NORMAL = 0,
	NEW = 1,
	RETURN = 2,
}
#endregion
#region Enums
public enum UserRankType {
	COMBAT_POWER = 1,
	COMBAT_POWER_CELESTIAL = 2,
	COMBAT_POWER_DEMONIC = 3,
	ABYSSAL_TOWER = 4,
	ABYSSAL_TOWER_CELESTIAL = 5,
	ABYSSAL_TOWER_DEMONIC = 6,
	TOWN_BATTLE_POINT = 7,
	TOWN_BATTLE_POINT_CELETIAL = 8,
	TOWN_BATTLE_POINT_DEMONIC = 9,
	PVP_1VS1_POINT = 10,
	PVP_1VS1_POINT_CELETIAL = 11,
	PVP_1VS1_POINT_DEMONIC = 12,
	PVP_3VS3_POINT = 13,
	PVP_3VS3_POINT_CELETIAL = 14,
	PVP_3VS3_POINT_DEMONIC = 15,
	WORLD_BOSS_DAMAGE_INDIVISUAL = 16,
	WORLD_BOSS_DAMAGE_INDIVISUAL_CELESTIAL = 17,
	WORLD_BOSS_DAMAGE_INDIVISUAL_DEMONIC = 18,
	WORLD_BOSS_DAMAGE_FACTION = 19,
	RANK_ROB = 20,
	GUILDWAR_POINT = 21,
	GUILDWAR_POINT_CELESTIAL = 22,
	GUILDWAR_POINT_DEMONIC = 23,
	/// <summary>
	/// MAX is one past the last rank kind (23); values start at 1, so an array sized by MAX leaves
	/// index 0 unused.
	/// </summary>
	MAX = 24,
}
#endregion
#region Enums
public enum VIPPowerType {
	NONE = 0,
	AP_MAX_ADD_COUNT = 1,
	AP_BUY_ADD_COUNT = 2,
	BUILDING_INSTANT_CONSTRUCT = 3,
	ENTER_EVENT_ADD_COUNTER = 4,
	LOGIN_REWARD_MULTIPLY = 5,
	QUEST_TOWN_XP_ADD_PERCENT = 6,
	REWARD_EXP_ADD_PERCENT = 7,
	SEARCH_INN = 8,
	SEARCH_PROVE = 9,
	SEARCH_SHOP = 10,
	STAGE_AUTO_SKILL_FREE = 11,
	TRADER_ADD_PERCENT = 12,
	TRADER_ADD_COUNT = 13,
	FLOOR_RESET_ADD_COUNT = 14,
	NOTICE_VIP_LEVEL_UP = 15,
	NOTICE_TOWN_DECO_ADDED = 16,
	DECREASE_RANDOM_QUEST_RESET_COST = 17,
	INCREASE_ITEM_AMOUNT_RATE = 18,
	ABYSSAL_TOWER_PAID_CLEAR = 19,
	INCREASE_PVP_3VS3_ENTARNCE_COUNT = 20,
	INCREASE_GLORY_POINT_PVP_1VS1 = 21,
	INCREASE_HERO_AMOUNT_RATE = 22,
	INCREASE_EVENT_KEY_MAX_REFILL_COUNT = 23,
	GIVE_DAILY_STAGE_INSTANT_CLEAR_COUPON = 24,
	INCREASE_PVP_1VS1_ENTARNCE_COUNT = 25,
	DECREASE_BUILDING_CONSTRUCT_TIME = 26,
	INCREASE_TOWNBATTLE_REWARD = 27,
	INCREASE_GLORY_POINT_PVP_3VS3 = 28,
	INCREASE_ATOWER_INSTANT_CLEAR_COUNT = 29,
	STAGE_AUTO_SKILL_UNLOCK = 30,
	INCREASE_RANKROB_MAX_REFILL_COUNT = 31,
	INCREASE_PVP1VS1_MAX_REFILL_COUNT = 32,
	REWARD_RUBIT_ADD_PERCENT = 33,
	REWARD_FOOD_ADD_PERCENT = 34,
	REWARD_RESOURCES_ADD_PERCENT = 35,
}
#endregion
#region Enums
public enum VIPPowerValueType {
	NONE = 0,
	PERCENTAGE = 1,
	ABSOLUTE = 2,
}
#endregion
#region Enums
public enum VendorType {
	GUEST = 0,
	GOOGLE = 1,
	FACEBOOK = 2,
	/// <summary>
	/// Values jump by 1000 per provider, leaving room between them; the numbers themselves identify
	/// the provider and must not be renumbered.
	/// </summary>
	PHOENIX = 1000,
	CALRARO = 2000,
	YYJ = 3000,
	RALLETIX = 4000,
}
#endregion
#region Enums
public enum VisibleType {
	HIDDEN = 0,
	VISIBLE = 1,
}
#endregion
}
