/*
 * Declares the numeric codes the game uses for content locks, items, inventories, mail, guilds,
 * factions, languages and operation events, and the interfaces through which combat and stat code
 * read characters, skills and data tables. Most enums open with an implicit run, often ending in
 * MAX, then add explicit codes and alias names that share an earlier value, so a name alone does
 * not show whether it is a distinct code. The interfaces hold no state of their own. IStatConfig
 * looks up stat, equipment, item-set, item and guild-skill tables by id, ICharacter and
 * ICombatInfo describe one character and one combatant, and ISkillInfo answers per-effect
 * questions by effect index. A few enums are bit masks, some marked Flags and some not.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
    /// <summary>
    /// Members from NONE to MAX have no initializer, so each is one more than the line above: NONE
    /// is 0, EQUIP_LEVELUP 1, NPC_LEVELUP 9 and MAX 52. Inserting a member inside that run
    /// renumbers every later implicit member. The explicit block that starts at REBIRTH = 53 then
    /// continues the count without a clash.
    /// </summary>
    public enum ContentsLock
    {
        NONE                   = 0,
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
        REALTIME_1VS1,
        REALTIME_3VS3,
        SPOT_TOWN_BATTLE,
        LOGIN_BONUS,
        TOWN_MAP,
        SPOT_EVENT_SOULSTONE,
        RAID_BOSS,
        OFFLINE_BATTLE,
        LOBY_GUILD,
        LOBY_COMMUNITY,
        LOBY_RANKING,
        LOBY_COINSHOP,
        STAGE_AUTOSTART,
        RANK_ROB,
        VIP,
        RANDOM_SHOP,
        GODDESS,
        WORLD_BOSS,
        BATTLE_FIELD,
        PC_BREAK_LIMIT,
        NPC_UNDO_BREAK_LIMIT,
        QUEST_FIRST_PAYMENT,
        QUEST_7DAY_EVENT,
        QUEST_7DAY_CASH_CHARGE,
        GODDESSEVENT,
        ABYSSAL_TOWER,
        TW_PHONE_EVENT,
        MEMBERSHIP,
        GUILD_WAR,
        PVP1_ASYNC,
        PVP3_ASYNC,
        /// <summary>
        /// MAX (52) is not the largest value, because the explicit members below run from 53 to
        /// 174. A loop or array bounded by MAX therefore covers only NONE through PVP3_ASYNC.
        /// </summary>
        MAX,
        REBIRTH = 53,
        PHONE_NUM_RECEIVE = 54,
        QuestEvent7 = 55,
        PACKAGE_SHOP_RECOMMAND = 56,
        RAID = 57,
        CASH_7DAY_CHARGE = 58,
        Event7DayCashCharge = 59,
        GRADE_UP = 60,
        ITEM_DISASSEMBLE = 61,
        ITEM_COMPOSE = 62,
        MyTown = 63,
        GUILD = 64,
        CONTENTS_HEROSOUL_GOODWILL = 65,
        WORLD_MAP_MENU_LAND = 66,
        WORLD_MAP_SPOT_WORLD_BOSS = 67,
        TOWN_OUTPOST = 68,
        TOWN_GUILD = 69,
        TOWN_FRIEND = 70,
        ITEM_LEVELUP = 71,
        ITEM_GRADEUP = 72,
        ITEM_BREAKLIMIT = 73,
        ITEM_CHANGERARITY = 74,
        ITEM_POWERUP = 75,
        ITEM_CHANGESET_EFFECT = 76,
        CHARACTER_LEVELUP = 77,
        CHARACTER_GRADEUP = 78,
        CHARACTER_BREAKLIMIT = 79,
        CHARACTER_COMPOSE = 80,
        CHARACTER_RETIRE = 81,
        AP_RECOVERY = 82,
        SKILL_LEVEL_UP = 83,
        REALTIME_PVP_RANK = 84,
        /// <summary>
        /// REALTIME_PVP_1VS1 (94) is not REALTIME_1VS1 (21), nor PVP_1VS1_MATCH (128) or
        /// ASYNC_PVP_1VS1 (86). In this enum, names that sound alike are separate codes unless one
        /// is written as = another member.
        /// </summary>
        REALTIME_PVP_NORMAL = 85,
        ASYNC_PVP_1VS1 = 86,
        ASYNC_PVP_3VS3 = 87,
        CLOCK_CHALLENGESTAGE = 88,
        PVP_MATCHING = 89,
        GUILD_ACTIVATION = 90,
        VIP_SYSTEM = 91,
        ASYNC_RANK_ROB = 92,
        REALTIME_PVP_3VS3 = 93,
        REALTIME_PVP_1VS1 = 94,
        MONSTER_INVASION = 95,
        Cha_Freind_Vip = 96,
        TownVipBanner = 97,
        Payment = 98,
        Quest7Day = 99,
        AbyssalAutoClear = 100,
        HELPER_LEVELUP = 101,
        /// <summary>
        /// SKILL_LEVELUP takes SKILL_LEVEL_UP's value, 83, so the two names are one value. A switch
        /// that lists both as separate case labels does not compile, and a test against either name
        /// matches both. The same holds for COINSHOP, Friend, Guild, Rebirth, GuildBattleField and
        /// the ITEM_ aliases below.
        /// </summary>
        SKILL_LEVELUP = SKILL_LEVEL_UP,
        FRIEND = 103,
        CONTENTS_CONDITION_CLASS_LEVEL_UP = 104,
        CONTENTS_CONDITION_ITEM_GRADE_UP = 105,
        CONTENTS_CONDITION_LIMITBRAKE = 106,
        CONTENTS_CONDITION_CLASS_COMPOSE = 107,
        CONTENTS_CONDITION_EXCHANGE = 108,
        CONTENTS_CONDITION_WEAPON_REMAKE = 109,
        COIN_SHOP = 110,
        COINSHOP = COIN_SHOP,
        CONTENTLOCKTYPE_BATTLEFIELD = 112,
        /// <summary>
        /// ITEM_BREAK_LIMIT through ITEM_CHANGE_SET_EFFECT alias the spellings at 73 to 76.
        /// ITEM_CHANGE_SET_OPTION, further down, is a separate value, 159.
        /// </summary>
        ITEM_BREAK_LIMIT = ITEM_BREAKLIMIT,
        ITEM_CHANGE_RARITY = ITEM_CHANGERARITY,
        ITEM_POWER_UP = ITEM_POWERUP,
        ITEM_CHANGE_SET_EFFECT = ITEM_CHANGESET_EFFECT,
        Friend = FRIEND,
        Guild = GUILD,
        PAY_SHOP = 119,
        SHOP = 120,
        QuickBattle = 121,
        BattleSeal = 122,
        /// <summary>
        /// Rebirth equals REBIRTH, 53. C# names are case-sensitive, so the two declarations do not
        /// clash, and they read and compare the same.
        /// </summary>
        Rebirth = REBIRTH,
        CONTENTS_LOCK_TYPE_BOSS_ACHIEVEMENT = 124,
        ARENA = 125,
        STAGE_HELP = 126,
        ROB_BATTLE = 127,
        PVP_1VS1_MATCH = 128,
        PVP_3VS3_MATCH = 129,
        BATTLEFIELD_RANK = 130,
        TOWN_BATTLE_SHOP = 131,
        TOWN_BATTLE_RANK = 132,
        TOWN_SHORTCUT = 133,
        DISPATCH = 134,
        CastleOwnerChat = 135,
        HostTownMap = 136,
        Ranking = 137,
        CL_CURRENCY_SHOP = 138,
        CL_ABYSSAL_RANK = 139,
        LIFT = 140,
        RAID_STAGE = 141,
        WORLD_BOSS_TAB = 142,
        Event7DayShop = 143,
        Event_PhoneNumber = 144,
        OFFLINE_BATTLE_FUNCTION = 145,
        CONTENTS_LOCK_TOWN = 146,
        SETEFFECT_CHANGE = 147,
        CLASS_LEVELUP = 148,
        CLASS_GRADEUP = 149,
        CLASS_BREAKLIMIT = 150,
        CLASS_COMPOSE = 151,
        CLASS_EXCHANGE = 152,
        CLASS_RETIRE = 153,
        PARTY_AUTO_START_TUTORIAL = 154,
        REALTIME_PVP_ASYNC = 155,
        GUILD_BATTLE = 156,
        /// <summary>
        /// ITEM_LEVEL_UP and ITEM_GRADE_UP resolve to 71 and 72, the ITEM_LEVELUP and ITEM_GRADEUP
        /// values. EQUIP_LEVELUP (1), CHARACTER_LEVELUP (77), HELPER_LEVELUP (101) and
        /// CLASS_LEVELUP (148) remain four separate codes.
        /// </summary>
        ITEM_LEVEL_UP = ITEM_LEVELUP,
        ITEM_GRADE_UP = ITEM_GRADEUP,
        ITEM_CHANGE_SET_OPTION = 159,
        GUILD_BATTLE_FIELD = 160,
        TOWN = 161,
        REALTIME_MATCH = 162,
        REALTIME_MATCH_3VS3 = 163,
        PRACTICE_PARTY = 164,
        GUILD_MALL = 165,
        CL_FRIENDS = 166,
        GuildBattleField = GUILD_BATTLE_FIELD,
        GuildInfo = 168,
        VIP_MONSTER_HALF = 169,
        GODDESS_MEMBERSHIP = 170,
        RANDOM_PACK = 171,
        PC_VIP = 172,
        SHOW_BUILDING_INFO_POPUP = 173,
        VIP_LEVEL = 174,
    }

    /// <summary>
    /// GODDESS_MONTH and GODDESS_WEEK are the implicit 1 and 2, and WEEK_CARD and MONTH_CARD are
    /// the separate codes 3 and 4. Month and week therefore each have two distinct values, and
    /// their order is reversed between the two pairs.
    /// </summary>
    public enum GoddessType
    {
        NONE                   = 0,
        GODDESS_MONTH,
        GODDESS_WEEK,
        WEEK_CARD = 3,
        MONTH_CARD = 4,
    }

    /// <summary>
    /// MALE is 1 and FEMALE 2, with Man and PLAYER_FEMALE as aliases of those. Values 3 and 4 have
    /// no name, so a Gender cast from 3 is unnamed and ToString prints it as "3".
    /// </summary>
    public enum Gender
    {
        UNKNOWN                = 0,
        MALE,
        FEMALE,
        Man = MALE,
        PLAYER_FEMALE = FEMALE,
        Common = 5,
        MONSTER = 6,
    }

    /// <summary>
    /// HELLO and WELCOME are the implicit 0 and 1, so default(GreetingType) is HELLO. The _VOICE
    /// members are the distinct codes 2 and 3.
    /// </summary>
    public enum GreetingType
    {
        HELLO,
        WELCOME,
        HELLO_VOICE = 2,
        WELCOME_VOICE = 3,
    }

    /// <summary>
    /// 아이템 인벤토리 타입 (인벤토리)
    /// </summary>
    public enum ItemInventoryType
    {
        /// <summary>
        /// INVENTORY is 0 and is therefore what an unset ItemInventoryType field holds. NONE is -1,
        /// so a field reads as NONE only when it is set to NONE explicitly.
        /// </summary>
        INVENTORY,
        DEPOT,
        PC_EQUIPED,
        NPC_EQUIPED,
        /// <summary>
        /// MAX is 4, one past NPC_EQUIPED, and several members below are larger, so it bounds only
        /// the first four locations.
        /// </summary>
        MAX,
        /// <summary>
        /// Members written as = another name are aliases. INVEN (5) and MainInven (16), written as
        /// numbers, are codes of their own and not aliases of INVENTORY (0).
        /// </summary>
        INVEN = 5,
        BANK = DEPOT,
        BAG = INVENTORY,
        PCCLASS_CHANGE = 6,
        EQUIP_CLASS = PC_EQUIPED,
        TEMP = 8,
        ADVENTURE_LOOT = 9,
        NPC = NPC_EQUIPED,
        /// <summary>
        /// PC_EQUIPED (2) has four other names: EQUIP_CLASS, EQUIP, EquippedPCInven and PC.
        /// NPC_EQUIPED (3) is also NPC, EQUIP_EXTRA and EquippedNpcInven, so a switch may list only
        /// one name from each group.
        /// </summary>
        EQUIP = PC_EQUIPED,
        EQUIP_EXTRA = NPC_EQUIPED,
        PRECIOUS = 13,
        Depot = DEPOT,
        Inventory = INVENTORY,
        EquippedPCInven = PC_EQUIPED,
        EquippedNpcInven = NPC_EQUIPED,
        MainInven = 16,
        NONE = -1,
        PC = PC_EQUIPED,
        SHOP_STORE = 18,
        STORE = 19,
    }

    /// <summary>
    /// The implicit values count up from NONE = 0 to MAIL_CONFIRM = 3, so ITEM's explicit 4
    /// continues the run, and default(ItemProvideMethod) is NONE.
    /// </summary>
    public enum ItemProvideMethod
    {
        NONE                   = 0,
        INSTANT,
        MAIL,
        MAIL_CONFIRM,
        ITEM = 4,
    }

    /// <summary>
    /// 진영
    /// </summary>
    public enum Faction
    {
        NEUTRAL,        // 중립
        CELESTIAL,      // 천족
        DEMONIC,        // 마족
        /// <summary>
        /// ALL is the implicit value 3, and the enum has no Flags attribute. NONE is -1 while
        /// NEUTRAL is 0, so an unassigned Faction reads as NEUTRAL, not NONE.
        /// </summary>
        ALL,
        SPARTA = 4,
        CONSTRAIN = 5,
        CELEOSE = 6,
        FRIEND = 7,
        LIGHT = 8,
        SHADOW = 9,
        ANY = 10,
        RED = 11,
        BLUE = 12,
        /// <summary>
        /// MAX (13) is exceeded by KARTERANT through EMPIRE (14 to 18), so it bounds only NEUTRAL
        /// to BLUE.
        /// </summary>
        MAX = 13,
        KARTERANT = 14,
        MERIDIEN = 15,
        NONE = -1,
        /// <summary>
        /// FIEND (16) and FRIEND (7) differ by one letter but are unrelated values.
        /// </summary>
        FIEND = 16,
        KINGDOM = 17,
        EMPIRE = 18,
    };

    //[Note] Client에서 메일창에서 카테고리와 세부 탭 설정에 사용하는 Enum값이다.
    // 서버에서는 Byte값 변환만해서 설정시켜주면 된다
    public enum MailTabCategory : byte
    {
        Normal,             //메일 - 일반
        FriendShipPoint,    //메일 - 우정포인트
        SeasonReward,      //메일 - 시즌 보상
        Message,            // 메일 - 메시지
        /// <summary>
        /// MAIL, FRIENDSHIP and REWARD take 1, 2 and 3, the same values as FriendShipPoint,
        /// SeasonReward and Message above. MAIL is therefore not Normal (0), and a comparison
        /// against MAIL matches the friendship-point tab.
        /// </summary>
        MAIL = 1,
        FRIENDSHIP = 2,
        REWARD = 3,
        /// <summary>
        /// With byte as the underlying type, a cast to byte and back returns every value unchanged,
        /// whether it is named or not.
        /// </summary>
        ALL = 7,
        OFFICE = 8,
        POST = 9,
        SYSTEM = 10,
    }

    //[Note] 서버(DB)에는 Mail 기능 자체에 대한 사용용도는 정해져 있지 않다
    // Client 화면쪽에는 MailTabCategory에 정의된 것만 보여준다
    public enum MailPurpose : short
    {
        /// <summary>
        /// Every member is implicit, so its value follows its position: AdminCommand is 0,
        /// FriendShipPoint 2, SystemMail 25 and EpicHeroEventReward 51. Inserting a member anywhere
        /// but the end renumbers everything after it.
        /// </summary>
        AdminCommand,           // Admin 커맨드 
        /// <summary>
        /// The Obsolete members keep their slots, UserMessage at 1 and SpotConflictRankReward at
        /// 11, so later values do not move. Any code that names one of them compiles with a warning
        /// that carries the given text.
        /// </summary>
        [Obsolete("do not used!")]
        UserMessage,            // User가 주고 받는 Mail        
        FriendShipPoint,        // 친구 요청 수락시 작성해서 보낸다
        QuestReward,            // Quest Reward
        LoginBonus,             // Login Bonus
        LandEventReward,        // Land Event Reward
        CashItem,               // 캐쉬 아이템
        TraderSell,             // Trader 판매 금액
        MakeBuildingProduct,    // 다른 사람의 건물에서 야금된 물품을 주인에게 보낼 때.
        FriendShipReward,       // 우정포인트랑 같이 우체통에 보여질 Data
        GuildDismiss,           // 길드 해산으로 휴지통으로 간 보상메일
        [Obsolete("do not used!")]
        SpotConflictRankReward,     // 전장 종료 보상 (이 전장에 귀속됨)
        TutorialReward,         // 튜토리얼 보상
        PvpReward,
        Push,
        TownBattle,             // Town 전투 보상
        VIPPackage,             // VIP Package 보상
        OperationEventReward,   // 운영 이벤트 보상
        Coupon,                 // 쿠폰 사용 보상
        GuildShop,              // 길드샵 구매 아이템
        AbyssalTowerReward,     // 심연의 탑
        CoinItem,               // 펫(CoinItem)
        QusetMissionReward,     // 미션 퀘스트 보상
        QusetAccumulateReward,  // 누적 퀘스트 보상
        QusetConnectTimeReward, // 접속시간 퀘스트 보상
        SystemMail,             // System이 주는 경우 사용
        BuildingLevelUp,        // 건물 레벨업으로 인한 보상메일.
        SpotStarReward,         // 스타보상
        PackageItem,            // 설치형 패키지 상품으로 생성된 아이템
        ProvideCount,           // 횟수가 제한된 보상
        ShareNpcReward,         // 공유된 NPC 보상
        WorldBossReward,        // 월드보스 보상
        /// <summary>
        /// PvpReward1VS1 (32) and PvpReward3VS3 (33) are separate from PvpReward (13), just as
        /// TownBattleTierReward (34) is separate from TownBattle (15).
        /// </summary>
        PvpReward1VS1,          // 실시간 1vs1 아레나 보상
        PvpReward3VS3,          // 실시간 3vs3 아레나 보상
        TownBattleTierReward,   // 타운전투 티어변경 보상
        PveReward,              // PVE 컨텐츠 보상
        ProvideRule,            // 지급 규칙에 따라 누적 지급형
        VipDailyCoupon,         // VIP용 일일 쿠폰
        Event7Day,              // 7일 출석 이벤트
        BattleFieldClear,       // 시간내에 전장 클리어에 대한 보상
        FirstPaymentEvent,      // 첫 결제 이벤트
        BattleFieldCalcReward,  // 전장 시즌 보상(전장 전체 종료시 발송되는 보상)
        ObtEvent,
        NpcAlbumReward,
        SystemMessage,          // 시스템 메시지 
        RankRobReward,          // 랭크탈환전 보상
        BingoEventReward,       // 빙고 이벤트 보상

        /// <summary>
        /// The blank lines do not affect numbering: FactionQuestReward is 47, GuildWar 48 and
        /// GuildWarReward 49.
        /// </summary>
        FactionQuestReward,     // 파벌 퀘스트 보상

        GuildWar,               // 길드전 결과를 알려주는 메일
        GuildWarReward,         // 길드전 보상

        PhoneNumberEventReward, // 폰번호 이벤트 보상
        /// <summary>
        /// EpicHeroEventReward is 51, the largest value, and no MAX member marks the end.
        /// </summary>
        EpicHeroEventReward,    // 에픽히어로 이벤트 보상
    }

    /// <summary>
    /// PC_ONLY to ALL are the implicit 0 to 3 and the rest are the explicit 4 to 8. BOSS (7) and
    /// MONSTER (8) are separate values from BOSS_ONLY (1) and MONSTER_ONLY (2).
    /// </summary>
    public enum InstageBuffTarget
    {
        PC_ONLY,
        BOSS_ONLY,
        MONSTER_ONLY,
        ALL,
        IT_FRIEND = 4,
        FRIEND_PARTY = 5,
        PLAYER = 6,
        BOSS = 7,
        MONSTER = 8,
    }

    public enum NewFriendMark
    {
        /// <summary>
        /// NONE through ALL are 0 to 3, so ALL equals FRIEND | APPROVAL numerically. The later
        /// members are plain codes, and the enum has no Flags attribute. FRIEND_ONLY (6) shares no
        /// bit with FRIEND (1), while APPROVAL_ONLY (7) has both bits.
        /// </summary>
        NONE,
        FRIEND,     // NEW 마크("신규 친구" 버튼 우측 빨간색 느낌표)
        APPROVAL,   // 승인요청  마크("커뮤니티 메인 화면" 우측 상단 빨간색 느낌표) 
        ALL,        // 1, 2번 Mark 모두
        FRIENDLIST = 4,
        APPROVALWAIT = 5,
        FRIEND_ONLY = 6,
        APPROVAL_ONLY = 7,
    }

    public enum LandEventStageType
    {
        /// <summary>
        /// MONSTER and DRACONIAN are 0 and 1, and MAX is 2. NONE is -1, so an unset field reads as
        /// MONSTER, and NONE_EVENT (3) is a different value from NONE.
        /// </summary>
        MONSTER,
        DRACONIAN,
        MAX,
        NONE = -1,
        NONE_EVENT = 3,
        NORMAL = 4,
        ADVANCE = 5,
        SPAWNEVENT_STAGE_LAND_PORTAL = 6,
    }

    public enum LandEventBroadcastType
    {
        Guild,
        Friend,
    }

    public enum LanguageType
    {
        /// <summary>
        /// INVALID is -1, so the implicit run after it starts at KR = 0, and MAXCOUNT is 3, the
        /// count of KR, ZH_CN and ZH_TW.
        /// </summary>
        INVALID = -1,
        KR,
        ZH_CN,
        ZH_TW,
        MAXCOUNT,
        /// <summary>
        /// Korea (4) and its alias KOREA are a different value from KR (0), and CN (5) differs from
        /// ZH_CN (1). MAX (8) is not a member count, and 7 has no name.
        /// </summary>
        Korea = 4,
        CN = 5,
        JP = 6,
        KOREA = Korea,
        MAX = 8,
        ko = 9,
        English = 10,
    }

    public enum EventDungeonType
    {
        /// <summary>
        /// NONE is 0 and the EVENT_SPOT_ members follow as 1 to 6, so GOBELEXTERMINATE's explicit 7
        /// continues the run without a gap.
        /// </summary>
        NONE                   = 0,
        EVENT_SPOT_FOOD_RESOURCE,
        EVENT_SPOT_EXP,
        EVENT_SPOT_HERO_UPGRADE,
        EVENT_SPOT_EQUIP_UPGRADE,
        EVENT_SPOT_HERO_SOUL,
        EVENT_SPOT_GUILD,
        GOBELEXTERMINATE = 7,
        GOLDENCOINFIGHT = 8,
        ELITE = 9,
        HUNTING = 10,
    }

    public enum DeadSkillTargetType
    {
        /// <summary>
        /// NONE = -1 puts KILLER at 0, KILLER_TEAM at 1 and KILLER_TEAM_10M at 2, so DEATH_PLAYER's
        /// explicit 3 follows directly. default(DeadSkillTargetType) is KILLER, not NONE.
        /// </summary>
        NONE = -1,
        KILLER,
        KILLER_TEAM,
        KILLER_TEAM_10M,
        DEATH_PLAYER = 3,
        ENEMY = 4,
    }
 
    public enum CubeSelectType
    {
        NONE            = 0,
        CLASS           = 1,
        NPC             = 2,
        EQUIPMENT       = 3,
        RANDOM_FRAGMENT = 4,
        SELECT_ONLY_ITEM = 5,
        RANDOM_ARTIFACT = 6,
        RANDOM = 7,
    }

    public enum HelpType
    {
        LAND_BLESS,
        GUILD_HELP,
        ClearNaturePromote = 2,
    }

    /// <summary>
    /// A getter-only view of one effect outcome, which ICombatInfo.UpdateSkillEffect takes together
    /// with an untyped userObject.
    /// </summary>
    public interface IEffectResult {
        EffectApplyType ApplyType { get; }
        ICombatInfo Attacker { get; }
        EffectType EffectType { get; }
        int SkillId { get; }
        int EffectIndex { get; }
    }

    /// <summary>
    /// Exposes a character's class, role, race, attribute, table id, level, break-limit count,
    /// equipment and skill lists through getters. SetItemSetSkillList is its only method, and it
    /// takes a list of ISkillInfo, the type IItemSetTableData.GetSkillInfo returns.
    /// </summary>
    public interface ICharacter
    {
        ClassAttribute Attribute { get; }
        ClassRole Role { get; }
        Class Class { get; }
        Race Race { get; }
        CharacterStatType StatType { get; }
        int TableId { get; }
        int Level { get; }
        int BreakLimitCount { get; }
    
        EquipItem[] EquipItems { get; }
        List<ISkillInfo> PassiveSkills { get; }
        /// <summary>
        /// Each entry is a byte, so each guild skill level held here lies between 0 and 255.
        /// </summary>
        List<byte> GuildSkillLevelList { get; }


        void SetItemSetSkillList(List<ISkillInfo> itemSetSkillList);
    }

    /// <summary>
    /// Every stat is an int. Most stats come as a pair of a plain value and a _LV value, but
    /// LEVEL_MIN, ATK_SPEED, ADJUST_ATK_SPEED, MV_SPEED, HP_REGEN, ATK_DELAY and
    /// NO_DEF_RATE_RESISTANCE have no _LV partner. IStatConfig.GetCharacterStatTable returns this
    /// interface for a stat type, table id and level.
    /// </summary>
    public interface ICharacterStatTableData
    {
        int LEVEL_MIN { get; }

        int MAX_HP { get; }
        int MAX_HP_LV { get; }

        int ATK { get; }
        int ATK_LV { get; }

        int DEF { get; }
        int DEF_LV { get; }

        int DEF_PENETRATION { get; }
        int DEF_PENETRATION_LV { get; }

        int CRI { get; }
        int CRI_LV { get; }

        int CRI_RESISTANCE { get; }
        int CRI_RESISTANCE_LV { get; }

        int CRI_DMG_RATE { get; }
        int CRI_DMG_RATE_LV { get; }

        int EVA { get; }
        int EVA_LV { get; }

        int PARRY { get; }
        int PARRY_LV { get; }

        int BLK { get; }
        int BLK_LV { get; }

        int ACC { get; }
        int ACC_LV { get; }

        int SKILL_ACC { get; }
        int SKILL_ACC_LV { get; }

        int RESISTANCE { get; }
        int RESISTANCE_LV { get; }
        
        int ATK_SPEED { get; }          // 기본 공격 스피드, 기본 공격 모션의 총 시간    
        int ADJUST_ATK_SPEED { get; }   // 기본 공격 스피드 보정
        
        int MV_SPEED { get; }           // 이동 스피드

        /// <summary>
        /// 스탯의 HP 회복량(초당)
        /// </summary>
        int HP_REGEN { get; }

        /// <summary>
        /// 생성되고나서 첫 공격까지 걸리는 시간
        /// </summary>
        int ATK_DELAY { get; }

        int HATE_RATE { get; }
        int HATE_RATE_LV { get; }

        int SUB_MAX_HP_REGEN { get; }
        int SUB_MAX_HP_REGEN_LV { get; }

        int NO_DEF_RATE_RESISTANCE { get; }        
    }

    /// <summary>
    /// Int values that IStatConfig.GetCharacterBreakLimitStatTable returns. Only the skill-damage
    /// rate and the heal-bonus rate carry a _MIN_COUNT companion.
    /// </summary>
    public interface ICharacterBreakLimitStatTableData
    {
        int MAX_HP_BREAK_LIMIT { get; }
        int ATK_BREAK_LIMIT { get; }
        int ACC_BREAK_LIMIT { get; }
        int SKILL_ACC_BREAK_LIMIT { get; }
        int CRI_BREAK_LIMIT { get; }
        int CRI_DMG_RATE_BREAK_LIMIT { get; }
        int CRI_RESISTANCE_BREAK_LIMIT { get; }
        int DEF_BREAK_LIMIT { get; }
        int PARRY_BREAK_LIMIT { get; }
        int BLK_BREAK_LIMIT { get; }
        int EVA_BREAK_LIMIT { get; }
        int RESISTANCE_BREAK_LIMIT { get; }
        int SKILL_DMG_RATE_BREAK_LIMIT { get; }
        int SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT { get; }
        int HEAL_BONUS_RATE_BREAK_LIMIT { get; }
        int HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT { get; }

    }

    /// <summary>
    /// Combat-wide settings as ints: four stat caps, an absorb rate and three reduction
    /// percentages. GetAttributeBonus takes the attacker's attribute first and the target's second.
    /// </summary>
    public interface ICombatConfig
    {
        int MaxCriStat { get; }
        int MaxBlkStat { get; }
        int MaxParryStat { get; }
        int MaxEvaStat { get; }
        int DmgAbsorbRate { get; }
        int TownBattleDmgRdcPer { get; }
        int InstagePvpDmgRdcPer { get; }
        int InstagePvpHealRdcPer { get; }
        int GetAttributeBonus(ClassAttribute attacker, ClassAttribute target);
    }

    /// <summary>
    /// One combatant as the combat code sees it. Stats are read and written by StatType,
    /// crowd-control state is keyed by CcType, and applied effects are found and removed by
    /// predicate. It also offers skill lookup, passive cooldown and trigger hooks, and a random
    /// source with its own seed setter.
    /// </summary>
    public interface ICombatInfo
    {
        /// <summary>
        /// RoomObjId is a byte, so ids within a room range from 0 to 255.
        /// </summary>
        byte RoomObjId { get; }
        LinearRandom CombatRandom { get; }
        StageObjectKey ObjectKey { get; }

        // Stat
        ClassAttribute Attribute { get; }
        ClassRole ClassRole { get;}
        Class Class { get; }
        Race Race { get; }

        int ATK_Rnd { get; }
        int DEF_REQ { get; }

        bool ShieldEquipped { get; }

        /// <summary>
        /// Base and current values are addressed by StatType, and SetCurrentStat overwrites the
        /// current one with amount. GetBonusStat also takes an attribute, a role, a class and a
        /// race to look the bonus up against.
        /// </summary>
        int GetBaseStat(StatType statType);
        int GetCurrentStat(StatType statType);
        void SetCurrentStat(StatType statType, int amount);
        int GetBonusStat(StatType statType, ClassAttribute attribute, ClassRole role, Class _class, Race race);

        // CC
        bool IsCced(CcType ccType);
        /// <summary>
        /// AddCc records a CcType together with the BaseApplyEffectSkillInfo that applied it, while
        /// IsCced and RemoveCc take the type alone.
        /// </summary>
        void AddCc(CcType ccType, BaseApplyEffectSkillInfo applySkillInfo);
        void RemoveCc(CcType ccType);

        // Skill
        ISkillInfo GetSkillInfo(int skillId);
        List<ISkillInfo>GetPassiveConditionSkillList(SkillConditionType type);
        /// <summary>
        /// userObject is typed as object, so its contents are agreed between caller and
        /// implementer, not checked by the compiler.
        /// </summary>
        void UpdateSkillEffect(IEffectResult result, object userObject);

        /// <summary>
        /// Both members take a predicate over BaseApplyEffectSkillInfo: FindApplyEffectSkillInfo
        /// returns a single entry, and RemoveApplyEffects acts on the entries the predicate
        /// accepts.
        /// </summary>
        BaseApplyEffectSkillInfo FindApplyEffectSkillInfo(Func<BaseApplyEffectSkillInfo, bool> condition);        
        void RemoveApplyEffects(Func<BaseApplyEffectSkillInfo, bool> condition);        
        void RemoveAllInstantBuff();

        // Seed
        void SetRandomSeed(int seed);

        void ProcessHealByDamage(int healAmount);
        void ProcessProtectDamage(ICombatInfo attacker, CombatDamageResultData damageData);
        void AddActiveSkill(ISkillInfo skillInfo);

        /// <summary>
        /// 패시브에 다음 스킬사용가능 시간을 구한다.
        /// </summary>
        int GetPassiveSkillNextAvailableTime(int skillId);

        /// <summary>
        /// 패시브스킬의 Cooltime을 적용
        /// </summary>
        void SetPasssiveSkillCooltime(int skillId, int nextAvailableTime);

        /// <summary>
        /// 스킬적용이 확정된 이후 패시브 반응 스킬을 발동.
        /// </summary>
        void TriggerPassiveAdvancedSkill(int skillId);

        /// <summary>
        /// 버프가 적용된 정보들을 해당 프로세스에 등록한다.
        /// </summary>
        void TakeAffectSkillSnapShot(CalculateProcess process);
        
    }

    /// <summary>
    /// Table lookups for stat code. Character and break-limit stats are found by stat type, table
    /// id and level, equipment, item-set and item tables by id, and guild skills by index and
    /// level. Equip type and attack random are found per table id.
    /// </summary>
    public interface IStatConfig
    {
        ICharacterStatTableData GetCharacterStatTable(CharacterStatType type, int tableId, int level);
        ICharacterBreakLimitStatTableData GetCharacterBreakLimitStatTable(CharacterStatType type, int tableId, int level);
        IEquipStatTableData GetEquipStatTable(int statTableId);
        IItemSetTableData GetItemSetTable(int setTableId);
        IItemTableData GetItemTable(int itemTableId);
        ISkillInfo GetGuildSkillInfo(int guildSkillIndex, int skillLevel);
        ItemEquipType GetItemEquipType(int itemTableId);

        int GetAttackRandom(CharacterStatType type, int tableId);

        /// <summary>
        /// LogError takes a message and then params object[] args, so values to report are passed
        /// after the message as separate arguments.
        /// </summary>
        void LogError(string message, params object[] args);
    }

    /// <summary>
    /// Members that take effectIndex read one effect of the skill, and the others describe the
    /// skill as a whole. The three KeyValuePair getters pair a SkillTargetCondition with an int.
    /// CloneSkillInfo returns an ISkillInfo for the level it is given.
    /// </summary>
    public interface ISkillInfo
    {
        int SkillTableId { get; }
        int Level { get; }
        int CRI_ADJ { get; }
        int NO_DEF_RATE { get; }
        ClassAttribute Attribute { get; }
        ISkillPowerUpData SkillPowerUpData { get; }

        bool StackAlways { get; }

        SkillType GetSkillType();    
        SkillTarget GetSkillTarget();
        String GetEffectObject(int effectIndex);
        int GetEffectAmount(int effectIndex);
        EffectType GetEffectType(int effectIndex);
        EffectFormulaType GetEffectFormulaType(int effectIndex);
        StatType GetBaseStatType(int effectIndex);
        StatType GetTargetStatType(int effectIndex);
        KeyValuePair<SkillTargetCondition, int> GetStatCondition(int effectIndex);
        KeyValuePair<SkillTargetCondition, int> GetCountCondition(int effectIndex);
        KeyValuePair<SkillTargetCondition, int> GetTargetCondition();
        SkillConditionType GetSkillCond();
        int GetSkillCoolTime(); 
        int GetCountMinMember(int effectIndex);
        int GetCountMax(int effectIndex);
        int GetSkillRate();
        int GetEffectRate(int effectIndex);
        int GetSkillAcc();
        bool CheckEffectCondition(int effectIndex, ICombatInfo target);

        int GetDuration();
        int GetChecktime();
        String GetSkillGroup();
        String GetSkillConditionObject();

        bool GetActivationInContents(StageType stageType);
        ISkillInfo CloneSkillInfo(int level);
    }

    /// <summary>
    /// Nine int percentages, reached from a skill through ISkillInfo.SkillPowerUpData.
    /// </summary>
    public interface ISkillPowerUpData
    {
        int REDUCE_COOLTIME_PERCENT { get; }
        int INCREASE_DAMAGE_PERCENT { get; }
        int INCREASE_HEAL_PERCENT { get; }
        int INCREASE_BUFF_PERCENT { get; }
        int INCREASE_DEBUFF_PERCENT { get; }
        int INCREASE_RESURRECT_HP_PERCENT { get; }
        int INCREASE_RUNE_PERCENT { get; }
        int INCREASE_GUILD_BUFF_PERCENT { get; }
        int INCREASE_SKILL_RATE_PERCENT { get; }
    }

    /// <summary>
    /// RequireParts is an int count. GetSkillInfo yields an ISkillInfo, the element type of the
    /// list that ICharacter.SetItemSetSkillList takes.
    /// </summary>
    public interface IItemSetTableData
    {
        int RequireParts { get; }

        ISkillInfo GetSkillInfo();
    }

    /// <summary>
    /// Returns a skill id and a level as ints. IStatConfig.GetItemTable supplies instances by item
    /// table id.
    /// </summary>
    public interface IItemTableData
    {
        int GetBoostItemSetSkillId();
        int GetBoostItemSetLevel();
    }


    /// <summary>
    /// Every getter is keyed by EquipStatType. The value getters also take a grade, and three of
    /// them add one more int: a level, a break-limit count or a power-up table id. GetStatType and
    /// GetStatValueType give the StatType and StatValueType that an EquipStatType maps to.
    /// </summary>
    public interface IEquipStatTableData
    {
        StatType GetStatType(EquipStatType type);
        StatValueType GetStatValueType(EquipStatType type);
        int GetValue(EquipStatType type, int grade);
        int GetLevelUpValue(EquipStatType type, int grade, int level);
        int GetBreakLimitValue(EquipStatType type, int grade, int breakLimitCount);
        int GetPowerUpValue(EquipStatType type, int grade,int powerUpTableId);
    }

    /// <summary>
    /// BASE is 0 and CURRENT 1. NOW_GARDE and FIRST_GRADE are the separate values 2 and 3, not
    /// aliases of the first two.
    /// </summary>
    public enum GradeType
    {
        BASE,
        CURRENT,
        NOW_GARDE = 2,
        FIRST_GRADE = 3,
    }

    public enum ItemPeriodType
    {
        /// <summary>
        /// None is 0 and has the aliases FOREVER and NONE, so default(ItemPeriodType) compares
        /// equal to all three. None and NONE differ only in case, which C# allows. ALWAYS (6) and
        /// NOPERIOD (7) are distinct values, and 4 has no name.
        /// </summary>
        None,
        Period,
        Expired,
        DUE = 3,
        FOREVER = None,
        PERIOD_ITEM = 5,
        NONE = None,
        ALWAYS = 6,
        NOPERIOD = 7,
    }

    public enum ItemCategory
    {
        /// <summary>
        /// NONE is -1 and EQUIPMENT is 0, so an unset ItemCategory field reads as EQUIPMENT.
        /// </summary>
        NONE = -1,
        EQUIPMENT               = 0,
        FRAGMENT                = 1,
        CLASS_BOOK              = 2,
        AP                      = 3,
        // The gold's other names stand here, the magic stones' around CASH: Enum.ToString picks one of
        // equal values by a binary search, not the first declared; so placed, it prints RUBIT and CASH
        // (the Item rows' CATEGORY), and with the soul and exp stones' names CHAR_SOUL_STONE and
        // ITEM_CATEGORY_ITEM_UPGRADE_EXP, which a change of this enum must keep.
        Gold = RUBIT,
        DIA = RUBIT,
        COST_GOODS_ZEIN = RUBIT,
        ITEM_CATEGORY_GOLD = RUBIT,
        GOODS_POINT = RUBIT,
        /// <summary>
        /// RUBIT carries eight names in all: itself, the five aliases above, and ASSET_GOLD and
        /// NPC_COMPOSE_FEE far below. A forward reference such as Gold = RUBIT is legal in a C#
        /// enum, and value 5 has no name.
        /// </summary>
        RUBIT                   = 4,
        FOOD                    = 6,
        RESOURCES               = 7,
        FRIENDSHIP              = 8,
        CUBE                    = 9,
        NPC                     = 10,

        LAND                    = 11,
        GLORY_POINT             = 12,
        REPLACE_ITEM_SET        = 13,
        DUNGEON_KEY             = 14,
        POWERSTONE              = 15,
        GOLEM                   = 16,
        /// <summary>
        /// TOWER keeps the value 17, and code that names it compiles with a warning carrying this
        /// message.
        /// </summary>
        [Obsolete("this member must be deprecatd")]
        TOWER                   = 17,
        CANNON                  = 18,
        DISPATCH_INSTANT_CLEAR  = 19,
        GODDESS                 = 20,
        SOULSTONE               = 21,
        CHANGE_CHAR_NAME        = 22,
        NOT_USE                 = 23,
        GRADE_UP_STONE          = 24,
        CHANGE = CASH,
        /// <summary>
        /// CASH (26) also answers to CHANGE, MAGICSTONE, CASH_GOODS_POINT, TOWNBATTLE_REMATCH_COST
        /// and ITEM_CATEGORY_ED, and 25 has no name.
        /// </summary>
        CASH                    = 26,
        MAGICSTONE = CASH,
        CASH_GOODS_POINT = CASH,
        TOWNBATTLE_REMATCH_COST = CASH,
        ITEM_CATEGORY_ED = CASH,
        GEM                     = 27,
        CONTRIBUTION_POINT      = 28,
        ITEM_CATEGORY_ITEM_UPGRADE_EXP = EXP_STONE,
        EXP_STONE               = 29,
        CHANGE_ITEM_RARITY      = 30,
        SKILL_STONE             = 31,
        NPC_GRADE_UP_STONE      = 32,
        NPC_LEVEL_UP            = 33,
        NPC_LEVEL_UP_ALL        = 34,
        EQUIP_LEVEL_UP_ALL      = 35,
        EQUIP_LEVEL_UP          = 36,
        CHANGE_ITEM_RARITY_RANDOM = 37,
        LOCK_SUB_STAT            = 38,
        REPLACE_ITEM_SET_RANDOM  = 39,
        EVENT_ROSE              = 40,
        COIN_TOWN_BATTLE        = 41,
        TOWNSET                 = 42,
        SKILL_LEVEL_UP          = 43,
        SKILL_LEVEL_UP_ALL      = 44,
        COIN_MILEAGE            = 45,
        EXP                     = 46,
        COIN_LAND               = 47,
        COIN_PARTYDUNGEON       = 48,
        INSTANT_CLEAR           = 49,
        TOWN_EXP                = 50,
        PORTRAIT                = 51,
        NPC_COMPOSE_STONE       = 52,
        OFFLINE_BATTLE_TICKET   = 53,
        HONOR_TITLE             = 54,
        EVENT_TICKET            = 55,
        CUBE_EQUIP_DURATION     = 56,
        BINGO_RANDOM            = 57,
        BINGO_PICK              = 58,
        EQUIP_BREAK_LIMIT       = 59,
        EQUIP_BREAK_LIMIT_FOR_ALL = 60,
        SHOP_BONUS_POINT        = 61,
        NPC_EXCHANGE_STONE      = 62,
        MEMBERSHIP              = 63,
        NPC_RETIRE_COIN         = 64,

        EPICHERO                = 65,
        
        // No ItemId asset
        HAVE_NO_ITEM_ID_ASSET   = 0x7FFFFFFF - 10000,

        REMAIN_TRADE                            = HAVE_NO_ITEM_ID_ASSET + 2,                       // 거래(합성 & 추출) 가능 횟수 
        REMAIN_DONATE                           = HAVE_NO_ITEM_ID_ASSET + 3,                       // 기부 가능 횟수 
        REMAIN_DONATE_RESET                     = HAVE_NO_ITEM_ID_ASSET + 4,                       // 기부 리셋
        REMAIN_BUY_GUILDSHOP                    = HAVE_NO_ITEM_ID_ASSET + 5,                       // 길드샵 구매 제한
        REMAIN_INSTANT_SEARCH_MARKET            = HAVE_NO_ITEM_ID_ASSET + 6,                       // 탐색시간 즉시 완료 제한 

        REMAIN_INSTANT_SEARCH_INN               = HAVE_NO_ITEM_ID_ASSET + 7,  
        REMAIN_INSTANT_SEARCH_PROBE             = HAVE_NO_ITEM_ID_ASSET + 8,  


        REMAIN_DEVELOP_DONATE_RUBIT             = HAVE_NO_ITEM_ID_ASSET + 9,   // 개발 루비 기부 가능 횟수 
        REMAIN_DEVELOP_DONATE_FOOD              = HAVE_NO_ITEM_ID_ASSET + 10,  // 개발 식량 기부 가능 횟수 
        REMAIN_DEVELOP_DONATE_RESOURCES         = HAVE_NO_ITEM_ID_ASSET + 11,  // 개발 자원 기부 가능 횟수 
        REMAIN_DEVELOP_DONATE_RUBIT_RESET       = HAVE_NO_ITEM_ID_ASSET + 12,  // 개발 루비 기부 리셋 가능 
        REMAIN_DEVELOP_DONATE_FOOD_RESET        = HAVE_NO_ITEM_ID_ASSET + 13,  // 개발 식량 기부 리셋 가능 
        REMAIN_DEVELOP_DONATE_RESOURCES_RESET   = HAVE_NO_ITEM_ID_ASSET + 14,  // 개발 자원 기부 리셋 가능 

        /// <summary>
        /// MAX is 2147473662, the largest value in the enum, even though the members from POINT on
        /// are declared after it.
        /// </summary>
        MAX                                     = HAVE_NO_ITEM_ID_ASSET + 15,

        /// <summary>
        /// From here the ordinary codes resume at 66, right after EPICHERO (65), and run up to
        /// ZENNY (419), with some numbers left unnamed.
        /// </summary>
        POINT = 66,
        DARKCRYSTAL = 67,
        PCEXP = 68,
        NPCEXP = 69,
        ACADEMY_KNOWLEDGE = 70,
        BATTLEZONE_COIN = 71,
        BATTLEZONE_CREDIT = 72,
        RAID_TICKET = 73,
        CONTRIBUTE_POINT = 74,
        WORLDKEY = 75,
        TIMELIMIT_DUNGEONKEY = 76,
        PVPKEY = 77,
        RAIDKEY = 78,
        MULTIROOM_RAIDKEY = 79,
        GUILD_RAIDKEY = 80,
        MULTIROOM_WAVEKEY = 81,
        BATTLEFIELDKEY = 82,
        EMBLEMS = 83,
        CONTRIBUTEGOODS = 84,
        CONTRIBUTEGOODS_PART = 85,
        CONTRIBUTEGOODS_SET = 86,
        LABKEY = 87,
        RESEARCH_MATERIAL = 88,
        CHAOS_FRACTION = 89,
        COSTUME_RECYCLING_MATERIAL = 90,
        EVENTKEY = 91,
        CHANGE_NAME = 92,
        WEAPON_COLLECT = 93,
        ARMOR_COLLECT = 94,
        STAGEREWARD_MEAT = 95,
        STAGEREWARD_VEGETABLESEED = 96,
        STAGEREWARD_FOOD = 97,
        STAGEREWARD_RESOURCE = 98,
        DROP_POINT = 99,
        TOWN_CONTINUE = 100,
        ARENA = 101,
        ATTENDANCE = 102,
        ATTENDANCE_ACC_0 = 103,
        ATTENDANCE_PERIOD = 104,
        ATTENDANCE_ACC_1 = 105,
        ATTENDANCE_ACC_2 = 106,
        ATTENDANCE_ACC_3 = 107,
        ATTENDANCE_ACC_4 = 108,
        ATTENDANCE_ACC_5 = 109,
        ATTENDANCE_ACC_6 = 110,
        ATTENDANCE_ACC_7 = 111,
        INVENTORY = 112,
        ITEM = 113,
        RUNE = 114,
        EVENT_DISCOUNT = 115,
        EVENT_MULTIPLE = 116,
        SALE = 117,
        SEEKING = 118,
        CARD = 119,
        MATERIAL = 120,
        FRIENDSHIP_POINT = 121,
        WORLD_RAID_PVP_POINT = 123,
        COIN_GUILD = 124,
        COIN_SKYDUNGEON = 125,
        COIN_TOWN_LORD = 126,
        COIN_RETIRE = 127,
        EXPERIENCE_SOURCE = 128,
        GUILD_POINT = 129,
        SILVER_MEDAL = 130,
        SUBATTRIBUTE = 131,
        EQUIP_LEVEL_GRADE = 132,
        FIXED_GRADE = 133,
        ResourceForge = 134,
        ResourceWorkshop = 135,
        NPC_CLASS = 136,
        EQUIP_FEED_EXP_TYPE_EXP = 137,
        EQUIP_FEED_EXP_TYPE_LEVEL = 138,
        EQUIP_FEED_EXP_TYPE_NECROBOX = 139,
        EQUIP_FEED_EXP_TYPE_NECROBOX_TRAINING_ITEM = 140,
        EQUIP_DEVELOP_SUB_MATERIAL = 141,
        BOX = 142,
        CARBUNCLE = 143,
        CARBUNCLE_ITEM = 144,
        CARBUNCLE_LOTTERY = 145,
        GEM_RESET_SCROLL = 146,
        ETC_ITEM = 147,
        ETC_ITEM2 = 148,
        QUEST = 149,
        SOULSTONE_EXCHANGE_ITEM = 150,
        TREASURE_BOX = 151,
        SUMMON_MATERIAL = 152,
        REACTION = 153,
        USE_ITEM = 154,
        EXCHANGE_ITEM = 155,
        TICKET = 156,
        KEY = 157,
        SELECT_BOX = 158,
        RANDOM_BOX = 159,
        SK_POINT = 160,
        ITEM_SCROLL = 161,
        EXP_FREINDSHIP = 162,
        TOWN_COIN = 163,
        LAND_COIN = 164,
        MYSTIC_GEM = 165,
        SPECIAL_GEM = 166,
        SPECIAL_COIN = 167,
        SUPPORTER_PIECE = 168,
        SKILL_BOOK = 169,
        SKILL_PIECE = 170,
        ARTIFACT_RECEIPT = 171,
        ARTIFACT_INCANTATION = 172,
        ARTIFACT_MATERIAL = 173,
        EVENT_COIN = 174,
        LEVEL_UP_STONE_4 = 175,
        LEVEL_UP_STONE_3 = 176,
        LEVEL_UP_STONE_1 = 177,
        LEVEL_UP_STONE_2 = 178,
        EQUIP_ITEM_FEED = 179,
        USER_RESOURCES = 180,
        BINGO = 181,
        PIECE = 182,
        POWER = 183,
        INVALID_VALUE = 184,
        COSTUME = 185,
        SHAPE = 186,
        Object = 187,
        BP = 188,
        ORB = 189,
        SCROLL1 = 190,
        EVENT_POINT_00 = 191,
        EVENT_POINT_02 = 192,
        SCROLL2 = 193,
        PCPIECE = 194,
        EPICCIECE = 195,
        GUILD_CONTIREVUTION = 196,
        LIMITBREAK_STONE = 197,
        TOWN_BATTLE_EMBLEM = 199,
        GOODS_GOLD_COIN = 200,
        GOODS_CASH = 201,
        GOODS_PRESTIGE_POINT = 202,
        GOODS_REPUTATION_POINT = 203,
        GOODS_ACTION_POINT = 204,
        GOODS_PVP_POINT = 205,
        GOODS = 207,
        EPIC_HERO_EVENT_POINT = 208,
        BONUS_DROP_ITEM_PERCENT = 209,
        BONUS_EXP_PERCENT = 210,
        BONUS_FRIENDSHIP_DROP_ITEM_PERCENT = 211,
        BONUS_FRIENDSHIP_EXP_PERCENT = 212,
        BONUS_RIDING_DROP_ITEM_PERCENT = 213,
        BONUS_RIDING_EXP_PERCENT = 214,
        Item_Guild_Donation = 215,
        Item_Guild_Donation_Count_Reset = 216,
        Item_Seed_Rebit = 217,
        Source = 218,
        ETC_GUILD = 219,
        STASH_RUBIT = 220,
        PLAYER_EXP = 221,
        GATHERING_FOOD = 222,
        GATHERING_RESOURCES = 223,
        USEITEM = USE_ITEM,
        EXP_ITEM_TABLE = 226,
        ITEM_TRAINER = 227,
        PRESET_CHANGE = 228,
        SKILL_SLOT_EXTEND = 229,
        COLOSSEUM_UNARMED_COOLTIME_RESET = 230,
        SKILL_TRAINING = 231,
        CHANGE_JOB_POINT_PROMOTION = 232,
        CHAR_DELETE_CANCEL = 233,
        PLAY_TIME_ALARM = 234,
        EXP_ITEM_TABLE_FOR_EQUIP = 235,
        ADD_EQUIP_GACHA_AUTO_REFINE_TIME = 236,
        AUTO_ATTACHKIT = 237,
        REFINING_MOUNT = 238,
        EQUIP_CLEAR = 239,
        ATTACH_KIT = 240,
        EQUIP_ATTACH_POINT_RESETTING = 241,
        ADD_EQUIP_GACHA_REFINE_POINT_RETRY = 242,
        CHANGE_GRADE_SELECT = 243,
        RARE_UPGRADE_SELECT = 244,
        ATTACH_KIT_NEW = 245,
        REBIRTH_POINT_RESETTING = 246,
        LOCKSTAT = 247,
        MINERAL = 248,
        MILEAGE = 249,
        TICKET_INSTANT_CLEAR = 250,
        VIRTUAL_COIN = 252,
        TOWNBATTLE_BUILDING_POINT = 253,
        TOWNBATTLE_START_COST = 255,
        CURRENCY = 256,
        Point = 257,
        /// <summary>
        /// EVENTITEM, EVENT_KEY and EVENT_ITEM all resolve to EVENTKEY, 91. EVENT_ITEM goes through
        /// EVENTITEM, so repointing EVENTITEM moves EVENT_ITEM with it. EVENT (341) is unrelated.
        /// </summary>
        EVENTITEM = EVENTKEY,
        MAX_ITEMCATEGORY = 259,
        RewardGuildPoint = 260,
        TOKEN_BRONZE = 261,
        TOKEN_SILVER = 262,
        TOKEN_GOLD = 263,
        SOMETOOLS = 264,
        TERAIN = 265,
        HONOR_TITLE_SCROLL = 266,
        PC_LIMITBREAK_STONE_A = 267,
        PC_LIMITBREAK_STONE_S = 268,
        PC_ELEMENTBINDING_MATERIAL = 269,
        PC_REBIRTH_MATERIAL = 270,
        MERCENARY_GRADE_STONE_NOMAL = 271,
        MERCENARY_GRADE_STONE_HERO = 272,
        CHALLENGE_BOSS_AP_RECOVERY_ITEM = 273,
        ELEMENT_PIECE = 274,
        MERCENARY_GRADE_EXP_ITEM = 275,
        PC_SKILL_POINT = 276,
        SOCIAL_SOMETOOLS = 277,
        TRIBE_SOMETOOLS = 278,
        LOVE_TOKEN = 279,
        GUILD_KARMA = 280,
        PC = 281,
        PC_SKILL_SCROLL = 282,
        PC_GRADEUP = 283,
        MERCENARY_SKILL_SCROLL = 284,
        MERCENARY_GRADEUP = 285,
        PC_COSTUME = 286,
        MERCENARY_COSTUME = 287,
        PC_SKILL_EXP_ITEM = 288,
        PC_WEAPON = 289,
        PC_SET_ITEM = 290,
        PC_GLOBE_ITEM = 291,
        PC_BRACER_ITEM = 292,
        PC_NECKLACE_ITEM = 293,
        PC_BELT_ITEM = 294,
        PC_SHOES_ITEM = 295,
        SERVANT_CONTINUOUS_QUEST = 296,
        SOMETOOLS_NOSELL = 297,
        CASH_INSTALLATION = 298,
        NORMAL_INSTALLATION = 299,
        BLUE_INSTALLATION = 300,
        YELLOW_INSTALLATION = 301,
        RED_INSTALLATION = 302,
        TERAIN_RECIPE = 303,
        MERCENARY = 304,
        NORMAL_INSTANT_SEARCH = 305,
        SPECIAL_INSTANT_SEARCH = 306,
        RAID_INSTANT_SEARCH = 307,
        EVENT_KEY = EVENTKEY,
        /// <summary>
        /// CHAR_SOUL_STONE equals SOULSTONE, 21, while NPC_SOWL_STONE (364) and
        /// SOULSTONE_EXCHANGE_ITEM (150) are separate values.
        /// </summary>
        CHAR_SOUL_STONE = SOULSTONE,
        Name = 310,
        Diamond = 311,
        Stamina = 312,
        GUILD_COIN = 313,
        CLASS_COMPOSE_FEED_MATERIAL = 314,
        CLASS_COMPOSE_TARGET_MATERIAL = 315,
        CLASS_EXCHANGE_FEED = 316,
        HOLE_PIECE = 317,
        HOLE = 318,
        RUNE_STONE = 319,
        REALTIME_MATCHING_POINT = 320,
        SOLDIER_STORAGE = 321,
        CHARACTER_CLASS = 322,
        METARIAL = 323,
        EVENT_METARIAL = 324,
        EVENT_RESOURCE = 325,
        BINGO_SHUFFLE_CARD = 326,
        BINGO_PICK_CARD = 327,
        COIN_NPC = 328,
        FAVOR_MATERIAL = 329,
        UNKNOWN_SECRET_MATERIAL = 330,
        ASSET_GOLD = RUBIT,
        NPC_COMPOSE_MATERIAL = 332,
        NPC_COMPOSE_FEE = RUBIT,
        ITEM_CATEGORY_GROWTH_EXP_ITEM_BOX = 334,
        ITEM_CATEGORY_GROWTH_PET_TREND_CONTINUAL_PLAY = 335,
        EXP_BOOK = 336,
        BUCKET = 337,
        CLASS_UNDO_BREAK_LIMIT_STONE = 339,
        EVENT_ITEM = EVENTITEM,
        EVENT = 341,
        SALE_FREE = 342,
        TOWNFAME = 343,
        GLORY_RANK = 344,
        PRESTIGE = 345,
        EVENT_COUNT_DECREASE = 346,
        PACKAGE_OPEN = 347,
        BOSS_POINT = 348,
        TOWNBATTLE = 349,
        KEY_FAIRY = 350,
        UIMONEY_GUILDPOINT = 351,
        NPCStorage = 352,
        BREAK_LIMIT_RANDOM_BASE = 353,
        BREAK_LIMIT_RANDOM_CHARACTER_TYPE = 354,
        CHANGE_RARITY = 355,
        CHANGE_SET = 356,
        ENCHANTMENT_ITEM = 357,
        COMPOUND = 358,
        DEMOLITION = 359,
        DECOMPOSITION = 360,
        CHANGE_BASE_EFFECT = 361,
        CHANGE_OPTION_ITEM = 362,
        EVOLUTION_ITEM = 363,
        NPC_SOWL_STONE = 364,
        ARTIFACT_SUMMON_STONE = 365,
        ITEM_CATEGORY_ITEM_REMAIN_EN_EXP = 366,
        LEVELUP_STONE = 369,
        UPGRADE_STONE = 370,
        PCSLOT = 371,
        PCCLASS_EXP = 372,
        FREE = 373,
        ENERGY = 374,
        ENERGY_BATTLE = 375,
        PC_BANK_MONEY = 376,
        PC_BANK_ESPER = 377,
        ESPER = 378,
        ENERGY_BOOSTER = 379,
        QUESTPOINT = 380,
        CLIENT_PRESENTPOINT = 381,
        PORTRAIL_POINT = 382,
        CHANGE_RACE_ITEM = 383,
        RENAME_COUPON = 384,
        CHANGE_SEX_ITEM = 385,
        RENAME_FACTION = 386,
        FACTION_CHANGE_TICKET = 387,
        ETHER_SYNTHESIS_BONUS_RATE_ITEM = 388,
        GACHA_COUPON = 389,
        EXTRA_GACHA_COUPON = 390,
        GOLD_GACHA_COUPON = 391,
        RENAME_GUILD = 392,
        HOLD_RESET_TICKET = 393,
        VIP_RESET_COUPON = 394,
        ITEM_CONVERT_COUPON = 395,
        BASE_RESOURCE_CONVERT_COUPON = 396,
        QUEST_CONVERT_COUPON = 397,
        HEROUP_TICKET = 398,
        ETHER_PIECE_UPGRADE_COUPON = 399,
        Town_Cash = 400,
        MAGIC_POWDER = 402,
        FOODPOINT = 403,
        RELATION = 404,
        HONORPOINT = 405,
        ABSTATE_POINT = 406,
        TOWNBATTLE_DEED = 407,
        TOWNBATTLE_RANK_POINT = 408,
        TOWNBATTLE_ENEMY_TROPHY = 409,
        CLAN_ARTIFACT_CURRENCY = 410,
        ARENA_POINT = 411,
        CLAN_POINT = 412,
        EVENT_POINT = 413,
        ITEM_HEAD_NORMAL = 414,
        WINDOW_WEAPON = 415,
        MATERIAL_SEALSTONE = 416,
        PET = 417,
        ATTRIBUTE = 418,
        ZENNY = 419,
    }

    public enum EquipOwnerType
    {
        /// <summary>
        /// PLAYER (1) has six other names and NPC (2) has two. The distinct codes are NONE, PLAYER,
        /// NPC, and INVENTORY through SOCKET (6 to 9), with 3 to 5 left unnamed.
        /// </summary>
        NONE                   = 0,
        PLAYER,
        NPC,
        PC = PLAYER,
        PC_CLASS = PLAYER,
        CLASS = PLAYER,
        SHARE_NPC = NPC,
        eClass = PLAYER,
        Pc = PLAYER,
        Npc = NPC,
        CHARACTER = PLAYER,
        INVENTORY = 6,
        PET = 7,
        SLOT = 8,
        SOCKET = 9,
    }
    
    public enum EquipLimitType
    {
        /// <summary>
        /// ALL is 0, so an unset field reads as ALL. PLAYER here is 6, a code of its own, whereas
        /// in EquipOwnerType PLAYER and PC share 1. Casting (EquipLimitType)EquipOwnerType.PLAYER
        /// therefore yields PC, not PLAYER.
        /// </summary>
        ALL,
        PC,
        NPC,
        NONE = -1,
        NEVER = 3,
        NOT_LIMIT = 4,
        LIMIT_BY_NPC_GROUP = 5,
        PLAYER = 6,
        LIMIT_MONSTER_ID = 7,
    }

    public enum ItemEquipType
    {
        /// <summary>
        /// NONE is -1 and ONEHAND is 0, so an unset field reads as ONEHAND.
        /// </summary>
        NONE = -1,
        ONEHAND                = 0,     
        POLEARM                = 1,     
        BOW                    = 2,     
        SHIELD                 = 3,     
        ROD                    = 4,     
        ARMOR                  = 5,     
        NECKLACE               = 6,     
        BELT                   = 7,     
        RING                   = 8,     
        EARRING                = 9,     
        KNUCKLE                = 10,    
        LOOK_ARMOR             = 11,                           
        LOOK_WING              = 12,                           
        FISHINGROD             = 13,                           
        HARVEST_AXE            = 14,                           
        HARVEST_PICK           = 15,                           
        HARVEST_GLOVE          = 16,  
        GRADE_UP               = 17,
        PLATE                  = 18,
        LEATHER                = 19,
        ROBE                   = 20,
        NO_ARMOR               = 21,
        BAND_PLATE             = 22,
        BAND_LEATHER           = 23,
        BAND_CLOTH             = 24,
        /// <summary>
        /// WEAPON is a forward reference to WEAPON_SWORD, 44, so it compares equal only to
        /// WEAPON_SWORD and not to WEAPON_BOW or the other WEAPON_ members. Value 25 has no name.
        /// </summary>
        WEAPON = WEAPON_SWORD,
        CHEST = 26,
        HAND = 27,
        SHOULDER = 28,
        PANTS = 29,
        HEAD = 30,
        SHOES = 31,
        CLOAK = 32,
        FASHION_BATTLE = 33,
        ACCESSORY_HAT = 34,
        ACCESSORY_FACE = 35,
        ACCESSORY_BACK = 36,
        ACCESSORY_EAR = 37,
        BRACELET = 38,
        ACCESSORY_ORNAMENT = 39,
        ACCESSORY_RIGHT_HAND = 40,
        ACCESSORY_LEFT_HAND = 41,
        LOOK_BODY = 42,
        LOOK_UNIQUE = 43,
        WEAPON_SWORD = 44,
        WEAPON_BOW = 45,
        WEAPON_STAFF = 46,
        WEAPON_STICK = 47,
        WEAPON_METEORBLADE = 48,
        /// <summary>
        /// WEAPON_SHIELD (49) and SHIELD (3) are different values, as are ARMOR (5) and the ARMOR_
        /// members.
        /// </summary>
        WEAPON_SHIELD = 49,
        WEAPON_BAND0 = 50,
        WEAPON_BAND1 = 51,
        WEAPON_BAND2 = 52,
        ARMOR_CLOAK = 53,
        ARMOR_MALE = 54,
        ARMOR_FEMALE = 55,
        ARMOR_TAIL = 56,
        ARMOR_ROBE = 57,
        ACCESSORY_NECKLACE = 58,
        ACCESSORY_EAR_RING = 59,
        ACCESSORY_RING = 60,
        COLLECT_DETERMINAL = 61,
        COLLECT_WATER = 62,
        COLLECT_FIRE = 63,
        COLLECT_GRASS = 64,
        ACCESSORY_BELT = 65,
        COLLECT_HOLY = 66,
        INVALID_VALUE = 67,
        ARTIFACT = 68,
        WEAPON_RIGHT = 69,
        WEAPON_LEFT = 70,
        WEAPON_LEFT_WAND = 71,
        WEAPON_LEFT_BOOK = 72,
        WEAPON_OFFHAND = 73,
        TOP = 74,
        BOTTOM = 75,
        BOTTOM_FOOT = 76,
        BOTTOM_FOOT_PANTS = 77,
        WING = 78,
    }

    public enum ItemRarity
    {
        NONE = -1,
        COMMON                 = 0,     // 일반     색상값 0xFF878787      White & Gray    일반
        RARE                   = 1,     // 희귀     색상값 0xFF00BF0B      Green           희귀
        MAGIC                  = 2,     // 레어     색상값 0xFF2362C6      Blue            레어
        LEGEND                 = 3,     // 영웅     색상값 0xFFC01DCF      Purple          영웅
        UNIQUE                 = 4,     // 전설     색상값 0xFFFF7500      Gold(Orange)    전설

        /// <summary>
        /// MAX takes UNIQUE + 1 = 5 implicitly, so a loop from COMMON up to MAX visits five
        /// rarities, and the aliases after it do not change that.
        /// </summary>
        MAX,
        Normal = COMMON,
        /// <summary>
        /// Epic, SS and MERIT equal LEGEND, 3, and EPIC reaches 3 through Epic. Legendary is
        /// UNIQUE, 4, not LEGEND, while Normal and Junk are COMMON, 0.
        /// </summary>
        Epic = LEGEND,
        Junk = COMMON,
        SS = LEGEND,
        EPIC = Epic,
        MERIT = LEGEND,
        Legendary = UNIQUE,
    }

    public enum EquipStatType
    {
        /// <summary>
        /// MAIN1 is 0, MAIN2 1 and SUB 2. MAIN is a separate value, 3, not a name for MAIN1 or
        /// MAIN2.
        /// </summary>
        MAIN1,
        MAIN2,
        SUB,       
        MAIN = 3,
    }

    public enum ItemConfirmType
    {
        CHANGE_SET,
        CHANGE_RARITY,
        CHANGE_POWERUP,
        PreCheck = 3,
        DEVELOP = 4,
    }

    public enum GuildRankType {
        /// <summary>
        /// All members through GUILD_WAR_POINT_DEMONIC are implicit, 0 to 11, and NOT_USE occupies
        /// 3. Removing NOT_USE would shift WIN_POINT and everything after it down by one, and
        /// BATTLE_FIELD_STAGE's explicit 12 follows directly.
        /// </summary>
        COMBAT_POWER,
        COMBAT_POWER_CELESTIAL,
        COMBAT_POWER_DEMONIC,
        NOT_USE,        // 사용하지 않음
        WIN_POINT,
        WORLD_BOSS_DAMAGE_GUILD,
        WORLD_BOSS_DAMAGE_GUILD_CELESTIAL,
        WORLD_BOSS_DAMAGE_GUILD_DEMONIC,
        BATTLE_FIELD,
        GUILD_WAR_POINT,
        GUILD_WAR_POINT_CELESTIAL,
        GUILD_WAR_POINT_DEMONIC,
        /// <summary>
        /// WORLD_BOSS (13) is not WORLD_BOSS_DAMAGE_GUILD (5), and BATTLEFIELD_RANK (16) is not
        /// BATTLE_FIELD (8). CELESTIAL (14) and DEMONIC (15) are also separate from the _CELESTIAL
        /// and _DEMONIC variants above.
        /// </summary>
        BATTLE_FIELD_STAGE = 12,
        WORLD_BOSS = 13,
        CELESTIAL = 14,
        DEMONIC = 15,
        BATTLEFIELD_RANK = 16,
    }

    public enum GuildNpcContentsType
    {
        DISPATCH,
        STAGE,
        BOX = 2,
        RAID = 3,
        PARTY_MEMBER = 4,
    }

    public enum GuildPosition
    {
        /// <summary>
        /// Many names alias NONE (0), NORMAL (4) or MASTER (10). MASTER is smaller than USER (15)
        /// and the later codes, so comparing positions with &lt; or &gt; does not put MASTER
        /// highest.
        /// </summary>
        NONE                   = 0,
        NORMAL                 = 4,
        MASTER                 = 10,
        APPOINTED = 11,
        ELDER = 12,
        GUILDMASTER = MASTER,
        MEMBER = NORMAL,
        USER = 15,
        VICEMASTER = 16,
        GUILDPOSITION_NONE = NONE,
        /// <summary>
        /// FOUNDING_MEMBER equals MASTER (10), and APPLICANT and Vice below equal NORMAL (4). An
        /// applicant therefore compares equal to a plain member, while VICEMASTER (16), VICECAPTAIN
        /// (21) and DEPUTY_MASTER (23) are separate codes.
        /// </summary>
        FOUNDING_MEMBER = MASTER,
        APPLICANT = NORMAL,
        DEPUTY = 19,
        GUILDLORD = 20,
        VICECAPTAIN = 21,
        Normal = NORMAL,
        Master = MASTER,
        Vice = NORMAL,
        DEPUTY_MASTER = 23,
        SUBMASTER = 24,
        POSITION_NONE = NONE,
        POSITION_MASTER = MASTER,
        POSITION_MEMBER = NORMAL,
        MANAGER = 26,
        LEADER = 27,
        ANIKI = 28,
    }

    public enum GameConfigType : short
    {
        /// <summary>
        /// The underlying type is short, and MAX is 3, one past NOTICE_URL. EVENT_SPOT_RESET (4)
        /// and FRIENDSHIP_RESET (5) are distinct from DAILY_EVENTSPOT_RESET_TIME (0) and
        /// DAILY_FRIENDSHIP_RESET_TIME (1).
        /// </summary>
        DAILY_EVENTSPOT_RESET_TIME = 0,
        DAILY_FRIENDSHIP_RESET_TIME,
        NOTICE_URL,
        MAX,
        EVENT_SPOT_RESET = 4,
        FRIENDSHIP_RESET = 5,
    }

    public enum GuildLogType
    {
        CREATE                                  = 0,
        LEVELUP                                 = 1,
        GUILD_JOIN                              = 2,
        GUILD_LEAVE                             = 3,
        GUILD_SECESSION                         = 4,
        CHANGE_GUILD_MASTER                     = 5,
        ACQUIRE_GUILD_BUFF                      = 6,
        LEVELUP_GUILD_BUFF                      = 7,
        WORLD_BOSS_DAMAGE                       = 8,
        WORLD_BOSS_RANKING                      = 9,
        CHANGE_GUILD_NAME                       = 10,
        BATTLE_FIELD_POINT                      = 11,
        BATTLE_FIELD_CHANGE_SPOT                = 12,
        GUILD_WAR_PICK                          = 13,
        GUILD_WAR_MATCHING                      = 14,
        GUILD_WAR_RESULT                        = 15,
        GUILD_WAR_SELECT_STAGE                  = 16,
        GUILD_WAR_NO_PLAY                       = 17,
        GUILD_WAR_ALL_STAGE_END                 = 18,
        ALLY_GUILD_BASECAMP_REMOVE = 19,
        /// <summary>
        /// The names from here alias earlier codes: WITHDRAWAL is GUILD_LEAVE (3) and KICK is
        /// GUILD_SECESSION (4). BATTLEFIELD_PICK is BATTLE_FIELD_CHANGE_SPOT (12), not
        /// GUILD_WAR_PICK (13), and GUILDWAR_GUILD_RESULT is GUILD_WAR_ALL_STAGE_END (18), not
        /// GUILD_WAR_RESULT (15).
        /// </summary>
        WITHDRAWAL = GUILD_LEAVE,
        KICK = GUILD_SECESSION,
        CHANGE_MASTER = CHANGE_GUILD_MASTER,
        GUILD_SKILL = ACQUIRE_GUILD_BUFF,
        GUILD_SKILL_LEVELUP = LEVELUP_GUILD_BUFF,
        WORLDBOSS_RANK = WORLD_BOSS_RANKING,
        BATTLEFIELD_PICK = BATTLE_FIELD_CHANGE_SPOT,
        GUILDWAR_NOT_Play = GUILD_WAR_NO_PLAY,
        GUILDWAR_GUILD_RESULT = GUILD_WAR_ALL_STAGE_END,
    }

    public enum JobType
    {
        CALCULATE_RANK_ABYSSAL_TOWER       = 0,     // PvP 서버의 심연의 탑 랭킹 계산 Job
        CALCULATE_RANK_PVP                 = 1,     // PvP 서버의 실시간 아레나 랭킹 계산 Job
        ORGANIZE_STRANGE_GUILD             = 2,     // "미지의 길드" 멤버 유저들 최신화
        SWAP_GUILD_MASTER                  = 3,     // 접속기록 만기로 길드장이 탈퇴된 길드에 길드원 중에 길드장 선정
        RANKING_TIER_COUNT_REPORT          = 4,     // "타운전투" 랭킹 티어 인원 변화 로그
        BATTLE_FIELD                       = 5,     // 전장 랭킹(PvP 와 DMS 두개의 job을 같이 돌림)
        CALCULATE_RANKROB_DAILY            = 6,     // 실시간 랭크 탈환전(ArenaRob) 
        CLEAR_FACTION_QUEST_COUNT          = 7,     // 파벌별 퀘스트 클리어 횟수 정산 및 큐레이터 보상일 경우 지급처리
    }

    public enum MembershipType
    {
        NONE                    = 0,
        MEMBERSHIP_WEEK         = 1,
        MEMBERSHIP_MONTH        = 2,
        MEMBERSHIP_MONTH_PREMIUM = 3,
    }
    
    public enum NoDefResult
    {
        NONE,                //DEF 관통 없음
        NO_DEF,              //DEF 관통
        NO_DEF_RESIST,       //DEF 관통 레지스트 (binary hit)        
        /// <summary>
        /// NONE, NO_DEF and NO_DEF_RESIST are 0 to 2, and LP is a distinct 3.
        /// </summary>
        LP = 3,
    }


    /// <summary>
    /// The enum is not marked Flags, yet PC (1) and NPC (2) are single bits, and ALL (65535) sets
    /// the low 16 bits, so ALL masked with PC or NPC is non-zero. PC | NPC is 3, which has no name
    /// and prints as "3".
    /// </summary>
    public enum OperationEventPcTypeMask : int
    {
        PC                  = 1,
        NPC                 = 2,
        ALL                 = 65535,
    }


    /// <summary>
    /// Each building is one bit, from TOWN_HALL at 1 to TRADER at 256, and with Flags, INN | MARKET
    /// (2 + 128 = 130) prints as "INN, MARKET". ALL (65535) also sets bits 9 to 15, which no
    /// building uses, so it differs from the OR of the named buildings, 511.
    /// </summary>
    [Flags]
    public enum OperationEventBuildingTypeMask
    {
        TOWN_HALL           = 1 << 0,
        INN                 = 1 << 1,
        TEMPLE              = 1 << 2,
        MAGICTOWER          = 1 << 3,
        PROBE               = 1 << 4,
        ARMORY              = 1 << 5,
        WORKSHOP            = 1 << 6,
        MARKET              = 1 << 7,
        TRADER              = 1 << 8,
        ALL                 = 65535,
    }

    /// <summary>
    /// The underlying type is uint, so ALL fits. The single-bit members run from NORMAL_S1 (1) to
    /// GUILD_WAR (1 &lt;&lt; 20 = 1048576).
    /// </summary>
    [Flags]
    public enum OperationEventSpotType : uint
    {
        NONE                = 0,
        NORMAL_S1           = 1 << 0,
        NORMAL_S2           = 1 << 1,
        NORMAL_S3           = 1 << 2,
        NORMAL_S4           = 1 << 3,
        NORMAL_S5           = 1 << 4,

        EVENT_DUNGEON       = 1 << 5,
        ABYSSAL_TOWER       = 1 << 6,
        TOWN_BATTLE         = 1 << 7,
        PVP_SPOT_BATTLE_FIELD_REALTIME_1VS1 = 1 << 8,
        PVP_SPOT_BATTLE_FIELD_REALTIME_3VS3 = 1 << 9,
        NONE_LANDEVENT      = 1 << 10,
        NONE_RAID           = 1 << 11,
        NONE_SCENARIO       = 1 << 12,
        NONE_TUTORIAL       = 1 << 13,
        PVP_SPOT_BATTLE_FIELD = 1 << 14,
        NONE_WORLDBOSS      = 1 << 15,
        PVP_ASYNC           = 1 << 16,
        RAID                = 1 << 17,
        BATTLE_FIELD_1      = 1 << 18,
        RANK_ROB            = 1 << 19,
        GUILD_WAR           = 1 << 20,

        /// <summary>
        /// NORMAL_ALL is 1 + 2 + 4 + 8 + 16 = 31, and PVP_ALL is 128 + 256 + 512 + 65536 = 66432.
        /// Both are built from bits, so, for example, NORMAL_ALL.HasFlag(NORMAL_S3) is true.
        /// </summary>
        NORMAL_ALL          = NORMAL_S1 | NORMAL_S2 | NORMAL_S3 | NORMAL_S4 | NORMAL_S5,
        PVP_ALL             = TOWN_BATTLE | PVP_SPOT_BATTLE_FIELD_REALTIME_1VS1 | PVP_SPOT_BATTLE_FIELD_REALTIME_3VS3 | PVP_ASYNC,
        ALL                 = 0xFFFFFFFF, // unsigned int max
        /// <summary>
        /// CONTENT through NONE_FARMING are consecutive integers rather than single bits, so they
        /// share bits with the flag members and with each other. A bitwise test against one of them
        /// therefore also matches on those shared bits.
        /// </summary>
        CONTENT = 66433,
        LAND_EVENT = 66434,
        NORMAL_EASY = 66435,
        NORMAL_NORMAL = 66436,
        NORMAL_HARD = 66437,
        NORMAL_VERY_HARD = 66438,
        NORMAL_INFERNO = 66439,
        EVENT = 66440,
        PVP_ARENA = 66441,
        PVP_GROUP = 66442,
        PVP = 66443,
        NORMAL = 66444,
        NONE_STORY = 66445,
        NONE_TRIAL = 66446,
        NONE_FARMING = 66447,
    }


    public enum OperationEventLabelType
    {
        NONE                = 0,
        HOT                 = 1,
        RECOMMEND           = 2,
    }

    public enum OperationEventMenuType
    {
        NONE                = 0,
        HOTTIME             = 1,
        MISSION             = 2,
        DISCOUNT            = 3,
        SHOP                = 4,
        LOGIN               = 5,
        FREE                = 6,
        STAGEGUIDE          = 7,
        FOLD_STAGE_GUIDE = 8,
    }

    public enum OperationEventCategory
    {
        NONE                = 0,
        BENEFIT             = 1,
        QUEST               = 2,
        TEXT = 3,
        WEB = 4,
        Notice = 5,
        ICON = 6,
        RUNNING = 7,
        OpCat_Event_Reward = 8,
        OpCat_Normal = 9,
        OpCat_Quest = 10,
    }

    public enum OperationEventRecycleType
    {
        NONE                = 0,
        DAY                 = 1,
        WEEK                = 2,
        MONTH               = 3,
    }

    public enum OperationEventReqType
    {
        NONE                = 0,
        VIP                 = 1,
    }

    /// <summary>
    /// The enum is not marked Flags. Vote is 1 and CommentRecomand is 1 &lt;&lt; 2 = 4, which
    /// leaves 2 unnamed, and Vote | CommentRecomand is 5, which has no member, so ToString prints
    /// "5".
    /// </summary>
    public enum IllustratedNpcAccessMask 
    {
        None = 0,
        Vote = 1,
        CommentRecomand = 1 << 2,
        VOTE = Vote,
        NPC_COMMENT_RECOMMEND = CommentRecomand,
    }
}
