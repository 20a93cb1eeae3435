/*
 * Central table of tuning numbers, asset and sound names, colour strings and runtime switches
 * shared across the client, with no logic beyond four lazily cached layer lookups. Most members
 * are const, so their values are copied into each caller at compile time and every referencing
 * assembly must be rebuilt after a change. The static readonly arrays and plain static fields are
 * read at run time instead, and the plain statics can also be reassigned while the game runs.
 * Layer indices are resolved through Unity's LayerMask on first access and then reused. Several
 * groups of arrays are parallel and must keep equal lengths and matching order.
 */
using UnityEngine;

/// <summary>
/// Being static, the class has no instances. Its const members are not stored in it at run time at
/// all, while its static fields and arrays live here and are initialised by the time any of them is
/// first read.
/// </summary>
public static class GM2Enum
{		
	/// <summary>
	/// Kept as a float so it can go straight into a Vector3 component without a cast; at 10000
	/// units it is far larger than the other distances here, such as BOSS_APPEAR_RANGE at 10.
	/// </summary>
	public const float	HIDE_POS = 10000.0f;
	public const float	DUMMY_BURST_DURATION = 10f;
	public const int	PARTY_SETTING_MAX_COUNT = 1;
	public const int	ARTIFACT_ACTIVATE_FX_1_GRADE = 3;
	public const int	ARTIFACT_ACTIVATE_FX_2_GRADE = 4;
	public const int	MIN_SET_REPLACE_GRADE = 2;
	/// <summary>
	/// Seconds by its name, so 300 is five minutes; it is a float, unlike the int 300 in
	/// MYRANK_INTERVAL_TIMESECOND further down.
	/// </summary>
	public const float	MAX_SERVER_ANSWER_WAIT_SECOND = 300f;
	public const float	PCCLASS_FILE_VERSION = 0.1f;
	public const int	ASK_NPC_DISMISS_COUNT = 4;
	public const int	PCCLASS_MAX_SETEFFECT = 3;
	/// <summary>
	/// Eight nines, 99,999,999, is well below int.MaxValue (2,147,483,647), so even the sum of two
	/// capped amounts, 199,999,998, still fits in an int. MAX_MAGICSTONE uses the same cap but is a
	/// separate constant, so raising one does not raise the other.
	/// </summary>
	public const int	MAX_RUBIT = 99999999;
	public const int	MAX_MAGICSTONE = 99999999;
	public const int	SPECIAL_STAR = 5;
	/// <summary>
	/// Hours of the day as plain integers in the 0 to 23 range: RESET_HOUR is 3, SHOP_RESET_HOUR is
	/// 0 and RANK_ROB_ACCOUNT_HOUR further down is 23. Which clock or time zone they refer to is
	/// decided by the code that reads them, not here.
	/// </summary>
	public const int	RESET_HOUR = 3;
	public const int	SHOP_RESET_HOUR = 0;
	public const int	MAX_SHOP_MAGIC_STONE_SLOT = 3;
	/// <summary>
	/// Separate members even where the values match, such as DISPATCH_NPC_SLOT and
	/// ABYSSALTOWER_NPC_SLOT both at 5, so retuning one mode's slot count leaves the others
	/// unchanged.
	/// </summary>
	public const int	TOWNBATTLE_NPC_SLOT = 9;
	public const int	NORMAL_NPC_SLOT = 3;
	public const int	DISPATCH_NPC_SLOT = 5;
	public const int	ABYSSALTOWER_NPC_SLOT = 5;
	public const int	MAX_STAGE_LOAD_NPC_SLOT = 4;
	public const int	MAX_SKILL_SLOT_COUNT = 5;
	/// <summary>
	/// An integer, whereas PLAYER_MOVE_SPEED_FACTOR near the end of the class is a mutable float
	/// starting at 1.0; any arithmetic mixing the two is done in float.
	/// </summary>
	public const int	DEFAULT_MOVE_SPEED = 450;
	public const float	RETURN_CHAIN_SKILL_SLOT_ADD_TIME = 1f;
	public const float	RETURN_EVENT_CHAIN_SKILL_SLOT_TIME = 2f;
	public const float	CONST_AI_TARGET_CHANGE_TIME = 3f;
	public const int	DEFAULT_COMBO_STIFF_PROB = 100;
	public const int	DEFAULT_SKILL_STIFF_PROB = 100;
	public const int	DEFAULT_BURST_STIFF_PROB = 100;
	/// <summary>
	/// The three avoidance constants step down from 99 to 50 to 10. They are distinct values, so
	/// code that tests for one of them by equality needs the exact number.
	/// </summary>
	public const int	CONST_AVOIDANCE_NONE = 99;
	public const int	CONST_AVOIDANCE_NORMAL = 50;
	public const int	CONST_AVOIDANCE_NOPUSH = 10;
	public const float	DEFAULT_BOUND_SIZE = 0.5f;
	/// <summary>
	/// Typed as byte rather than int, so it fits directly into byte fields and parameters;
	/// comparing it with an int widens it without a cast.
	/// </summary>
	public const byte	BOOSTSKILL_ACTIVE_GRADE = 3;
	public const int	MAX_LOADING_IMAGE_COUNT = 1;
	public const float	BOSS_WAIT_SKILL_TIME = 3f;
	public const float	FADE_AWAY_SKILL_SLOT_TIME = 0.2f;
	public const int	CHECK_NEWFRIEND_MARK_COOLTIME = 30;
	public const float	BOSS_APPEAR_RANGE = 10f;
	/// <summary>
	/// The only negative limit among the count and grade constants. At -100 it cannot be confused
	/// by equality with INVALID_VALUE, which is -1.
	/// </summary>
	public const int	LIMIT_LAND_GRADE_NPC = -100;
	public const int	MAX_ACHIEVEMENT_TROPHY_COUNT = 3;
	public const int	MAX_ABYSSAL_SCROLL_INDEX = 44;
	public const int	SYSTEMMESSAGE_BG_HEIGHT = 46;
	public const int	ENTER_EVENT_SPOT_KEY_COST = 1;
	public const int	NPC_ATTRIBUTE_GRADE_TEMP = 1;
	public const float	DEFAULT_CAMERA_FOV = 35f;
	public const int	SIGNATURE_SKILL_COUNT = 1;
	public const int	MAX_PC_PVPDEFENCE_DECK_COUNT = 3;
	public const int	MAX_NPC_PVPDEFENCE_DECK_COUNT = 10;
	public const int	PARTY_DISPATCH_TOP_SLOT_COUNT = 2;
	public const int	PARTY_DISPATCH_MIDDLE_SLOT_COUNT = 3;
	public const int	PARTY_TOWNBATTLE_CLASS_SLOT_COUNT = 3;
	public const int	PARTY_TOWNBATTLE_MIDDLE_SLOT_COUNT = 10;
	public const int	PARTY_TOWNBATTLE_EMPTY_COUNT = 10;
	public const int	PARTY_TOWNBATTLE_BOTTOM_SLOT_COUNT = 5;
	public const int	PARTY_EMPTY_COUNT = 5;
	public const int	MAX_DEFENSESPOT_SLOT = 3;
	public const int	MAX_PARTY_EMPTY_PC_SLOT_COUNT = 3;
	public const int	MAX_PARTY_EMPTY_NPC_SLOT_COUNT = 5;
	public const int	MAX_PARTY_EMPTY_FRIEND_SLOT_COUNT = 1;
	public const int	NPC_DETERMINE_REQUIRE_COUNT = 1;
	public const int	SKILL_DETERMINE_REQUIRE_COUNT = 1;
	public const int	CONNECT_TIME_REWARD_TABLEID = 1;
	public const int	DEFAULT_SLOT_LABEL_FONT_SIZE = 20;
	public const int	MAXLEVEL_SLOT_LABEL_FONT_SIZE = 18;
	public const int	CHECK_DEFAULT_NORMAL_SPOT_INDEX = 1;
	public const int	EVALUATION_MAX_STAR_SCORE = 5;
	/// <summary>
	/// Per-thousand scale: a rate of 250 divided by this 1000 gives 0.25, i.e. 25 percent. Integer
	/// division of 250 by 1000 yields 0, so a conversion to float is needed before dividing.
	/// </summary>
	public const int	MAX_PERMILLAGE = 1000;
	/// <summary>
	/// Fractional factors with NEAR (0.3) below FAR (0.8) below MOVE (0.9), and HEAL_TARGET_RANGE
	/// between them at 0.5. The two search ranges that follow are larger values of 2 and 15 rather
	/// than fractions.
	/// </summary>
	public const float	AI_PARAM_ATTACK_RANGE_MOVE = 0.9f;
	public const float	AI_PARAM_ATTACK_RANGE_FAR = 0.8f;
	public const float	AI_PARAM_ATTACK_RANGE_NEAR = 0.3f;
	public const float	AI_PARAM_HEAL_TARGET_RANGE = 0.5f;
	public const float	AI_PARAM_ATTACKED_BY_SEARCH_RANGE = 2f;
	public const float	AI_PARAM_AUTO_SKILL_TARGET_SEARCH_RANGE = 15f;
	public const int	TOWNABTTLE_SPAWN_MIN_DESTROY_RATE = 10;
	/// <summary>
	/// No unit is in these names. GUILDHELPLISTREQ, GUILDWANTJOINLISTREQ and GUILDRANKLISTREQ are
	/// all 0 while the friend entries are 180 and 300, so code reading them must handle a zero
	/// value.
	/// </summary>
	public const int	FRIENDLISTREQ = 180;
	public const int	APPROVALWAITLISTREQ = 180;
	public const int	RECOMMENDFRIENDLISTREQ = 300;
	public const int	GUILDHELPLISTREQ = 0;
	public const int	GUILDWANTJOINLISTREQ = 0;
	public const int	GUILDRANKLISTREQ = 0;
	public const int	RANKLIST_REQ = 5;
	/// <summary>
	/// Seconds by its name: 900 is fifteen minutes. REFRESH_TOWN_PCDATA_LIST_SECOND holds the same
	/// number but is a separate constant.
	/// </summary>
	public const int	ENTER_STAGE_REFRESH_FRIEND_LIST_SECOND = 900;
	public const int	REFRESH_TOWN_PCDATA_LIST_SECOND = 900;
	public const int	UPDATESKYISLEUPDATEREQ = 60;
	public const int	LAND_LEVEL_DOWN_EFFECT_PLAY_SECOND = 3;
	public const int	FRIENDSHIP_RANK_UPDATE_REQ = 180;
	public const int	MAX_VOICE_CHAT_SECOND_TIME = 55;
	public const int	LAND_EVENTHELP_LIST_REQ = 120;
	public const int	CHAT_SERVER_CONNECT_STATE_SECOND = 5;
	public const float	VIDEO_WAIT_SKIP_SEC = 5f;
	public const float	MINI_CHAT_DISAPPEAR_TIME = 3f;
	public const float	TOWNMAP_CAMERA_MOVE_TIME = 0.5f;
	public const int	PVP_DEFAULT_COUNT = 1;
	public const float	TOWNLOBBYUI_DELAY_TIME = 0.5f;
	public const float	HIDE_TOWNLOBBYUI_TIME = 20f;
	public const float	COMBATPOWER_PANEL_ALPHA_DURATION = 0.2f;
	public const float	COMBATPOWER_LABEL_DURATION = 1f;
	public const float	COMBATPOWER_WIDGET_ALPHA_DURATION = 0.8f;
	public const float	CONST_SUMMON_FRONT_POSITION = 2f;
	public const float	CONST_SUMMON_FRONT_RANDOM_RANGE = 0.5f;
	public const float	CONST_SUMMON_REAR_POSITION = 1f;
	public const float	CONST_SUMMON_REAR_RANDOM_RANGE = 1f;
	public const float	DEATH_FLY_DISTANCE_MIN = 1.5f;
	public const float	DEATH_FLY_DISTANCE_MAX = 2.5f;
	public const float	DEATH_FLY_DURATION = 0.5f;
	public const int	CONST_MONSTER_AI_SKILL_AVAILABLE_PROB = 40;
	public const int	MAX_BURST_POINT = 100;
	public const float	NORMAL_DASH_SEARCH_DISTANCE = 8f;
	public const float	BURST_DASH_TARGET_DISTANCE = 1.5f;
	public const float	BURST_DASH_SPEED = 15f;
	public const int	POWERUP_STAT_ARROW_Y = 50;
	public const int	POWERUP_SUBSTAT_ARROW_Y = 30;
	public const float	POWERUP_EFFECT_ENDTIME = 2f;
	public const float	POWERUP_EFFECT_DELAYTIME = 0.25f;
	/// <summary>
	/// Minutes by its name: 720 is twelve hours. Converting to seconds (720 × 60 = 43,200) or
	/// milliseconds (43,200,000) still fits in an int.
	/// </summary>
	public const int	VALID_MINUTES_OF_IP_INFOMATION_FROM_RECV = 720;
	public const float	AI_SUMMON_NPC_AT_LEAST_REMAIN_TIME = 5f;
	public const int	MAX_STAGE_CLEAR_LEVEL = 3;
	public const float	IN_SIGHT_DIALOG_DURATION = 60f;
	public const float	SHOW_DIALOG_DISTANCE = 5.5f;
	public const float	PAGE_AREA_FORWARD = -750f;
	public const float	PLAYER_DEATH_TIME_SCALE = 0.25f;
	public const float	PLAYER_DEATH_SLOW_DURATION = 0.75f;
	public const float	LEVEL_SLIDER_TIME = 0.5f;
	public const float	LEVEL_UP_SLIDER_TIME = 1f;
	public const float	EQUIP_LEVEL_UP_SLIDER_TIME = 0.8f;
	public const int	ABYSSAL_BOSS_FLOOR = 5;
	/// <summary>
	/// 300 seconds, the same five minutes as MAX_SERVER_ANSWER_WAIT_SECOND, but an int rather than
	/// a float.
	/// </summary>
	public const int	MYRANK_INTERVAL_TIMESECOND = 300;
	public const float	FINISH_STAGE_DELAYTIME = 1f;
	public const float	DISPATCH_REWARD_TIME = 0.15f;
	public const float	DISPATCH_REWARDS_TIME = 0.45f;
	public const int	ABYSSALTOWER_START_DUMMYCOUNT = 2;
	public const int	DEFAULT_TIER = 1;
	public const int	CLASS_EXCHANGE_COUNT = 1;
	public const int	MAX_FEED_FX_COUNT = 6;
	/// <summary>
	/// Resource names from here on mostly follow a GROUP@NAME pattern, with prefixes such as
	/// OBJ_ENV, UI_EFFECT, ETC_FX, ICON_ITEM and IMG_UI before the @. Names without an @, like NONE
	/// or RUBIT_01, are plain keys. These are exact text, case included, so a renamed asset needs
	/// the string here updated to match.
	/// </summary>
	public const string	TOMBSTONE_MESH_NAME = "OBJ_ENV@TOMBSTONE_001";
	public const string	NONE = "NONE";
	/// <summary>
	/// Cost keys are plain strings without the @ group form, each ending in a _01 suffix.
	/// </summary>
	public const string	RUBIT = "RUBIT_01";
	public const string	MAGICSTONE = "MAGICSTONE_01";
	public const string	COSTAP = "AP_01";
	public const string	COST_PVP_1VS1 = "REALTIME_1VS1_KEY_01";
	public const string	COST_PVP_3VS3 = "REALTIME_3VS3_KEY_01";
	public const string	COST_TOWNBATTLE = "TOWNBATTLE_KEY_01";
	/// <summary>
	/// Declared as short; 1 and 2 are the only town table ids fixed in this class, and a short
	/// widens to int implicitly when compared with int ids.
	/// </summary>
	public const short	CELESTIAL_BASIC_TOWN_TABLE_ID = 1;
	public const short	DEMONIC_BASIC_TOWN_TABLE_ID = 2;
	public const int	GUILD_CREATE_INIT_LEVEL = 1;
	public const int	LEVELUP_CUT_SCENE_SLOT_MAX = 5;
	public const int	MAX_ABYSSAL_POOL_COUNT = 5;
	public const float	BUILDING_HARVEST_SECOND = 60f;
	public const int	NORMAL_BOSS_HP_WIDTH = 386;
	public const int	WORLD_BOSS_HP_WIDTH = 600;
	public const int	UI_EMOTICON_LINECOUNT = 4;
	public const float	SHOW_EMOTICON_TIME = 2f;
	public const int	BUILDING_CONSTRUCT_LINE_COUNT = 3;
	public const int	Default_Restore_Cost_Food = 1;
	public const int	Default_Restore_Cost_Resources = 1;
	public const int	COMMON_DURATION_7DAYS = 7;
	public const int	EVENT_QUEST_DURATION_7DAYS = 21;
	public const int	AVAILABLE_SEND_CHAT_REMAIN_TIME = 2;
	public const float	ADDITIONAL_TRY_HARVEST_ACTION_DISTANCE = 2f;
	public const float	ANIMATION_UPDATE_TIME = 0.03f;
	/// <summary>
	/// Composite format strings with one {0} slot and no padding: string.Format(ITEM_RARITY_FORMAT,
	/// 5) gives CODE_COMMON_TEXT_ITEM_RARITY_5, and 12 gives ..._12. Calling string.Format with no
	/// argument for the slot throws a FormatException.
	/// </summary>
	public const string	FRAGMENT_TITLE_FORMAT = "FRAGMENT_CONTENT_TITLE_{0}";
	public const string	BOOK_TITLE_FORMAT = "CODE_CLASS_BOOK_{0}";
	public const string	ITEM_RARITY_FORMAT = "CODE_COMMON_TEXT_ITEM_RARITY_{0}";
	public const string	MEMBERSHIP_TITLE_FORMAT = "CODE_MEMBERSHIP_TITLE_{0}";
	public const string	MEMBERSHIP_DESC_FORMAT = "CODE_MEMBERSHIP_DESC_{0}";
	public const string	MEMBERSHIP_BENEFIT_FORMAT = "CODE_MEMBERSHIP_BENEFIT_{0}";
	public const string	SHOP_TYPE_FORMAT = "CODE_SHOP_TYPE_{0}";
	public const string	SHOP_CATEGORY_FORMAT = "CODE_SHOP_CATEGORY_{0}";
	/// <summary>
	/// Three box tiers map to the LV01, LV02 and LV03 meshes, and all three share one animator
	/// name, RESULT_BOX_ANIMATOR_NAME.
	/// </summary>
	public const string	RESULT_BOX_BRONZE_MESH_NAME = "OBJ_ITEMBOX@ITEMBOX_LV01";
	public const string	RESULT_BOX_SILVER_MESH_NAME = "OBJ_ITEMBOX@ITEMBOX_LV02";
	public const string	RESULT_BOX_GOLD_MESH_NAME = "OBJ_ITEMBOX@ITEMBOX_LV03";
	public const string	RESULT_BOX_ANIMATOR_NAME = "ANIMATOR_CONTROLLER@RESULTBOX";
	/// <summary>
	/// The bronze and silver open effects hold the identical string, so both tiers play the same
	/// effect; giving bronze its own effect means changing only this line.
	/// </summary>
	public const string	RESULT_BOX_BRONZE_EFFECT_NAME = "UI_EFFECT@BOX_OPEN_SILVER_02";
	public const string	RESULT_BOX_SILVER_EFFECT_NAME = "UI_EFFECT@BOX_OPEN_SILVER_02";
	public const string	RESULT_BOX_GOLD_EFFECT_NAME = "UI_EFFECT@BOX_OPEN_GOLD_02";
	/// <summary>
	/// Only silver and gold have slot background effects; there is no bronze counterpart in this
	/// class.
	/// </summary>
	public const string	RESULT_BOX_SILVER_SLOT_BACKGROUND_EFFECT_NAME = "UI_EFFECT@BOX_BG_01_SILVER";
	public const string	RESULT_BOX_GOLD_SLOT_BACKGROUND_EFFECT_NAME = "UI_EFFECT@BOX_BG_01_GOLD";
	public const string	PARTY_SETTING_ARROW_UP = "ICON_ARROW_YES";
	public const string	PARTY_SETTING_ARROW_DOWN = "ICON_ARROW_NO";
	public const string	TOWN_PLATFORM_AOS_ICON = "ICON_SYSTEM@ICON_CONTROLLER";
	public const string	TOWN_PLATFORM_IOS_ICON = "ICON_SYSTEM@ICON_GAMECENTER";
	public const string	STAR_SILVER = "IMG_STAR_G0_001";
	public const string	STAR_YELLOW = "IMG_STAR_001";
	public const string	STAR_PURPLE = "IMG_STAR_G3_001";
	public const string	STAR_RED = "IMG_STAR_G6_001";
	public const string	SLOT_PLUS_ICON = "IMG_UI@PLUS_001";
	public const string	ACTION_BUTTON_ATTACK = "BUTTON_ACTION_ICON_BATTLE_001";
	public const string	ACTION_BUTTON_HARVEST = "BUTTON_ACTION_ICON_GATHERING_001";
	public const string	COMPLETE_ACHIEVE_NAME = "IMG_TROPHY_001";
	public const string	NONE_COMPLETE_ACHIEVE_NAME = "IMG_TROPHY_BG_001";
	public const string	NONE_ACHIEVE_NAME = "IMG_TROPHYMASTER_BG_001";
	public const string	BRONZE_ACHIEVE_NAME = "IMG_TROPHYMASTER_BRONZE_001";
	public const string	GOLD_ACHIEVE_NAME = "IMG_TROPHYMASTER_GOLD_001";
	public const string	SILVER_ACHIEVE_NAME = "IMG_TROPHYMASTER_SILVER_001";
	public const string	STAR_SPRITE_NAME = "IMG_STAGE_STAR_S_002";
	public const string	EMPTY_STAR_SPRITE_NAME = "IMG_STAGE_STAR_S_001";
	/// <summary>
	/// LEVEL_UP_RIBBON_NAME, CUTSCENE_LEVEL_UP and CUTSCENE_GUILD_LEVEL_UP hold the same text, as
	/// do GRADE_UP_RIBBON_NAME and CUTSCENE_GRADE_UP. They are independent constants, so editing
	/// one leaves the others pointing at the old asset.
	/// </summary>
	public const string	LEVEL_UP_RIBBON_NAME = "IMG_UI@IMG_LEVELUP_LABEL_001";
	public const string	GRADE_UP_RIBBON_NAME = "IMG_UI@IMG_GRADEUP_LABEL_001";
	public const string	TOWNMAP_SITE_SLOT_BUILD = "BUTTON_VILLAGEMAP_BUILD_001";
	public const string	TOWNMAP_SITE_SLOT_BUILD_DISABLE = "BUTTON_VILLAGEMAP_BUILD_DISABLE";
	public const string	TOWNMAP_SITE_SUB_SLOT_BUILD = "BUTTON_VILLAGEMAP_GUARDTOWER_001";
	public const string	TOWNMAP_SITE_SUB_SLOT_BUILD_DISABLE = "BUTTON_VILLAGEMAP_GUARDTOWER_DISABLE";
	public const string	TOWNMAP_DEFENCE_SPOT_DECAL_NAME = "ETC_FX@GUARD_AREA_decal";
	public const string	ITEM_SLOT_PLUS = "IMG_STREE_PLUS_001";
	public const string	UI_DESELECT_TAB = "IMG_HORIZONTAL_TAB_DEFAULT_001";
	public const string	UI_DISABLE_TAB = "IMG_HORIZONTAL_TAB_DISABLE_001";
	public const string	UI_PP_ICON = "GAUGE_PP_ICON_001";
	public const string	UI_AP_ICON = "GAUGE_AP_ICON_001";
	public const string	WORLD_BOSS_HP_FX_NAME = "UI_EFFECT@WORLD_BOSS_HP_01";
	public const string	BUTTON_NGUI_FOCUS = "UI_EFFECT@NGUI_FOCUS";
	public const string	BUTTON_NGUI_SLIDE = "UI_EFFECT@NGUI_SLIDE";
	public const string	EFFECT_ABYSSAL_STONE = "UI_EFFECT@JEWEL_05";
	public const string	EFFECT_ACTION_BUTTON_CHANGE = "UI_EFFECT@Change_01";
	public const string	EFFECT_ENEMY_INFO_TARGET = "UI_EFFECT@Targeting_2";
	public const string	BUTTON_DRAWER_OPEN = "BUTTON_ARROW_004";
	public const string	BUTTON_DRAWER_CLOSE = "BUTTON_ARROW_005";
	public const string	ICON_ABYSSAL_STOEN_ENABLE = "IMG_INFINITY_STONE_001";
	public const string	ICON_ABYSSAL_STOEN_DISABLE = "IMG_INFINITY_STONE_EMPTY_001";
	/// <summary>
	/// string.Format(COMMON_IMAGE_FONT_NUMBER_FORMAT, 7) gives FONT_N_7. A multi-digit number such
	/// as 12 gives FONT_N_12, one name rather than one per digit, so per-digit sprites require
	/// formatting each digit separately.
	/// </summary>
	public const string	COMMON_IMAGE_FONT_NUMBER_FORMAT = "FONT_N_{0}";
	public const string	COMMON_IMAGE_FONT_X = "FONT_A_S_X";
	public const string	COMMON_IMAGE_FONT_COLON = "FONT_S_COLON";
	/// <summary>
	/// For grade 3 this yields IMG_UI@IMG_JEWEL_G3; the number is inserted without padding.
	/// </summary>
	public const string	ETHEREAL_JEWEL_FORMAT = "IMG_UI@IMG_JEWEL_G{0}";
	public const string	CUTSCENE_LEVEL_UP = "IMG_UI@IMG_LEVELUP_LABEL_001";
	public const string	CUTSCENE_GUILD_LEVEL_UP = "IMG_UI@IMG_LEVELUP_LABEL_001";
	public const string	CUTSCENE_GRADE_UP = "IMG_UI@IMG_GRADEUP_LABEL_001";
	public const string	CUTSCENE_TOWN_LEVEL_UP = "IMG_UI@IMG_LEVELUP_LABEL_002";
	public const string	CUTSCENE_PCSKILL_LEVEL_UP = "IMG_UI@IMG_LEVELUP_LABEL_003";
	public const string	CUTSCENE_GUILD_SKILL_LEVEL_UP = "IMG_UI@IMG_LEVELUP_LABEL_003";
	public const string	CUTSCENE_VIP_LEVEL_UP = "IMG_UI@IMG_LEVELUP_LABEL_004";
	public const string	SKYISLE_LAND_HELP_ICON = "ICON_HELP_CALL";
	public const string	DEFAULT_SKILL_EVENT_BLOCK = "ICON_SKILL@EVENT_BLOCK";
	public const string	DEFAULT_SKILL_EVENT_EVADE = "ICON_SKILL@EVENT_EVADE";
	public const string	DEFAULT_SKILL_EVENT_PARRY = "ICON_SKILL@EVENT_PARRY";
	public const string	NPC_SOULSTONE_ICON = "ICON_SOULSTONE";
	public const string	TOPBARCOST_AP = "GAUGE_AP_BAR_001";
	public const string	TOPBARCOST_EVENTKEY = "GAUGE_COMMON_BAR_003";
	/// <summary>
	/// Six attribute backgrounds, NONE plus five named ones, each spelled with ATTRI in the asset
	/// text while the constant names say ATTRIBUTE.
	/// </summary>
	public const string	ICON_BG_ATTRIBUTE_NONE = "ICON_BG_ATTRI_NONE";
	public const string	ICON_BG_ATTRIBUTE_WOOD = "ICON_BG_ATTRI_WOOD";
	public const string	ICON_BG_ATTRIBUTE_WATER = "ICON_BG_ATTRI_WATER";
	public const string	ICON_BG_ATTRIBUTE_FIRE = "ICON_BG_ATTRI_FIRE";
	public const string	ICON_BG_ATTRIBUTE_DEMONIC = "ICON_BG_ATTRI_DEMONIC";
	public const string	ICON_BG_ATTRIBUTE_CELESTIAL = "ICON_BG_ATTRI_CELESTIAL";
	public const string	POINT_ICON_PVP_1VS1 = "ICON_ITEM@POINT_PVP_1VS1";
	public const string	POINT_ICON_PVP_3VS3 = "ICON_ITEM@POINT_PVP_3VS3";
	public const string	POINT_ICON_PVP_TOWNBATTLE = "ICON_ITEM@POINT_PVP_TOWN";
	public const string	POINT_ICON_BATTLEFIELD = "ICON_ITEM@POINT_OCCUPY_02";
	public const string	POINT_ICON_COMBATPOWER = "ICON_ITEM@POINT_COMBAT_01";
	public const string	POINT_ICON_GUILD_COMBATPOWER = "ICON_ITEM@POINT_GUILD_CP_01";
	public const string	POINT_ICON_GUILD_WAR = "ICON_ITEM@POINT_GUILD_BT_01";
	public const string	SYSTEM_FACEBOOK_ICON = "ICON_SYSTEM@FACEBOOK";
	public const string	TOWNBATTLE_STAR_ICON = "IMG_UI@IMG_STAGE_STAR_002";
	public const string	HARVEST_FOOD_ICON = "ICON_ITEM@FOOD_01";
	public const string	HARVEST_RESOURCE_ICON = "ICON_ITEM@RESOURCES_01";
	public const string	HONOR_BUFF_REPRESENTATIVE_ICON = "ICON_SKILL@HONOR_TITLE_01";
	public const string	DAMAGE_METER_RANK_UP_FX = "UI_EFFECT@NGUI_BlueDragon_Damage";
	public const string	WEEKLY_LOGIN_BONUS_RARE_FX = "UI_EFFECT@BUTTON_GLOW_17";
	public const string	WEEKLY_LOGIN_BONUS_RECEIVE_FX = "UI_EFFECT@FOCUS_NoLine";
	public const string	TOPBAR_RETURN_FX = "UI_EFFECT@arrow";
	public const string	GATHERING_FX_NAME = "ETC_FX@Harvest";
	public const string	ARTIFACT_WHITEOUT_FX = "ETC_FX@Gacha_Turn_01";
	public const string	ARTIFACT_CARD_SHAKE_FX = "ETC_FX@Gacha_Turn_02";
	public const string	ARTIFACT_ACTIVE_ONE_RESULT = "UI_EFFECT@ARTIFACT_ONE_RESULT_SPLIT_PREV_EFFECT";
	public const string	LAND_LEVEL_DOWN_FX = "UI_EFFECT@LEVEL_DOWN_00";
	public const string	LAND_CRACK_FX = "OBJ_EFFECT@CRACK_MESH";
	public const string	LAND_EVENT_FX = "OBJ_EFFECT@EVENT_Smoke_UI";
	public const string	LAND_SHIELD_FX = "OBJ_EFFECT@SHIELD01";
	public const string	CURRENT_FLOOR_ABYSSAL_TOWER_FX = "OBJ_EFFECT@DUNGEON_RING";
	public const string	PAYMENT_BUTTON_FRONT_FX = "UI_EFFECT@BUTTON_CASH_front";
	public const string	PAYMENT_BUTTON_BACK_FX = "UI_EFFECT@BUTTON_CASH_back";
	public const string	SALE_MARK_FRONT_FX = "UI_EFFECT@Shop_01";
	public const string	SALE_MARK_BACK_FX = "UI_EFFECT@Shop_02";
	public const string	FULL_AUTO_FX_NAME = "UI_EFFECT@BUTTON_GLOW_09";
	public const string	SEMI_AUTO_FX_NAME = "UI_EFFECT@AutoPlayFX";
	/// <summary>
	/// Same string as SEMI_AUTO_FX_NAME just above, so both uses load one effect.
	/// </summary>
	public const string	ACTIVATE_COMMAND_BUTTON_FX_NAME = "UI_EFFECT@AutoPlayFX";
	public const string	BURST_READY_FX_NAME = "UI_EFFECT@BURST_READY";
	public const string	STAGE_DROP_RUBIT_FX_NAME = "ETC_FX@STAGE_DROP_RUBIT_BOSS";
	public const string	DASH_EFFECT = "ETC_FX@COM_DASH_G1";
	public const string	OPEN_SITE_BUY = "UI_EFFECT@OPEN_SITE_BUY";
	public const string	SPAWN_EFFECT = "ETC_FX@SpawnPOP";
	public const string	SKILL_CASTING_EFFECT = "ETC_FX@003_SkillCast";
	public const string	CREATE_PC_BACKGROUND = "UI_EFFECT@Stars_01";
	/// <summary>
	/// CLASS_CHANGE_FX_NAME, NPC_SPAWN_FX_NAME and PROTECT_EFFECT all hold ETC_FX@JobChange01, and
	/// NPC_DESPAWN_FX_NAME matches WARP_WING_EFFECT. An asset rename has to be applied to every one
	/// of them.
	/// </summary>
	public const string	CLASS_CHANGE_FX_NAME = "ETC_FX@JobChange01";
	public const string	NPC_SPAWN_FX_NAME = "ETC_FX@JobChange01";
	public const string	NPC_DESPAWN_FX_NAME = "ETC_FX@PC_F_COM_WARP_end";
	public const string	HIT_COLOR_FX_NAME = "ETC_FX@HIT_ADD_COLOR";
	/// <summary>
	/// Celestial and demonic variants come in pairs for burst start, burst end and
	/// character-creation wings. The demonic asset names add a numeric suffix where the celestial
	/// ones do not.
	/// </summary>
	public const string	BURST_MODE_START_FX_NAME_CELECIAL = "ETC_FX@Wing_ON";
	public const string	BURST_MODE_START_FX_NAME_DEMONIC = "ETC_FX@Wing_ON_2";
	public const string	BURST_MODE_END_FX_NAME_CELECIAL = "ETC_FX@Wing_OFF2";
	public const string	BURST_MODE_END_FX_NAME_DEMONIC = "ETC_FX@Wing_OFF3";
	public const string	CREATE_PC_WING_FX_NAME_CELECIAL = "ETC_FX@Wing_CreatePc_ON";
	public const string	CREATE_PC_WING_FX_NAME_DEMONIC = "ETC_FX@Wing_CreatePc_ON_2";
	public const string	AUTO_PLAY_BUFF_ICON_NAME = "ICON_SKILL@AUTO_PLAY";
	public const string	UI_FOUCS_TOUCH_GUIDE_FX_NAME = "UI_EFFECT@TUTORIAL_FOCUS_01";
	public const string	UI_HOLD_FOUCS_FX_NAME = "UI_EFFECT@TUTORIAL_FOCUS_01_HOLD";
	public const string	UI_FOUCS_HIGHLIGHT_FX_NAME = "UI_EFFECT@TUTORIAL_FOCUS_HIGHLIGHT";
	public const string	UI_FOUCS_GUIDE_FX_NAME = "UI_EFFECT@TUTORIAL_FOCUS_04";
	public const string	ENVBOX_FX_NAME = "UI_EFFECT@ENVBOX";
	public const string	ITEM_GET_FX_NAME = "UI_EFFECT@GET_01";
	public const string	NPC_TARGET_FX_NAME = "ETC_FX@NPC_Targeting01";
	public const string	BUTTON_SLIDE_ROUND = "UI_EFFECT@BUTTON_GLOW_12";
	public const string	ITEM_LEVEL_UP_CHANGE = "UI_EFFECT@ICON_SKILL_M01";
	public const string	ITEM_LEVEL_UP_ING = "UI_EFFECT@ITEM_LEVEL_UP_ING";
	public const string	ITEM_LEVEL_UP_SUCCESS = "UI_EFFECT@ITEM_LEVEL_UP_SUCCESS";
	public const string	ITEM_LEVEL_UP_FAIL = "UI_EFFECT@ITEM_LEVEL_UP_FAIL";
	public const string	ITEM_CHAIN_LEVEL_UP_SUCCESS = "UI_EFFECT@ITEM_CHAIN_LEVEL_UP_SUCCESS";
	public const string	ITEM_SUBSTAT_LOCK = "UI_EFFECT@POWERSTONE_LOCK";
	public const string	ITEM_SUBSTAT_UNLOCK = "UI_EFFECT@POWERSTONE_UNLOCK";
	public const string	ITEM_SET_ACTIVATE = "UI_EFFECT@BUTTON_GLOW_04_SMALL";
	public const string	LAND_SET_ACTIVATE = "UI_EFFECT@BUTTON_GLOW_04";
	public const string	LAND_SET_ACTIVATE_LOOP = "UI_EFFECT@BUTTON_GLOW_05";
	/// <summary>
	/// LAND_TIMER_NAME, WARP_INDICATOR_EFFECT and GRADEUP_STAR_FLARE all name
	/// UI_EFFECT@FlareSmall_01.
	/// </summary>
	public const string	LAND_TIMER_NAME = "UI_EFFECT@FlareSmall_01";
	public const string	UI_ACTIVATE_SUMMON_FX_NAME = "UI_EFFECT@BUTTON_GLOW_10";
	public const string	UI_NPC_SIGNATURE_SKILL_ENABLE_FX_NAME = "UI_EFFECT@H_SKILL_ENABLE";
	public const string	UI_SKILL_ENABLE_FX_NAME = "UI_EFFECT@SKILL_ENABLE";
	public const string	WARP_ACTIVE_EFFECT = "ETC_FX@PC_F_COM_WARP_ok";
	public const string	WARP_INACTIVE_EFFECT = "ETC_FX@PC_F_COM_WARP_not";
	public const string	WARP_WING_EFFECT = "ETC_FX@PC_F_COM_WARP_end";
	public const string	WARP_INDICATOR_EFFECT = "UI_EFFECT@FlareSmall_01";
	public const string	PROTECT_EFFECT = "ETC_FX@JobChange01";
	public const string	TOWNBATTLE_RESULT_BUILDING_DESTROY = "UI_EFFECT@BUILDING_DESTROY";
	public const string	PICKING_POSITION_EFFECT = "ETC_FX@Ground_Touch_01";
	public const string	BOX_OPENING_READY = "UI_EFFECT@STAR_BOX_BG_01";
	public const string	BOX_OPENING = "UI_EFFECT@STAR_BOX_OPEN_01";
	public const string	SOULSTONE_EFFECT = "UI_EFFECT@FOCUS_2";
	public const string	BUILDING_COMPLETE_EFFECT = "UI_EFFECT@TUTORIAL_FOCUS_COMPLETE";
	public const string	PVP_START_EFFECT = "LOCALIZATION@START_01";
	public const string	BATTLEFIELD_SCORE_BLUE_FX = "UI_EFFECT@BattleField_Point_blue";
	public const string	BATTLEFIELD_SCORE_RED_FX = "UI_EFFECT@BattleField_Point_red";
	public const string	UI_GACHA_FREE_BUTTON_FX = "UI_EFFECT@BUTTON_GLOW_19";
	public const string	FOCUS_NAME = "UI_EFFECT@FOCUS";
	public const string	SCENARIO_CLEAR = "UI_EFFECT@FOCUS_3";
	/// <summary>
	/// NPC_RETIRE, LAND_DISSOLVE and UI_MARKET_STORE_REFRESH share one effect name.
	/// UI_BUILDING_STEPUP and UI_BUILDING_RESTORE likewise share one, as do
	/// UI_CLASS_RESULT_INFO_LEVEL_UP and UI_GATHERING_RESULT_EFFECT.
	/// </summary>
	public const string	NPC_RETIRE = "UI_EFFECT@MARKET_STORE_REFRESH";
	public const string	LAND_DISSOLVE = "UI_EFFECT@MARKET_STORE_REFRESH";
	public const string	LEVELUP_WING_NAME = "UI_EFFECT@LevelUp_Wing";
	public const string	LEVELUP_FRONT_NAME = "UI_EFFECT@LevelUp_Front";
	public const string	LEVELUP_LINE_NAME = "UI_EFFECT@LevelUp_Line";
	public const string	LEVELUP_BACK_NAME = "UI_EFFECT@LevelUp_Back";
	public const string	GRADEUP_STAR_FLARE = "UI_EFFECT@FlareSmall_01";
	public const string	ITEM_COMPOSE_FX_NAME = "UI_EFFECT@ITEM_GRADE_UP_02";
	public const string	ITEM_COMPOSE_SMOKE_FX_NAME = "UI_EFFECT@ITEM_GRADE_UP_03";
	public const string	CONTENTS_UNLOCK_FX_NAME = "UI_EFFECT@POP_UP_OPEN";
	public const string	CONTENTS_BACK_UNLOCK_FX_NAME = "UI_EFFECT@POP_UP_OPEN2";
	public const string	ITEM_FEED_EQUIP_SLOT_TRAIL_NAME = "UI_EFFECT@ITEM_FEED_TRAIL";
	public const string	ITEM_FEEDING_NAME = "UI_EFFECT@ITEM_FEED_EAT";
	public const string	ITEM_RESULT_NAME = "UI_EFFECT@ITEM_GRADE_UP";
	public const string	LAND_ACQUIRE_FX_NAME = "OBJ_EFFECT@SKYISLE_GET_01";
	public const string	CLASS_RESULT_NAME = "UI_EFFECT@CLASS_ACQUIRE_RESULT";
	public const string	CLASS_TRAIL_NAME = "UI_EFFECT@CLASS_ACQUIRE_TRAIL";
	public const string	CLASS_ICON_MOVED_NAME = "UI_EFFECT@CLASS_ACQUIRE_MOVED";
	public const string	PROMOTION_STAR_MOVED_NAME = "UI_EFFECT@CLASS_PROMOTION_MOVED";
	public const string	UI_EFFECT_SELECT_NAME = "UI_EFFECT@Char_select_02";
	public const string	UI_EFFECT_DESELECT_NAME = "UI_EFFECT@Char_select_01";
	public const string	UI_EFFECT_FANFARE = "UI_EFFECT@FANFARE";
	public const string	UI_CHANGE_CHAIN_SKILL_BIG = "UI_EFFECT@ICON_SKILL_B01";
	public const string	UI_CHANGE_CHAIN_SKILL_SMALL = "UI_EFFECT@ICON_SKILL_S01";
	public const string	UI_BUILDING_LEVELUP = "UI_EFFECT@BUILDING_LEVEL_UP";
	public const string	UI_BUILDING_STEPUP = "UI_EFFECT@BUILDING_STEP_UP";
	public const string	UI_BUILDING_RESTORE = "UI_EFFECT@BUILDING_STEP_UP";
	public const string	UI_MARKET_BUY_SLOT = "UI_EFFECT@BUY_MARKET_SLOT";
	public const string	UI_MARKET_STORE_REFRESH = "UI_EFFECT@MARKET_STORE_REFRESH";
	public const string	UI_CLASS_RESULT_INFO_LEVEL_UP = "UI_EFFECT@LEVEL_UP_00";
	public const string	UI_GATHERING_RESULT_EFFECT = "UI_EFFECT@LEVEL_UP_00";
	public const string	UI_RESULT_REWARD_BONUS_EFFECT = "UI_EFFECT@LEVEL_UP_01";
	public const string	UI_TOWN_CONSTRUCT_EFFECT = "UI_EFFECT@BUTTON_TOWN_NEW";
	public const string	UI_GAIN_GOODS_EFFECT = "UI_EFFECT@GainGoods";
	public const string	UI_FOCUS_INDICATOR = "UI_EFFECT@FOCUS_Red_1";
	public const string	CREATE_PC_NEXT_EFFECT = "UI_EFFECT@FOCUS_Blue_1";
	public const int	STAGE_INFO_POWER_AVERAGE_1 = 1;
	public const int	STAGE_INFO_POWER_AVERAGE_2 = 2;
	/// <summary>
	/// Single-icon constants for difficulties 1 to 3. The five-entry PARTY_SETTING_DIFFICULTY_IMG
	/// array further down lists the same icon family in reverse order, 005 first.
	/// </summary>
	public const string	PARTY_SETTING_DIFFICULTY_1 = "ICON_DIFFICUTY_001";
	public const string	PARTY_SETTING_DIFFICULTY_2 = "ICON_DIFFICUTY_002";
	public const string	PARTY_SETTING_DIFFICULTY_3 = "ICON_DIFFICUTY_003";
	/// <summary>
	/// PARTY_SETTING_DIFFICULTY_INDEX_3 is 1 and _INDEX_2 is 3. Read against
	/// PARTY_SETTING_DIFFICULTY_IMG, index 1 selects ICON_DIFFICUTY_004 and index 3 selects
	/// ICON_DIFFICUTY_002.
	/// </summary>
	public const int	PARTY_SETTING_DIFFICULTY_INDEX_3 = 1;
	public const int	PARTY_SETTING_DIFFICULTY_INDEX_2 = 3;
	public const int	PARTY_SETTING_DISPATCH_NPC_COUNT = 5;
	public const int	PARTY_SETTING_DISPATCH_GUILD_NPC_COUNT = 5;
	public const string	BUY_SEARCH_RESULT_REWARD_FX = "UI_EFFECT@FOCUS_NoLine";
	public const string	OutpostWingMotionName = "OUTPOST_WING_PRIDE";
	public const string	EMPTY_SKYISLE = "OBJ_WORLDMAP@EMPTY_SKYISLE";
	public const string	TOWNBATTLE_STAR_START_FX = "UI_EFFECT@STAGE_STAR_01";
	public const string	TOWNBATTLE_STAR_END_FX = "UI_EFFECT@STAGE_STAR_02";
	/// <summary>
	/// Layer names as defined in the Unity project's layer settings. Only LAYER_DEFAULT is public;
	/// the other three are private and reached only through the INT_LAYER_ getters below, which
	/// turn each name into a layer index.
	/// </summary>
	public const string	LAYER_DEFAULT = "Default";
	private const string	LAYER_UI_TOP = "UITopLayer";
	private const string	LAYER_FOCUS_UI = "FocusUI";
	private const string	LAYER_DISABLE_UI = "DisableUI";
	/// <summary>
	/// Chest tier keys as bare words without the @ group form.
	/// </summary>
	public const string	BATTLEZONERESULT_REWARDCHEST_GOLD = "GOLD";
	public const string	BATTLEZONERESULT_REWARDCHEST_SILVER = "SILVER";
	public const string	BATTLEZONERESULT_REWARDCHEST_WOOD = "WOOD";
	public const string	CLASS = "CLASS";
	public const string	ITEM = "ITEM";
	public const string	DEFAULT_MOOD = "DEFAULT";
	public const string	SALE_CASH_PC_LEVEL_EVENT = "PC_LEVEL";
	/// <summary>
	/// The same -1 used as the not-yet-resolved marker by the layer caches below, and the same
	/// value as SERVICE_MARKET_TYPE_ALL; an equality test cannot tell these apart.
	/// </summary>
	public const int	INVALID_VALUE = -1;
	public const int	MAX_SKILLEFFECT = 3;
	public const int	MAX_TOWN_LOBBYNPC = 3;
	public const int	MAX_TOWN_BATTLE_STAR = 3;
	public const float	LOADINGBAR_UPDATE_TIME = 0.3f;
	public const int	COMBATCORRECTION = 10;
	public const int	RANK_OUTSIDE = 100000;
	public const float	RankIntervaltime = 1f;
	public const int	MAX_ITEM_MAIN_STAT_COUNT = 2;
	public const string	CAMERA_TOWNBATTLE_GROUPNAME = "TOWNBATTLE";
	public const string	CAMERA_BATTLE_DEFAULT_GROUP = "NORMAL";
	public const string	SKILL_LEVELUP_DESC = "SKILL_DESC_{0}";
	public const string	TOWNBATTLE_BOSS_INTRO_SKILL_FX_NAME = "TOWNINTRO";
	public const string	DEFAULT_BOSS_CAM_DATA = "BOSS_CAM_DATA@BOSS_INTRO_CAM_TEST01";
	/// <summary>
	/// The {0:00} slot pads to at least two digits: index 3 gives DATA_PREFAB@FINISH_NORMAL_03 and
	/// 12 gives ..._12, while 100 prints all its digits as ..._100. The 00 pattern applies only to
	/// numeric arguments; a string argument is inserted unchanged.
	/// </summary>
	public const string	DEFAULT_NORMAL_FINISH_CAM_DATA = "DATA_PREFAB@FINISH_NORMAL_{0:00}";
	public const string	DEFAULT_GIANT_FINISH_CAM_DATA = "DATA_PREFAB@FINISH_GIANT_{0:00}";
	public const int	MAX_FINISH_CAMERA_COUNT = 3;
	public const string	DECAL_ALLY_DATA = "DATA_PREFAB@DECAL_ALLY";
	public const string	BURST_SKILL_COMMON_FX = "DATA_PREFAB@COMMON_FX_BURST";
	public const string	SIGNATURE_SKILL_COMMON_FX = "DATA_PREFAB@COMMON_FX_SIGNATURE";
	public const string	SIGNATURE_SKILL_UI_FX = "UI_EFFECT@SIGNATURE_SKILL_BG_01";
	public const float	DEFAULT_SIGNATURE_SKILL_CAMERA_LENGTH = 7f;
	public const float	DEFAULT_SIGNATURE_SKILL_CAMERA_H_ANGLE = 37.5f;
	public const float	REFREASH_BOAST_SECOND_TIME = 3f;
	public const string	SE_COMBAT_PARRY = "SE_BA_DF_Weapon01";
	public const string	SE_COMBAT_BLOCK = "SE_BA_DF_Shield01";
	public const string	SE_COMBAT_EVADE = "SE_BA_Attack_Sword02";
	public const string	SE_COMBAT_CRITICAL = "SE_BA_HIT_Critical01";
	public const string	SE_COMBAT_BUILDING = "SE_BA_Hit_Knockdown01";
	public const string	SE_UI_11_GACHAPLAYNG_4cardshowup = "SE_UI_11_GACHAPLAYNG_4cardshowup";
	public const string	GUILD_SKILL_EFFECT = "SKILL_DESC_INCREASE_BUFF";
	public const int	GUILD_SKILL_TYPE1 = 1;
	public const int	GUILD_SKILL_TYPE2 = 2;
	public const int	GUILD_SKILL_TYPE3 = 3;
	/// <summary>
	/// Colours in this class appear in two text forms: comma-separated triples such as 38,56,109,
	/// three integers each 0 to 255, and bracketed hex such as [5dff16] in AP_OVER_COLOR. A parser
	/// for one form will not accept the other.
	/// </summary>
	public const string	CRAFT_DESC_NORMAL_COLOR = "38,56,109";
	public const string	TOWNBATTLE_BUILDING_EXPLOSION = "OBJ_EFFECT@BUILDING_EXPLOSION_01";
	public const string	PRELOAD_FX = "ETC_FX@HIT_Strike_G2_red02";
	public const int	EVENT_INVITE_SLOT_WAIT_TIME_SEC = 10;
	/// <summary>
	/// WAIT and JOIN_READY share 255,182,24, and BATTLE_READY and BATTLE share 135,255,53, so those
	/// state pairs look the same; only CALCULATE has its own value.
	/// </summary>
	public const string	GUILD_WAR_STATE_WAIT_COLOR = "255,182,24";
	public const string	GUILD_WAR_STATE_JOIN_READY_COLOR = "255,182,24";
	public const string	GUILD_WAR_STATE_BATTLE_READY_COLOR = "135,255,53";
	public const string	GUILD_WAR_STATE_BATTLE_COLOR = "135,255,53";
	public const string	GUILD_WAR_STATE_CALCULATE_COLOR = "255,208,53";
	/// <summary>
	/// Six hex digits inside square brackets; all three over-limit colours here are identical.
	/// </summary>
	public const string	AP_OVER_COLOR = "[5dff16]";
	public const string	PP_OVER_COLOR = "[5dff16]";
	public const string	MAX_EVENTKEY_OVER_COLOR = "[5dff16]";
	/// <summary>
	/// Paired TOP and BOTTOM triples per label. POINT_PLUS further down holds the same text as
	/// ITEM_DEVELOP_LEVELUP_PLUS_LABEL_COLOR_BOTTOM.
	/// </summary>
	public const string	ITEM_DEVELOP_LEVELUP_LABEL_COLOR_TOP = "255,241,172";
	public const string	ITEM_DEVELOP_LEVELUP_LABEL_COLOR_BOTTOM = "234,188,69";
	public const string	ITEM_DEVELOP_LEVELUP_PLUS_LABEL_COLOR_TOP = "243,255,148";
	public const string	ITEM_DEVELOP_LEVELUP_PLUS_LABEL_COLOR_BOTTOM = "189,255,100";
	public const string	EQUIPITEM_RANDOM_RARITY = "ICON_BG_RANDOM";
	public const int	NEED_CHANGE_RARITY_STONE_COUNT = 1;
	public const int	NEED_CHANGE_RARITY_RANDOM_STONE_COUNT = 1;
	/// <summary>
	/// POWERUP_SUB_STAT_LOCK_BG and _NO_LOCK_BG are both BG_LIST_001, the same as
	/// EVENT_SPOT_LIST_NORMAL_BG, so locked and unlocked rows share a background while the lock
	/// icons, ICON_LOCK_04 and _03, differ.
	/// </summary>
	public const string	POWERUP_SUB_STAT_LOCK_IMG = "ICON_LOCK_04";
	public const string	POWERUP_SUB_STAT_NO_LOCK_IMG = "ICON_LOCK_03";
	public const int	NEED_SUB_STAT_LOCK_ITEM_COUNT = 1;
	public const string	POWERUP_SUB_STAT_LOCK_BG = "BG_LIST_001";
	public const string	POWERUP_SUB_STAT_NO_LOCK_BG = "BG_LIST_001";
	public const int	NEED_CHANGE_SET_EFFECT_RANDOM_ITEM_COUNT = 1;
	public const string	NEED_CHANGE_SET_EFFECT_RANDOM_SET_ICON = "ICON_SET@RANDOM";
	public const int	NEED_CHANGE_SET_EFFECT_ITEM_COUNT = 1;
	public const int	NEED_IMM_LEVELUP_COUNT = 1;
	public const string	EVENT_SPOT_LIST_NORMAL_BG = "BG_LIST_001";
	public const string	EVENT_SPOT_LIST_SELECT_BG = "BG_LIST_002";
	public const string	ICON_MAIL_READ = "ICON_MONO_MAIL_READ";
	public const string	ICON_MAIL_UNREAD = "ICON_MONO_MAIL_UNREAD";
	public const string	RANDOM_ICON = "ICON_ITEM@RANDOM_001";
	public const string	EXPIRE_BG_COLOR = "BG_COLOR_003";
	public const string	EXPIRE_BG_OVERTIME_COLOR = "BG_GRADATION_102";
	public const string	CREATE_PC_SELECT_CLASS_FX = "UI_EFFECT@CREATE_SELECT_CLASS";
	/// <summary>
	/// Each faction has a TOP and a BOTTOM colour triple, and all four values differ.
	/// </summary>
	public const string	CREATE_PC_FACTION_CELESTIAL_NAME_TOP = "255,248,184";
	public const string	CREATE_PC_FACTION_CELESTIAL_NAME_BOTTOM = "53,234,234";
	public const string	CREATE_PC_FACTION_DEMONIC_NAME_TOP = "101,255,255";
	public const string	CREATE_PC_FACTION_DEMONIC_NAME_BOTTOM = "216,105,255";
	public const string	CREATE_PC_FACTION_CELESTIAL_ICON = "IMG_CONQUEST_MARK_CELESTIAL_001";
	public const string	CREATE_PC_FACTION_DEMONIC_ICON = "IMG_CONQUEST_MARK_DEMONIC_001";
	public const string	CREATE_PC_FACTION_CELESTIAL_IMG = "IMG_UI@IMG_SPECIES_CELESTIAL_001";
	public const string	CREATE_PC_FACTION_DEMONIC_IMG = "IMG_UI@IMG_SPECIES_DEMONIC_001";
	public const string	CREATE_PC_PREVIEW_SELECT = "BUTTON_SKILL_FRAME_004";
	public const string	CREATE_PC_PREVIEW_DISABLE = "BUTTON_SKILL_FRAME_001";
	public const string	SPOT_REWARD_BOX_IMG_OPEN = "ICON_REWARD_002";
	public const string	SPOT_REWARD_BOX_IMG_CLOSE = "ICON_REWARD_001";
	public const string	SPOT_STAGE_BONUS_ICON_RUBIT = "IMG_GOLD_ICON_001";
	public const string	SPOT_STAGE_BONUS_ICON_EXP = "ICON_XP";
	public const int	ARTIFACT_BASE_COUNT = 1;
	public const int	ARTIFACT_CONSECUTION_COUNT = 10;
	public const int	ARTIFACT_CONSECUTION_BONUS_COUNT = 1;
	public const int	MAX_BUILT_IN_PATCH_FILE_COUNT = 100;
	public const string	RandomQuest_SS_PLUS = "ICON_GRADE2_SS_PLUS";
	public const string	RandomQuest_SS = "ICON_GRADE2_SS";
	public const string	RandomQuest_S_PLUS = "ICON_GRADE2_S_PLUS";
	public const string	RandomQuest_S = "ICON_GRADE2_S";
	public const string	RandomQuest_A = "ICON_GRADE2_A";
	public const string	RandomQuest_B = "ICON_GRADE2_B";
	public const string	RandomQuest_C = "ICON_GRADE2_C";
	/// <summary>
	/// string.Format(PVP_COUNT_SPRITE, 3) gives FONT_B_3, with no padding.
	/// </summary>
	public const string	PVP_COUNT_SPRITE = "FONT_B_{0}";
	public const string	PC_CREATE_CELESTIAL = "UI_EFFECT@CREATE_PC_FACTION_CELESTIAL";
	public const string	PC_CREATE_DEMONIC = "UI_EFFECT@CREATE_PC_FACTION_DEMONIC";
	public const string	POINT_PLUS = "189,255,100";
	public const string	POINT_MINUS = "255,0,10";
	public const string	POINT_STEAL = "255,242,0";
	public const int	INSTANT_ONE_COUNT = 1;
	public const int	INSTANT_MANY_COUNT = 5;
	/// <summary>
	/// UISLOT_DEFAULT_SIZE and UISKILLICON_DEFAULT_SIZE are both 86 but separate, so resizing one
	/// kind of slot does not resize the other.
	/// </summary>
	public const int	UISLOT_DEFAULT_SIZE = 86;
	public const int	UISKILLICON_DEFAULT_SIZE = 86;
	public const float	AUTO_BATTLE_WAIT_TIME_SEC = 2f;
	public const int	ITEM_DEVELOP_FX_LIMIT = 4;
	public const string	BUTTON_GLOW_SLIDE_FX_NAME = "UI_EFFECT@BUTTON_GLOW_18";
	public const string	SKILL_CHANGE_FX_NAME = "UI_EFFECT@Reset_Skill_01";
	public const string	CalraroPrefixAccountId = "YOUR_ACCOUNT_ID_PREFIX";
	public const string	TITLE_MOVIE_BACKGROUND = "IMG_UI@BG_TITLE_001";
	public const int	TOWN_DEFENSE_COUNT = 20;
	/// <summary>
	/// Same strings as CREATE_PC_FACTION_CELESTIAL_IMG and CREATE_PC_FACTION_DEMONIC_IMG, kept as
	/// separate constants.
	/// </summary>
	public const string	REALTIME_PVP_FACTION_CELESTIAL_IMG = "IMG_UI@IMG_SPECIES_CELESTIAL_001";
	public const string	REALTIME_PVP_FACTION_DEMONIC_IMG = "IMG_UI@IMG_SPECIES_DEMONIC_001";
	public const int	REALTIME_PVP_MATCHINGTIMER_PLUS = 10;
	/// <summary>
	/// Bare names with no folder or extension.
	/// </summary>
	public const string	PATCH_IMAGE_FILE_NAME = "patchimage";
	public const string	PATCH_MOVIE_FILE_NAME = "movie";
	public const string	PATCH_INSPECT_FILE_NAME = "InspectMessage";
	public const string	WORLD_BOSS_FX_NAME = "UI_EFFECT@WORLD_RAID_ACTIVE";
	public const string	WORLD_BOSS_DAMAGE_SLIDER_FX_NAME = "UI_EFFECT@GAUGE_POINT_01";
	public const string	SHOP_PACKAGE_FOLDER_NAME = "SHOP_PACKAGE";
	/// <summary>
	/// PURCHASE_ALL_TYPE is the word ALL rather than a combination of the other two strings.
	/// </summary>
	public const string	PURCHASE_CASH_TYPE = "CashShop";
	public const string	PURCHASE_PACKAGE_TYPE = "PackageShop";
	public const string	PURCHASE_ALL_TYPE = "ALL";
	/// <summary>
	/// Each format appends its argument directly after a fixed prefix, so
	/// string.Format(RANDOM_GOODS_REFRESH_TICKS_SAVE_FORMAT, 42) gives randomshop42. Changing a
	/// prefix changes every key produced, so values stored under the earlier text would no longer
	/// be found by the new keys.
	/// </summary>
	public const string	NEXT_NEW_SERVER_CHECK_TIME_KEY_FORMAT = "newservercheckedticks{0}";
	public const string	RANDOM_GOODS_REFRESH_TICKS_SAVE_FORMAT = "randomshop{0}";
	public const string	STAGE_GUIDE_EVENT_SAVE_KEY_FORMAT = "stageguide{0}";
	public const int	MAX_LAND_EVENT_CLEAR_SEQUENCE_COUNT = 100;
	public const float	UI_CURRENCY_SPLIT_VALUE = 100f;
	/// <summary>
	/// The LOCALIZATION_ constants that follow write this prefix out in full rather than building
	/// on LOCALIZATION_NAME_PREFIX, so changing the prefix here does not change them.
	/// PVP_START_EFFECT above also uses the LOCALIZATION@ form.
	/// </summary>
	public const string	LOCALIZATION_NAME_PREFIX = "LOCALIZATION@";
	public const string	LOCALIZATION_SPLASH_IMAGE = "LOCALIZATION@SPLASH_IMAGE";
	public const string	LOCALIZATION_TITLE_LOGO = "LOCALIZATION@TITLE_LOGO";
	public const string	LOCALIZATION_PROLOGUE_TEXT = "LOCALIZATION@PROLOGUE_TEXT";
	public const string	LOCALIZATION_FONT = "LOCALIZATION@FONT";
	public const string	LOCALIZATION_BATTLEZONE_RESULT_VITORY = "LOCALIZATION@IMG_TXT_VICTORY_001";
	public const string	LOCALIZATION_BATTLEZONE_RESULT_DEFEAT = "LOCALIZATION@IMG_TXT_DEFEAT_001";
	public const string	LOCALIZATION_BATTLEZONE_RESULT_DRAW = "LOCALIZATION@IMG_TXT_DRAW_001";
	public const string	LOCALIZATION_BG_TITLE = "LOCALIZATION@BG_TITLE_001";
	public const string	LOCALIZATION_SUMMON_BANNER_HERO_LEFT = "LOCALIZATION@IMG_SUMMON_BANNER_HERO_001";
	public const string	LOCALIZATION_SUMMON_BANNER_HERO_RIGHT = "LOCALIZATION@IMG_SUMMON_BANNER_HERO_002";
	public const string	LOCALIZATION_SUMMON_BANNER_EQUIP_LEFT = "LOCALIZATION@IMG_SUMMON_BANNER_EQUIP_001";
	public const string	LOCALIZATION_SUMMON_BANNER_EQUIP_RIGHT = "LOCALIZATION@IMG_SUMMON_BANNER_EQUIP_002";
	public const string	FX_RANK_CHANGE_FRONT = "UI_EFFECT@RankUP_01";
	public const string	FX_RANK_CHANGE_BACK = "UI_EFFECT@RankUP_02";
	public const string	FX_TOUCH = "UI_EFFECT@Touch_Click_02";
	public const float	RANK_ROB_BOT_COMBAT_POWER_CORRECT = 0.05f;
	public const int	RANK_ROB_ACCOUNT_HOUR = 23;
	public const int	RECVED_COMMENT_LIST_SIZE = 20;
	/// <summary>
	/// SERVICE_MARKET_TYPE_ALL is -1, equal to INVALID_VALUE, and SERVICE_MARKET_TYPE_NONE is 999.
	/// </summary>
	public const int	SERVICE_MARKET_TYPE_ALL = -1;
	public const int	SERVICE_MARKET_TYPE_NONE = 999;
	public const int	SERVER_TIMER_REFRESH_DELAY_SEC = 10;
	public const string	BACKGROUND_BUTTON_MAIN = "BUTTON_BASE_MAIN";
	public const string	BACKGROUND_BUTTON_SELECT = "BUTTON_BASE_MAIN_SELECT";
	public const string	BUTTON_TOWN_MAIN = "BUTTON_LOBY_TOWN";
	public const string	BUTTON_TOWN_SELECT = "BUTTON_LOBY_TOWN_SELECT";
	public const string	BUTTON_OUTPOST_MAIN = "BUTTON_LOBY_BASE";
	public const string	BUTTON_OUTPOST_SELECT = "BUTTON_LOBY_BASE_SELECT";
	public const string	BUTTON_WORLD_MAIN = "BUTTON_LOBY_BATTLE";
	public const string	BUTTON_WORLD_SELECT = "BUTTON_LOBY_BATTLE_SELECT";
	public const string	BUTTON_SPOT_MAIN = "BUTTON_LOBY_TRY";
	public const string	BUTTON_SPOT_SELECT = "BUTTON_LOBY_TRY_SELECT";
	public const int	BINGO_RANDOM_PICK_COMSUME_AMOUNT = 1;
	public const int	ASYNC_FIRST_SUMMON_COUNT = 3;

	/// <summary>
	/// Each getter caches a layer index: the backing field starts at -1, the first read calls
	/// LayerMask.NameToLayer and stores the result, and later reads return the stored value.
	/// NameToLayer returns -1 for a name missing from the project's layers, which leaves the field
	/// at -1, so every later read repeats the lookup and still returns -1.
	/// </summary>
	public static int	INT_LAYER_DEFAULT		{ get{ if (mINT_LAYER_DEFAULT == -1)		mINT_LAYER_DEFAULT = LayerMask.NameToLayer(LAYER_DEFAULT);			return mINT_LAYER_DEFAULT;		} }
	/// <summary>
	/// Same pattern for the private UITopLayer name; once found, a Unity layer index lies in 0 to
	/// 31.
	/// </summary>
	public static int	INT_LAYER_UI_TOP		{ get{ if (mINT_LAYER_UI_TOP == -1)			mINT_LAYER_UI_TOP = LayerMask.NameToLayer(LAYER_UI_TOP);			return mINT_LAYER_UI_TOP;		} }
	public static int	INT_LAYER_FOCUS_UI		{ get{ if (mINT_LAYER_FOCUS_UI == -1)		mINT_LAYER_FOCUS_UI = LayerMask.NameToLayer(LAYER_FOCUS_UI);		return mINT_LAYER_FOCUS_UI;		} }
	public static int	INT_LAYER_DISABLE_UI	{ get{ if (mINT_LAYER_DISABLE_UI == -1)		mINT_LAYER_DISABLE_UI = LayerMask.NameToLayer(LAYER_DISABLE_UI);	return mINT_LAYER_DISABLE_UI;   } }

	/// <summary>
	/// The -1 start value doubles as the not-yet-looked-up marker; initialising any of these to a
	/// valid layer index would skip the lookup and return that value as is.
	/// </summary>
	private static int	mINT_LAYER_DEFAULT = -1;
	private static int	mINT_LAYER_UI_TOP = -1;
	private static int	mINT_LAYER_FOCUS_UI = -1;
	private static int	mINT_LAYER_DISABLE_UI = -1;

	/// <summary>
	/// The size is the enum value CsClassInfo.eRole.MAX, and C# requires an explicit size to equal
	/// the number of initialisers, so this compiles only while eRole.MAX is 4. An eRole value cast
	/// to int indexes 0 to 3 here; adding a role before MAX needs a fifth name.
	/// </summary>
	public static readonly string[] CLASS_ROLE_SPRITE_NAMES = new string[(int)CsClassInfo.eRole.MAX]
	{
		"ICON_ROLE_TANKER",
		"ICON_ROLE_DEALER",
		"ICON_ROLE_HEALER",
		"ICON_ROLE_SUPPORT",
	};

	/// <summary>
	/// Five entries ordered from ICON_DIFFICUTY_005 down to _001. The COLOR and NAME arrays below
	/// also hold five entries in the same descending order, so one index picks a matching icon,
	/// colour and name; reordering or resizing one means doing the same to the other two. The
	/// references are readonly, but elements can still be overwritten.
	/// </summary>
	public static readonly string[]		PARTY_SETTING_DIFFICULTY_IMG =
												new string[]
												{
														"ICON_DIFFICUTY_005"
													,	"ICON_DIFFICUTY_004"
													,	"ICON_DIFFICUTY_003"
													,	"ICON_DIFFICUTY_002"
													,	"ICON_DIFFICUTY_001"
												};

	/// <summary>
	/// Index 0 is 247,26,26 and index 4 is 0,255,0, lining up with icons _005 and _001
	/// respectively.
	/// </summary>
	public static readonly string[]		PARTY_SETTING_DIFFICULTY_COLOR =
												new string[]
												{
														"247,26,26"
													,	"255,93,10"
													,	"236,164,60"
													,	"18,136,255"
													,	"0,255,0"
												};

	/// <summary>
	/// M2StrID entries in the same five-step descending order as the icon and colour arrays above,
	/// starting with PARTY_SETTING_DIFFICULTY_5.
	/// </summary>
	public static readonly M2StrID[]	PARTY_SETTING_DIFFICULTY_NAME =
												new M2StrID[]
												{
														M2StrID.PARTY_SETTING_DIFFICULTY_5
													,	M2StrID.PARTY_SETTING_DIFFICULTY_4
													,	M2StrID.PARTY_SETTING_DIFFICULTY_3
													,	M2StrID.PARTY_SETTING_DIFFICULTY_2
													,	M2StrID.PARTY_SETTING_DIFFICULTY_1
												};

	/// <summary>
	/// Plain public static floats, not const: they are read at run time, start at these values and
	/// can be reassigned while the game runs, and a change lasts until the next assignment.
	/// STIFF_PUSH_LONG_DISTANCE (3) is ten times STIFF_PUSH_DISTANCE (0.3).
	/// </summary>
	public static float STIFF_DEFAULT_DISTANCE = 0.6f;
	public static float STIFF_PUSH_DISTANCE = 0.3f;
	public static float STIFF_PUSH_LONG_DISTANCE = 3f;
	public static float STIFF_MOVE_DURATION = 0.1f;

    /// <summary>
    /// A mutable float like the STIFF_ fields, starting at 1.5.
    /// </summary>
    public static float SCENARIO_DAILYTIME = 1.5f;

	/// <summary>
	/// Runtime switches, all false by default except CHEAT_SHOW_GIZMO and CHEAT_SHOW_FX, which
	/// start true. As static fields, one assignment affects every reader for the rest of the
	/// session, and nothing in this class resets them.
	/// </summary>
	public static bool CHEAT_PC_INVINCIBLE = false;
	public static bool CHEAT_PC_IRONBODY = false;
	public static bool CHEAT_ALL_IRONBODY = false;				// CHEAT_PC_IRONBODY - all player
	public static bool CHEAT_ALLY_IRONBODY = false;				// CHEAT_PC_IRONBODY - only ally
	public static bool CHEAT_PC_KILL = false;
	public static bool IGNORE_WORLDMAP_MAX_SCROLL = false;
	public static bool IGNORE_CUTSCENE = false;
	public static bool CHEAT_WORDBREAK = false;
	public static bool CHEAT_COOLTIME = false;
	public static bool CHEAT_IGNORECOOLTIME = false;
	public static bool CHEAT_SUMMONPET = false;					
	public static bool CHEAT_RESTRICT = false;
	public static bool CHEAT_FRIENDLIST_REFRESH_DEBUG = false;
	public static bool CHEAT_SHOW_GIZMO = true;
	public static bool CHEAT_SHOW_FX = true;					// show FX
	public static bool CHEAT_WALL = false;
	public static bool CHEAT_HIDEALLUI = false;
	public static bool CHEAT_HIDEDAMAGEEFFECTUI = false;
	public static bool CHEAT_STOP_LOBBYALPHA = false;
	public static bool CHEAT_IGNORECLIENT = false;
	public static bool CHEAT_VIEW_BONUS_LOG = false;
	public static bool CHEAT_PVP_PACKET = false;


	/// <summary>
	/// Both preload counts start at 10 and are mutable, unlike the const limits above.
	/// </summary>
	public static int HIT_FX_PRELOAD_COUNT = 10;
	public static int SKILL_FX_PRELOAD_COUNT = 10;

	/// <summary>
	/// Starts at 1.0; nothing in this class limits the range of values that can be assigned to it.
	/// </summary>
	public static float PLAYER_MOVE_SPEED_FACTOR = 1.0f;


	// Front::EFFECT
    public static string ETHEREALBOX_CIRCLE_STOP	 = "UI_EFFECT@DEMENSION_BOX_00";
	/// <summary>
	/// Effect names from here on are mutable static strings rather than const, so they are read
	/// when used and can be replaced at run time, while the const names above compile into their
	/// callers.
	/// </summary>
	public static string ETHEREALBOX_CIRCLE_ROTATION = "UI_EFFECT@DEMENSION_BOX_01";
	public static string ETHEREALBOX_JEWEL_ACTIVE	 = "UI_EFFECT@DEMENSION_BOX_center";

	/// <summary>
	/// Five jewel effects, UI_EFFECT@JEWEL_00 to _04, at indices 0 to 4. Not readonly, so the array
	/// itself can be swapped as well as its elements. EFFECT_ABYSSAL_STONE above uses JEWEL_05,
	/// just past the end of this list.
	/// </summary>
	public static string[] ETHEREALBOX_JEWEL_EFFECT = {
		"UI_EFFECT@JEWEL_00",
		"UI_EFFECT@JEWEL_01",
		"UI_EFFECT@JEWEL_02",
		"UI_EFFECT@JEWEL_03",
		"UI_EFFECT@JEWEL_04"
	};

	public static string ETHEREALBOX_SLIDER_JEWEL_EFFECT = "UI_EFFECT@DEMENSION_BOX_SLIDER_JEWEL";

	// Front::BGM
	public static string BGM_WAR_01	=	"BGM_WAR_01";
	public static string BGM_TITLE_01	=	"BGM_TITLE_01";
	public static string BGM_TITLE_02 = "BGM_TITLE_02";
	public static string BGM_TOWN 	=	"BGM_TOWN";

	// Front::SE
	public static string SE_BA_ATTACK_BURSTB01			=	"SE_BA_Attack_BurstB01";
	public static string SE_UI_00_DALBEZA_LOGO			= "SE_UI_00_DALBEZA_LOGO";
	/// <summary>
	/// Sound-effect keys stored as mutable statics, so a reassignment here changes the key every
	/// later reader gets. Stored values keep their own case, e.g. SE_BA_Attack_BurstB01, which
	/// differs from the upper-case field names.
	/// </summary>
	public static string SE_UI_03_BUTTON				=	"SE_UI_03_BUTTON";
	public static string SE_UI_04_POPUP					=	"SE_UI_04_POPUP";
	public static string SE_UI_05_REWARDGET				=	"SE_UI_05_REWARDGET";
	public static string SE_UI_07_GOLD					=	"SE_UI_07_GOLD";
	public static string SE_UI_08_FOODGET				=	"SE_UI_08_FOODGET";
	public static string SE_UI_09_TOKEN					=	"SE_UI_09_TOKEN";
	public static string SE_UI_10_SHINE					=	"SE_UI_10_SHINE";
	public static string SE_UI_11_GACHAPLAYING			=	"SE_UI_11_GACHAPLAYING";
	public static string SE_UI_12_RESULT_SUCCESS		=	"SE_UI_12_RESULT_SUCCESS";
	public static string SE_UI_14_BUILDING_01			=	"SE_UI_14_BUILDING_01";
	public static string SE_UI_14_BUILDING_02			=	"SE_UI_14_BUILDING_02";
	public static string SE_UI_14_BUILDING_03			=	"SE_UI_14_BUILDING_03";
	public static string SE_UI_14_BUILDING_04			=	"SE_UI_14_BUILDING_04";
	public static string SE_UI_14_BUILDING_05			=	"SE_UI_14_BUILDING_05";
	public static string SE_UI_14_BUILDING_06			=	"SE_UI_14_BUILDING_06";
	public static string SE_UI_14_SPAWN_01				=	"SE_UI_14_SPAWN_01";
	public static string SE_UI_15_STAGERESULT_SUCCESS	=	"SE_UI_15_STAGERESULT_SUCCESS";
	public static string SE_UI_15_STAGERESULT_SUCCESS_BOXDROP	=	"SE_UI_15_STAGERESULT_SUCCESS_BOXDROP";
	public static string SE_UI_15_STAGERESULT_SUCCESS_STAR		=	"SE_UI_15_STAGERESULT_SUCCESS_STAR";
	public static string SE_UI_16_STAGERESULT_FAIL		=	"SE_UI_16_STAGERESULT_FAIL";
	public static string SE_UI_17_GIFTBOX				=	"SE_UI_17_GIFTBOX";
	public static string SE_UI_18_EQUIP					=	"SE_UI_18_EQUIP";
	public static string SE_UI_19_UNEQUIP				=	"SE_UI_19_UNEQUIP";
	public static string SE_UI_30_MAP_IN				=	"SE_UI_30_MAP_IN";
	public static string SE_UI_31_MAP_OUT				=	"SE_UI_31_MAP_OUT";
	public static string SE_UI_32_ITEM_GRADE_UP			=	"SE_UI_32_ITEM_GRADE_UP";
	public static string SE_UI_33_STAGE_BOSS			=	"SE_UI_33_STAGE_BOSS";
	public static string SE_UI_34_TREASURE_BOX_OPEN		=	"SE_UI_34_TREASURE_BOX_OPEN";
	public static string SE_UI_35_LEVELUP				=	"SE_UI_35_LEVELUP";
	public static string SE_UI_36_SOURCE_IN				=	"SE_UI_36_SOURCE_IN";
	public static string SE_UI_38_BUILDING_POP			=	"SE_UI_38_BUILDING_POP";
	public static string SE_UI_39_STAMP					=	"SE_UI_39_STAMP";
	public static string SE_UI_43_STAGE_END_BIG			=	"SE_UI_43_STAGE_END_BIG";
	public static string SE_UI_43_STAGE_END_SMALL		=	"SE_UI_43_STAGE_END_SMALL";
	public static string SE_UI_44_STAGE_FINISH_POSE		=	"SE_UI_44_STAGE_FINISH_POSE";
    public static string SE_UI_42_COUNT					=	"SE_UI_42_COUNT";
	public static string SE_WINGFLAP_A					=	"SE_WINGFLAP_A";
	public static string SE_WINGFLAP_B					=	"SE_WINGFLAP_B";
	public static string SE_BA_SKILL_BOMB12				=	"SE_BA_Skill_Bomb12";
	public static string SE_BA_SKILL_BOMB14				=	"SE_BA_Skill_Bomb14";


	/// <summary>
	/// Three female and three male win voices, indices 0 to 2 in each; both arrays are plain
	/// static, so callers may replace them.
	/// </summary>
	public static string[]	SE_BA_PC_FEMALE_WIN	= {
		"SE_BA_PC_Female_Win01",
		"SE_BA_PC_Female_Win02",
		"SE_BA_PC_Female_Win03"
	};
	public static string[]	SE_BA_PC_MALE_WIN		= {
		"SE_BA_PC_Male_Win01",
		"SE_BA_PC_Male_Win02",
		"SE_BA_PC_Male_Win03"
	};

	/// <summary>
	/// Eight female attack voices, Female01 to Female08, at indices 0 to 7; the trailing comma adds
	/// no entry. The male array below mirrors it with eight Male entries.
	/// </summary>
	public static string[]	SE_BA_PC_ATTACK_FEMALE		= {
		"SE_BA_PC_Attack_Female01",
		"SE_BA_PC_Attack_Female02",
		"SE_BA_PC_Attack_Female03",
		"SE_BA_PC_Attack_Female04",
		"SE_BA_PC_Attack_Female05",
		"SE_BA_PC_Attack_Female06",
		"SE_BA_PC_Attack_Female07",
		"SE_BA_PC_Attack_Female08",
	};
	public static string[]	SE_BA_PC_ATTACK_MALE		= {
		"SE_BA_PC_Attack_Male01",
		"SE_BA_PC_Attack_Male02",
		"SE_BA_PC_Attack_Male03",
		"SE_BA_PC_Attack_Male04",
		"SE_BA_PC_Attack_Male05",
		"SE_BA_PC_Attack_Male06",
		"SE_BA_PC_Attack_Male07",
		"SE_BA_PC_Attack_Male08",
	};

	public static string SE_BA_SKILL_CAST01	= "SE_BA_SKILL_CAST01";
	public static string SE_BA_SKILL_BUFF04	= "SE_BA_Skill_Buff04";

	/// <summary>
	/// SE_FACTION_SELECT_FEMALE equals element 2 of SE_BA_PC_ATTACK_FEMALE (Female03), and
	/// SE_FACTION_SELECT_MALE equals element 3 of SE_BA_PC_ATTACK_MALE (Male04). They are separate
	/// fields, so replacing an array element does not change them.
	/// </summary>
	public static string SE_FACTION_SELECT_FEMALE	= "SE_BA_PC_Attack_Female03";
	public static string SE_FACTION_SELECT_MALE	= "SE_BA_PC_Attack_Male04";
	
	public static string SE_UI_46_PVP_COUNT = "SE_UI_46_PVP_COUNT";
	public static string SE_UI_45_PVP_START = "SE_UI_45_PVP_START";

	 /// <summary>
	 /// MAX_HIT_FX_COUNT starts at 3, while the HIGH, MID and LOW tiers below hold 30, 20 and 10.
	 /// The general FX tiers on the next lines use the same 30, 20 and 10 as separate fields, so
	 /// changing one tier leaves its counterpart as it was.
	 /// </summary>
	 public static int MAX_HIT_FX_COUNT = 3;
	public static int MAX_HIT_FX_COUNT_HIGH = 30;
	public static int MAX_HIT_FX_COUNT_MID = 20;
	public static int MAX_HIT_FX_COUNT_LOW = 10;

	public static int MAX_FX_COUNT_HIGH = 30;
	public static int MAX_FX_COUNT_MID = 20;
	public static int MAX_FX_COUNT_LOW = 10;

	/// <summary>
	/// 30, matching the HIGH tiers above but declared on its own.
	/// </summary>
	public static int MAX_DAMAGE_EFFECT_COUNT = 30;
	/// <summary>
	/// Five colour triples at indices 0 to 4, the same count as the difficulty arrays though not
	/// tied to them.
	/// </summary>
	public static readonly string[] CREATE_PC_CLASS_BG_COLOR =
	{
		"255,208,53",
		"255,53,53",
		"22,212,229",
		"81,168,255",
		"169,255,53",
	};

	/// <summary>
	/// RANK_TOP_COLOR, RANK_BOT_COLOR and BG_RANK each hold three entries and share the index range
	/// 0 to 2; an index of 3 or more, or a negative one, throws IndexOutOfRangeException.
	/// </summary>
	public static readonly string[] RANK_TOP_COLOR =
	{
		"255,234,128",
		"204,231,255",
		"238,226,214",
	};

	public static readonly string[] RANK_BOT_COLOR =
	{
		"255,180,0",
		"167,177,255",
		"255,173,99",
	};

	public static readonly string[] BG_RANK =
	{
		"BG_RANK_001",
		"BG_RANK_002",
		"BG_RANK_003",
	};

	/// <summary>
	/// Starts at 3 and is mutable like the FX counts above.
	/// </summary>
	public static int MAX_CACHE_REF_COUNT = 3;
	/// <summary>
	/// Four victory motion names, WIN01 to WIN04, and one give-up motion, LOSE01; with a single
	/// entry, the give-up array has only index 0.
	/// </summary>
	public static readonly string[] PC_CHARCTER_VICTORY_MOTION = {
		"WIN01",
		"WIN02",
		"WIN03",
		"WIN04"
	};

	public static readonly string[] PC_CHARCTER_GIVEUP_MOTION = {
		"LOSE01"
	};

	public static string APP_STORE_URL = "market://details?id=com.example.app";
}
