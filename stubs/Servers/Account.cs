// Stand-in for the game's servers: the one in-memory account that the stand-in game server
// serves (a character, a few heroes, items, a town, quests, mail, a friend, a guild), or an
// account of the same sign-in that has no character yet (Account(false)), whose character
// CGCreatePcReq creates (CreateCharacter). The field names are the names the answer packets
// use, so the generic rule fills answers from them and requests that carry one of these names
// change it.
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public class Account
    {
        public long UserId = 1001;
        public long PcId = 2001;
        public string Name = "Stand-in";
        public string GroupName = "standin";
        public string VendorId = "standin-vendor";
        public string Uuid = Guid.NewGuid().ToString("N");
        public string Key = Guid.NewGuid().ToString("N");
        public long ReconnectOtp = 1;

        public UserCommonData UserData;
        public TownData TownData;
        public DeckId DeckId;
        public PcClassData PcClass;
        public Dictionary<int, int> PlayerAssetMap = new Dictionary<int, int> { { 1, 100000 }, { 2, 500 }, { 3, 60 } };
        // The AP's standard time: the AP counts one up every AP_REGEN_TIME minutes since it, up to
        // MaxAp (DateTime.MinValue: full), as the client counts it (GCUpdateApPacket).
        public DateTime ApStandardTime = DateTime.MinValue;
        // The event keys held (item table id: the count since a time): the world boss's WORLD_BOSS_KEY_451,
        // the epic hero stage's EPIC_HERO_KEY_452, the event stage's EVENT_KEY_453, the rank rob's, the
        // async arena's ARENA_KEY_7600, the town battle's TOWNBATTLE_KEY_7601, full (Event_Key
        // MAX_COUNT; but the epic hero's, see the constructor).
        public Dictionary<int, RechargeAsset> RechargeAssetMap = new Dictionary<int, RechargeAsset>
        {
            { 451, new RechargeAsset { UtcTime = DateTime.UtcNow, Amount = 3 } }, { 452, new RechargeAsset { UtcTime = DateTime.UtcNow, Amount = 3 } }, { 453, new RechargeAsset { UtcTime = DateTime.UtcNow, Amount = 3 } },
            { 500, new RechargeAsset { UtcTime = DateTime.UtcNow, Amount = 5 } }, { 7600, new RechargeAsset { UtcTime = DateTime.UtcNow, Amount = 5 } },
            { 7601, new RechargeAsset { UtcTime = DateTime.UtcNow, Amount = 5 } }
        };
        // The next reset time of each ResetTimeCountType (GameServer.Events.cs), sent at login; a
        // reset whose time has passed refills the event keys that wait for it.
        public Dictionary<ResetTimeCountType, DateTime> ResetTimeMap = GameServer.NewResetTimes(DateTime.UtcNow);
        public List<NpcClassData> NpcClassDataList = new List<NpcClassData>();
        // The heroes in the storage (a break limit's undo and a compose give them).
        public List<NpcStorageData> NpcStorageDataItemList = new List<NpcStorageData>();
        public List<EquipItem> EquipItemList = new List<EquipItem>();
        // The item development results that wait for the player's confirm (a rarity or set change,
        // a power-up), by the GUID their answer carried: the item as it would become.
        public Dictionary<string, EquipItem> ItemResults = new Dictionary<string, EquipItem>();
        public List<SimpleQuestData> DailyQuestList = new List<SimpleQuestData>();
        // The outpost's quests of the day (its quest NPC's page; Value1 the objective count, Value2
        // the count reached): the Quest rows of OUT_POST_QUEST, done, their rewards not taken yet.
        public List<SimpleQuestData> OutpostQuestList = GameServer.OutpostQuests(true);
        // The faction's board of the outpost's quests (its quest NPC's page): the outpost quests'
        // rewards taken, and the board's rewards taken (their Quest_Outpost_Group indexes).
        public long OutpostQuestAccumulate;
        public List<int> OutpostRewardRecvList = new List<int>();
        // The day's random quests (GameServer.RandomQuests: their Quest row, rank, slot and the
        // character's level when drawn; Value1 the objective count, Value2 the count reached).
        public List<SimpleRandomQuestData> RandomQuestList = new List<SimpleRandomQuestData>();
        public Dictionary<int, QuestMissionData> QuestMissionDataMap = new Dictionary<int, QuestMissionData>();
        // The quests' accumulate boxes (a Quest_Accumulate row each; ObjectiveCount the quests of
        // its type done, LastReceivedCount its boxes received).
        public Dictionary<int, QuestAccumulateData> QuestAccumulateDataMap = new Dictionary<int, QuestAccumulateData>();
        // The character's story in order (Value1 the objective count, Value2 the count reached): the
        // first one's objective met, its reward not taken yet.
        public QuestData[] StoryPcQuests =
        {
            new QuestData { Id = 800, Type = QuestType.STORY_PC, Value1 = 1, Value2 = 1 },
            new QuestData { Id = 801, Type = QuestType.STORY_PC, Value1 = 1 },
        };
        // The shops: the order numbers made for cash purchases (billing never pays them), and the
        // count of each coin shop product bought.
        public List<string> CashOrders = new List<string>();
        public Dictionary<int, int> Purchases = new Dictionary<int, int>();
        // The random shop's goods (drawn by GameServer.DrawRandomGoods) until their end time.
        public List<RandomGoods> RandomGoodsList = new List<RandomGoods>();
        public DateTime RandomGoodsEndUtcTime;
        // The 7-day event: its sale tab's goods (one a day, sold out once bought) and its days'
        // quests by Quest id (each day's Quest_7day_Event's EVENT_QUEST1; Value1 the objective
        // count, Value2 the count reached): day 1's done, its reward not taken yet.
        public List<Event7DaysShopItem> ShopItemList = GameServer.Event7DayShopItems();
        public Dictionary<int, QuestData> EventQuestMap = DesignTables.Rows("Quest_7day_Event").Select(e => new { Day = (int)e["DAY"], Quest = DesignTables.Row("Quest", "NAME", e["EVENT_QUEST1"]) })
            .ToDictionary(e => (int)e.Quest["ID"], e => new QuestData { Id = (int)e.Quest["ID"], Type = QuestType.EventAchievement, Value1 = (int)e.Quest["OBJECTIVE_COUNT"], Value2 = e.Day == 1 ? (int)e.Quest["OBJECTIVE_COUNT"] : 0 });
        // The connection time bonus: the index of the first reward not taken yet.
        public byte ConnectRewardIndex;
        // The 7-day cash charge event: the charges by day (none: billing never pays) and the straight
        // days' reward taken.
        public Dictionary<int, Event7DayCashCharge> Event7DayCashChargeMap = new Dictionary<int, Event7DayCashCharge>();
        public bool IsReceiveStraightReward;
        // The monthly login bonus (the Login_Bonus row, the days stamped: none yet) and the day
        // (its reset time) of the last stamp; the first login of a day stamps the next day
        // (GameServer.NewDay).
        public LoginBonusData LoginBonusData = new LoginBonusData { Id = 800 };
        public DateTime LoginBonusDay;
        // The week's login bonus (the info server's bonus of Login_Bonus_Week row 78000, the days
        // stamped: none yet), stamped with the monthly one.
        public LoginBonusWeekData LoginBonusWeekData = new LoginBonusWeekData { Id = 78000 };
        // The bingo event's board (the info server's event: 3 x 3 numbers, the first row's first two
        // marked, so no line done yet), the rewards taken (of a line by its BingoLineType, of the
        // lines counted by their count), and its quests (Value1 the objective count, Value2 the
        // count reached): the first one's objective met, its reward not taken yet.
        public List<BingoData> BinogDataList = Enumerable.Range(1, 9).Select(value => new BingoData { Value = value, Check = value <= 2 }).ToList();
        public HashSet<KeyValuePair<BingoRewardType, int>> CompleteBingoRewardSet = new HashSet<KeyValuePair<BingoRewardType, int>>();
        public List<SimpleQuestData> BingoQuestList = new List<SimpleQuestData> { new SimpleQuestData { Id = 850, Value1 = 1, Value2 = 1 } };
        // The contents guide's rewards taken, by the content's id.
        public Dictionary<int, ContentsGuide> ContentsGuide = new Dictionary<int, ContentsGuide>();
        // The achievements (Id the Achievement row, Step the Quest row of its current step, Value1
        // the step's goal, Value2 the count, Achievement the step done) and their groups: one done
        // and its reward not taken, one of the world boss in progress.
        public List<AchievementData> AchievementDataList = new List<AchievementData>
        {
            new AchievementData { Id = 800, Step = 802, Value1 = 1, Value2 = 1, Achievement = true },
            new AchievementData { Id = 801, Step = 804, Value1 = 1 },
        };
        public List<AchievementGroupData> AchievementGroupPointList = new List<AchievementGroupData>
        {
            new AchievementGroupData { Group = QuestSubType.BATTLE }, new AchievementGroupData { Group = QuestSubType.POWER },
        };
        /// <summary>The sales at the trader today.</summary>
        public int TradeCount;
        /// <summary>When each producing building category's produce started piling up (GCGenerateNotifyPacket).</summary>
        public Dictionary<BuildingCategory, DateTime> GenerateMap = new Dictionary<BuildingCategory, DateTime>();
        /// <summary>The highest level each building (Building row id) has reached: a level above it gives town exp.</summary>
        public Dictionary<int, short> MaxBuildingLevels = new Dictionary<int, short>();
        /// <summary>The goods that the last search of each building category found (GCSendGoodsListAnsPacket).</summary>
        public Dictionary<BuildingCategory, List<RewardObject>> SearchGoods = new Dictionary<BuildingCategory, List<RewardObject>>();
        public List<StageHistory> StageHistoryList = new List<StageHistory>();
        public List<SpotRewardInfo> SpotRewardInfoList = new List<SpotRewardInfo>();
        public List<MailData> MailList = new List<MailData>();
        // The record of the abyssal tower, the world boss and the epic hero event (GameServer.Pve.cs).
        public PveRecord Pve = new PveRecord();
        public Dictionary<long, FriendData> FriendDataMap = new Dictionary<long, FriendData>();
        public Dictionary<long, FriendData> ApprovalFriendDataMap = new Dictionary<long, FriendData>();
        public List<long> RequestFriendList = new List<long>();
        public List<FriendData> OtherPcList = new List<FriendData>();
        // The real-time match made for the account (its registration: stage, characters, heroes) and
        // its battle room; null when it is in none.
        public CGRealtimeMatchRegisterReqPacket RealtimeMatch;
        public long RealtimeMatchRoomId;
        // The rank that the character took in the rank rob by a win (0: none taken, it ranks by its
        // combat power).
        public int RankRobRank;
        // The town battle's points, which the battles' ends give (Tier_TownBattle POINT_STARn).
        public int TownBattlePoint;
        // The town's defence deck (the heroes that defend it in the town battle), sent at login.
        public List<long> TownBattleDefenseDeck = new List<long>();
        // The other characters' own data, as a visit to their town shows it (by character id), and
        // the one whose town the character visits.
        public Dictionary<long, UserCommonData> OtherUserDataMap = new Dictionary<long, UserCommonData>();
        public long VisitPcId;
        // The outpost's channel the character stands in (0: not in the outpost).
        public long OutpostChannel;
        // The chat's public channel the character talks in (one of those the chat stand-in runs).
        public long PublicChannel = 1;
        // The dispatch teams out (Index the team, DispatchId the Dispatch row, the heroes sent).
        public PlayerDispatchData PlayerDispatchData = new PlayerDispatchData { DispatchProgressInfoList = new List<DispatchProgressInfo>() };
        // The lands (LandIndex the world map's land slot, TableId the Land row, CurrProduce what it
        // still holds, ProduceFinishTime when its next batch is ready).
        public List<LandData> LandDataList = new List<LandData>();
        // When each land (by LandIndex) last asked the guild for help with its produce; a land asks
        // once a day (the client's day starts at 03:00 server time).
        public Dictionary<int, DateTime> LandHelpAskTimes = new Dictionary<int, DateTime>();
        // The event on one of the lands (LandId the land's, Type its Land_Event_Type row, Sequence
        // the id its stage's entry names), sent at login; none while null.
        public LandEventStageCln LandEvent;
        /// <summary>The land events that the world's other characters share with their friends (each with its owner).</summary>
        public List<LandEventStageCln> SharedLandEvents = new List<LandEventStageCln>();
        public GuildInfo Guild;
        public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();
        /// <summary>The other guilds of the server (each with its members), and those the character asked to join.</summary>
        public Dictionary<long, List<GuildMemberInfo>> OtherGuilds = new Dictionary<long, List<GuildMemberInfo>>();
        public List<GuildInfo> OtherGuildList = new List<GuildInfo>();
        public List<long> GuildJoinRequests = new List<long>();
        /// <summary>The world's other characters who ask to join the character's guild (its master decides).</summary>
        public List<long> GuildWantJoins = new List<long>();
        /// <summary>The guild's members who ask the others for help with their land's produce.</summary>
        public List<long> GuildHelpRequests = new List<long>();
        /// <summary>The guild's skills, by Guild_Skill row (ID - 1): their levels and the donations toward the next.</summary>
        public GuildSkillValue GuildSkillValue = new GuildSkillValue { LvExpList = DesignTables.Rows("Guild_Skill").Select(row => new LvExp()).ToList() };
        /// <summary>The guild war's places as the guild plays them, the one the character entered (GameServer.GuildWar.cs).</summary>
        public GuildWarRecord GuildWar = new GuildWarRecord();
        /// <summary>The hero the character shares with its guild (0: none).</summary>
        public long MyShareNpcDbId;
        /// <summary>The coupon codes the account may register, and whether each is used.</summary>
        public Dictionary<string, bool> Coupons = new Dictionary<string, bool> { { "STANDINCOUPON01", false } };
        /// <summary>What each coupon gives (an Item row's NAME and its amount), sent as a reward mail.</summary>
        public Dictionary<string, KeyValuePair<string, int>> CouponRewards = new Dictionary<string, KeyValuePair<string, int>> { { "STANDINCOUPON01", new KeyValuePair<string, int>("RUBIT_01", 1000) } };
        /// <summary>The guild chat's kept messages (GCGuildChatMessageAnsPacket).</summary>
        public List<PrevChatPacketMessage> GuildMessage = new List<PrevChatPacketMessage>();
        /// <summary>The guilds' logs (GCGuildLogAnsPacket), by guild: what each guild did, oldest first (LogGuild).</summary>
        public Dictionary<long, List<GuildEventLog>> GuildLogs = new Dictionary<long, List<GuildEventLog>>();
        /// <summary>The achievements' objective counts by type (GCAchievementObjectiveCountAnsPacket).</summary>
        public Dictionary<QuestObjectiveType, int> AchievementObjectiveCounts = new Dictionary<QuestObjectiveType, int>();
        public string GuildIntro = "";
        public string GuildNotice = "";
        public List<IllustratedNpcVotedInfo> IllustratedNpcVotedInfoList = new List<IllustratedNpcVotedInfo>();
        public List<IllustratedNpcAccessInfo> IllustratedNpcAccessInfoList = new List<IllustratedNpcAccessInfo>();
        // The collection book's comments on the heroes (one a hero and writer: the character's own and
        // the other players').
        public List<IllustratedNpcCommentInfo> IllustratedNpcCommentInfoList = new List<IllustratedNpcCommentInfo>();
        // The honor titles the character holds (a permanent one: year 9999).
        public List<HonorTitleData> HonorList = new List<HonorTitleData> { new HonorTitleData { ItemDataTableId = 600, UtcExpireTime = new DateTime(9999, 12, 31) } };

        /// <summary>The id that a character created on an account without one gets.</summary>
        public const long CreatedPcId = 2100;

        public Account() : this(true)
        {
        }

        /// <summary>
        /// The standard account, or (withCharacter false) one that has no character yet: the game
        /// server's login answers Account_not_found and the lobby lists no character until
        /// CGCreatePcReq creates one. Both have the server's world (AddWorld).
        /// </summary>
        public Account(bool withCharacter)
        {
            AddWorld();
            // Points (TOWN_POINT_800, the POINT item), which a guild's creation costs (GUILD_CREATE_COST).
            PlayerAssetMap[804] = 500;
            if (!withCharacter)
            {
                PcId = 0;
                Name = string.Empty;
                TownData = new TownData { TownLevel = 1 };
                DeckId = new DeckId { NpcIdList = new List<long>() };
                UserData = new UserCommonData { Id = UserId, DeckId = DeckId, TownData = TownData };
                return;
            }

            // The character knows its class's skill at level 1 (to raise it); it is at its grade's
            // top level and exp (MAX_LEVEL_GRADE1 10, PC_Class_Level_Up 1000), to be promoted. At
            // that level (PC_SKILL_TREE_REQUIRE_LEVEL 10) it has picked its skill tree, the first
            // (its class's tree groups name no skills: its skills stay those of its SKILL_GROUP).
            PcClass = new PcClassData { Id = PcId, ClassId = 1, Grade = 1, Level = 10, Exp = 1000, SkillTreeType = SkillTreeType.SKILL_TREE1, SkillDataList = new List<BaseSkillData> { new BaseSkillData { SkillId = 650, SkillLevel = 1 } } };
            TownData = new TownData { TownLevel = 1 };
            // The town's buildings by site (the Building rows): site 0 empty to build on, a temple
            // to dye, a market that a battle left to restore, a shop to search goods in, a
            // trader to sell food at.
            TownData.BuildingMap[1] = new BuildingDataBase { Id = 2, SiteIndex = 1, BuildingTableId = 301, Category = BuildingCategory.TEMPLE, Level = 1, State = BuildingState.NORMAL };
            TownData.BuildingMap[2] = new BuildingDataBase { Id = 3, SiteIndex = 2, BuildingTableId = 302, Category = BuildingCategory.MARKET, Level = 1, State = BuildingState.RESTORE };
            TownData.BuildingMap[3] = new BuildingDataBase { Id = 4, SiteIndex = 3, BuildingTableId = 303, Category = BuildingCategory.SHOP, Level = 1, State = BuildingState.NORMAL };
            TownData.BuildingMap[4] = new BuildingDataBase { Id = 5, SiteIndex = 4, BuildingTableId = 304, Category = BuildingCategory.TRADER, Level = 1, State = BuildingState.NORMAL };
            // A mine whose ore (Building_Generate's reward) has piled up for an hour, and a storehouse
            // (its depot for the bag's goods).
            TownData.BuildingMap[5] = new BuildingDataBase { Id = 6, SiteIndex = 5, BuildingTableId = 7200, Category = BuildingCategory.GetOre, Level = 1, State = BuildingState.NORMAL };
            TownData.BuildingMap[6] = new BuildingDataBase { Id = 7, SiteIndex = 6, BuildingTableId = 7201, Category = BuildingCategory.STORAGE, Level = 1, State = BuildingState.NORMAL };
            GenerateMap[BuildingCategory.GetOre] = DateTime.UtcNow.AddHours(-1);
            // A tower on the sub site (the defence site that a building may be sold off).
            TownData.BuildingMap[128] = new BuildingDataBase { Id = 129, SiteIndex = 128, BuildingTableId = 7202, Category = BuildingCategory.TOWER, Level = 1, State = BuildingState.NORMAL };
            // Each of them has reached its level (its town exp given).
            foreach (var building in TownData.BuildingMap.Values)
                MaxBuildingLevels[building.BuildingTableId] = building.Level;
            // Food (FOOD_01) to sell at the trader.
            PlayerAssetMap[300] = 500;
            DeckId = new DeckId { PcDbIdMain = PcId, NpcIdList = new List<long>() };
            for (int i = 1; i <= 3; i++)
            {
                NpcClassDataList.Add(new NpcClassData { Id = 3000 + i, ClassId = i, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() });
                DeckId.NpcIdList.Add(3000 + i);
                EquipItemList.Add(new EquipItem { ItemId = 4000 + i, ItemTableId = i, Grade = 1, Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() });
                DailyQuestList.Add(new SimpleQuestData { Id = i, Value1 = 1 });
            }
            // The day's quests (Value1 the objective count, Value2 the count reached): two more, done,
            // their rewards not taken yet.
            DailyQuestList.Add(new SimpleQuestData { Id = 851, Value1 = 1, Value2 = 1 });
            DailyQuestList.Add(new SimpleQuestData { Id = 71000, Value1 = 1, Value2 = 1 });
            // The day's random quests: the first ones of the list, the first one done, its reward
            // not taken yet.
            RandomQuestList = GameServer.RandomQuests.Take(GameServer.RandomQuestSlots).Select((q, at) => GameServer.RandomQuest(q, at, PcClass.Level)).ToList();
            RandomQuestList[0].Value2 = RandomQuestList[0].Value1;
            // The random quests' accumulate box counts them done.
            foreach (var row in DesignTables.Rows("Quest_Accumulate").Where(r => (string)r["TYPE"] == QuestType.RANDOM.ToString()))
                QuestAccumulateDataMap[(int)row["ID"]] = new QuestAccumulateData { Id = (int)row["ID"], ObjectiveCount = RandomQuestList.Count(q => q.Value2 >= q.Value1) };
            // Two more swords (to feed to another, to sell).
            for (int i = 4; i <= 5; i++)
                EquipItemList.Add(new EquipItem { ItemId = 4000 + i, ItemTableId = 1, Grade = 1, Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() });
            // A stronger sword (ITEM_SWORD_700 with a sub stat, its power), to wear over another.
            EquipItemList.Add(new EquipItem { ItemId = 4006, ItemTableId = 700, Grade = 1, Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo> { new ItemSubStatInfo(9301, 0, 0) } });
            // What the item development page's other tabs take (GameServer.Items.cs): grade 3
            // swords (ITEM_SWORD_9300, of break limit grade): one of MAGIC rarity with two of its
            // sub stat group's stats and a set, to power up, lock, change; one to feed to its break
            // limit; one at level 1 for the fixed-level stone, and one at its grade's MAX_LEVEL to
            // compose it with.
            EquipItemList.Add(new EquipItem { ItemId = 9301, ItemTableId = 9300, Grade = 3, Level = 1, Rarity = ItemRarity.MAGIC, ItemSetTableId = 9300, ItemSubStatInfoList = new List<ItemSubStatInfo> { new ItemSubStatInfo(9301, 0, 0), new ItemSubStatInfo(9302, 0, 0) } });
            EquipItemList.Add(new EquipItem { ItemId = 9302, ItemTableId = 9300, Grade = 3, Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() });
            EquipItemList.Add(new EquipItem { ItemId = 9303, ItemTableId = 9300, Grade = 3, Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() });
            EquipItemList.Add(new EquipItem { ItemId = 9304, ItemTableId = 9300, Grade = 3, Level = 30, ItemSubStatInfoList = new List<ItemSubStatInfo>() });
            // Their materials: rarity and set change tickets (CHANGE_RARITY_9310, CHANGE_SET_9311),
            // power-up stones (LEVELUP_STONE_9312), sub stat lock stones (POWERSTONE_9313) and a
            // fixed-level stone (ITEM_UPGRADE_EXP_9314, to level 30).
            PlayerAssetMap[9310] = 2;
            PlayerAssetMap[9311] = 2;
            PlayerAssetMap[9312] = 5;
            PlayerAssetMap[9313] = 5;
            PlayerAssetMap[9314] = 1;
            // A set change ticket of the player's pick (CHANGE_SET_74001, its Item_Set_Change row not RANDOM).
            PlayerAssetMap[74001] = 1;
            // A cube of the player's pick (CUBE_74004, its Cube row SELECT_ONLY_ITEM: a sword of its TYPE_).
            PlayerAssetMap[74004] = 1;
            // Heroes outside the deck: one to feed to another,
            NpcClassDataList.Add(new NpcClassData { Id = 3004, ClassId = 1, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() });
            // One of no attribute, a dealer (the collection book's "all" filter shows these).
            NpcClassDataList.Add(new NpcClassData { Id = 3005, ClassId = 600, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() });
            // one of level 2, whose exp gives another a level.
            NpcClassDataList.Add(new NpcClassData { Id = 7300, ClassId = 1, Grade = 1, Level = 2, SkillDataList = new List<BaseSkillData>() });
            // One in the storage (a hero of a class the roster holds, as a second one goes there),
            // to feed to another from the growth page's list.
            NpcStorageDataItemList.Add(new NpcStorageData { Id = 8025, PcId = PcId, ClassId = 3 });
            // Two spare ones, last in the roster, to sell and to retire (GameServer.Heroes.cs).
            for (int i = 0; i < 2; i++)
                NpcClassDataList.Add(new NpcClassData { Id = 8000 + i, ClassId = 1, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() });
            // What the growth page's break limit and compose take (GameServer.HeroGrowth.cs): a hero
            // to feed to a break limit of its group, three at grade 1's top level (MAX_LEVEL_GRADE1,
            // its exp full) to compose; a compose stone and an undo stone (the gold they cost: RUBIT_01 below).
            NpcClassDataList.Add(new NpcClassData { Id = 8020, ClassId = 1, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() });
            for (int i = 8021; i <= 8023; i++)
                NpcClassDataList.Add(new NpcClassData { Id = i, ClassId = 2, Grade = 1, Level = 10, Exp = 1000, SkillDataList = new List<BaseSkillData>() });
            PlayerAssetMap[9620] = 1;
            PlayerAssetMap[9622] = 1;
            // The dealer out on the first dispatch land with the first team, back since a minute.
            PlayerDispatchData.DispatchProgressInfoList.Add(new DispatchProgressInfo { DispatchId = 1, Index = 0, UtcEndTime = DateTime.UtcNow.AddMinutes(-1), NpcDbIdList = new List<long> { 3005 } });
            // A land in the first slot, its batch ready since a minute.
            LandDataList.Add(new LandData { LandId = 7350, LandIndex = 0, TableId = 350, CurrProduce = 500, ProduceFinishTime = DateTime.UtcNow.AddMinutes(-1) });
            // A land in the second slot, its next batch growing, and on it an event (the one the
            // login pushes): the monsters of the Land_Event_Type row MONSTER, at the character's
            // level (a Land_Event row's LEVEL), its clears and its time by that row.
            LandDataList.Add(new LandData { LandId = 7351, LandIndex = 1, TableId = 351, CurrProduce = 500, ProduceFinishTime = DateTime.UtcNow.AddMinutes((int)DesignTables.Row("Land", "ID", 351)["COOL_TIME"]) });
            // A land in the third slot harvested down to its last batch, which is ready (after it,
            // the land is empty, to dismantle), and one in the fourth slot, its next batch growing.
            LandDataList.Add(new LandData { LandId = 7352, LandIndex = 2, TableId = 350, CurrProduce = (int)DesignTables.Row("Land", "ID", 350)["PRODUCE_AMOUNT1"], ProduceFinishTime = DateTime.UtcNow.AddMinutes(-1) });
            LandDataList.Add(new LandData { LandId = 7353, LandIndex = 3, TableId = 350, CurrProduce = 500, ProduceFinishTime = DateTime.UtcNow.AddMinutes((int)DesignTables.Row("Land", "ID", 350)["COOL_TIME"]) });
            var eventType = DesignTables.Row("Land_Event_Type", "TYPE", LandEventStageType.MONSTER.ToString());
            LandEvent = new LandEventStageCln
            {
                LandId = 7351, TableId = 351, Type = LandEventStageType.MONSTER, Sequence = 7501, CreateTime = DateTime.UtcNow,
                ExpiredTime = DateTime.UtcNow.AddMinutes((int)eventType["EVENT_TIME"]), ClearCount = (int)eventType["CLEAR_COUNT"], LandEventLevel = (byte)PcClass.Level,
            };
            // The first mission done, its reward not taken yet.
            QuestMissionDataMap.Add(1, new QuestMissionData { Id = 1, ObjectiveId = 1, Complete = true });
            // The scenario mission (its objective the Quest_Scenario row of its OBJECTIVE_SCENARIO),
            // not played yet.
            QuestMissionDataMap.Add(79000, new QuestMissionData { Id = 79000, ObjectiveId = 79000 });
            // Gold (RUBIT_01), which the coin shop's products cost.
            PlayerAssetMap[800] = 10000;
            // The epic hero event's points (EPIC_HERO_POINT_450), enough for its first tiers; of its
            // keys one left since last week, whose reset (EVENT_KEY_WEEK_REFILL, which the keys of
            // Event_Key REFILL_TYPE MIN wait for) has passed: they come back at the next reset request.
            PlayerAssetMap[450] = 30;
            RechargeAssetMap[452].Amount = 1;
            ResetTimeMap[ResetTimeCountType.EVENT_KEY_WEEK_REFILL] = ResetTimeMap[ResetTimeCountType.EVENT_KEY_WEEK_REFILL].AddDays(-7);
            // A grade-up stone (ITEM_PC_GRADEUP_653), which the character's promotion takes.
            PlayerAssetMap[653] = 1;
            // Skill stones (ITEM_SKILL_STONE_650), which the skill's level-ups past the first take,
            // and a rename ticket (ITEM_RENAME_TICKET_7300), a use item of the bag.
            PlayerAssetMap[650] = 3;
            PlayerAssetMap[7300] = 1;
            // Magic stones (MAGICSTONE_7270, of category CASH), which the storages' extensions
            // cost (Storage_Cost MAGICSTONE): both steps' worth of each of the four, a few more for
            // instant completions (a building's and its level-up's, a land's harvest, a dispatch
            // team's), a random shop reset's (RANDOM_SHOP_RESET_COST), the 7-day event's sale's and
            // the abyssal tower's paid mop-up's (Abyssal_Stage_Clear COST_MAGICSTONE, 100).
            PlayerAssetMap[7270] = 218;
            // What the growth page's grade-up and exchange take (GameServer.HeroGrowth.cs): a hero at
            // grade 1's top level for each, its stone (ITEM_NPC_GRADEUP_9624, the exchange stone
            // ITEM_NPC_EXCHANGE_STONE_74002) and its magic stones (NPC_Grade_Up GRADE_UP_COST_G1 100,
            // NPC_Exchange EXCHANGE_RUBIT_COST 10); the item development's grade-up (GameServer.Items.cs):
            // a grade 3 sword at its MAX_LEVEL and its stone (ITEM_GRADE_UP_STONE_9702).
            for (int i = 74010; i <= 74011; i++)
                NpcClassDataList.Add(new NpcClassData { Id = i, ClassId = 1, Grade = 1, Level = 10, Exp = 1000, SkillDataList = new List<BaseSkillData>() });
            PlayerAssetMap[9624] = 1;
            PlayerAssetMap[74002] = 1;
            PlayerAssetMap[7270] += 110;
            EquipItemList.Add(new EquipItem { ItemId = 74020, ItemTableId = 9300, Grade = 3, Level = 30, ItemSubStatInfoList = new List<ItemSubStatInfo>() });
            PlayerAssetMap[9702] = 1;
            // Bingo pick tickets (BINGO_PICK_01), one pick's worth (BINGO_NUMBER_PICK_COUNT), and a
            // random ticket (BINGO_RANDOM_01).
            PlayerAssetMap[851] = 5;
            PlayerAssetMap[850] = 1;
            // A class book (ITEM_CLASS_BOOK_7900, an item of category PC), which the class manage page's acquisition of KNIGHT takes.
            PlayerAssetMap[7900] = 1;
            // The first hero knows its class's skill at level 1 (to raise it), the third its
            // signature skill (its class's SIG_SKILL: Skill_Switch's SKILL1, from level 1); the all-levels item
            // (ITEM_SKILL_LEVEL_UP_ALL_651, to its POINT 3), an exp book (ITEM_EXP_BOOK_9640, to level
            // 5) and a soul stone (ITEM_SOULSTONE_9641, its Cube row's hero KNIGHT_9140).
            NpcClassDataList[0].SkillDataList.Add(new BaseSkillData { SkillId = 650, SkillLevel = 1 });
            NpcClassDataList[2].SkillDataList.Add(new BaseSkillData { SkillId = 660, SkillLevel = 1 });
            PlayerAssetMap[651] = 1;
            PlayerAssetMap[9640] = 1;
            PlayerAssetMap[9641] = 1;

            Guild = new GuildInfo { GuildId = 5001, GuildName = "Stand-in Guild", Faction = Faction.CELESTIAL, MasterPcId = PcId, MasterCharacterName = Name, GuildLevel = 1, CurrentMemberCount = 2, Emblem = FirstEmblem() };
            // Its master picked the war on the pick day: the guild plays it.
            GuildWar.Picked = true;
            MemberList.Add(new GuildMemberInfo { Id = PcId, Name = Name, Faction = Faction.CELESTIAL, RepresentClassId = PcClass.ClassId, RepresentClassLevel = PcClass.Level, GuildId = Guild.GuildId, GuildName = Guild.GuildName, Position = GuildPosition.MASTER });
            LogGuild(Guild, GuildLogType.CREATE);
            GuildMessage.Add(new PrevChatPacketMessage { Sender = Name, SenderPcId = PcId, Faction = Faction.CELESTIAL, ClassId = PcClass.ClassId, Level = 1, Message = "Welcome", Type = ChattingType.NORMAL, LastChatUtcTime = DateTime.UtcNow });

            var friend = OtherPcList[0];
            FriendDataMap.Add(friend.Id, friend);
            // The friend is a member of the guild too, who asks it for help with its land's produce.
            MemberList.Add(new GuildMemberInfo { Id = friend.Id, Name = friend.Name, Faction = Faction.CELESTIAL, RepresentClassId = friend.RepresentClassId, RepresentClassLevel = friend.RepresentClassLevel, GuildId = Guild.GuildId, GuildName = Guild.GuildName, Position = GuildPosition.NORMAL });
            LogGuild(Guild, GuildLogType.GUILD_JOIN, friend.Name);
            GuildHelpRequests.Add(friend.Id);
            var asking = OtherPcList[1];
            ApprovalFriendDataMap.Add(asking.Id, asking);
            // The guest, of no guild, asks to join the character's.
            GuildWantJoins.Add(asking.Id);

            MailList.Add(new MailData { MailId = 6001, Category = MailTabCategory.Normal, ReceiverPcId = PcId, SenderPcId = friend.Id, SenderName = friend.Name, Content = "Welcome", SendTime = DateTime.UtcNow, ExpireTime = DateTime.UtcNow.AddDays(7), OpenableTime = DateTime.UtcNow });
            // The mail box's first tab (MAIL): a message and a mail with an equipment reward.
            MailList.Add(new MailData { MailId = 6701, Category = MailTabCategory.MAIL, ReceiverPcId = PcId, SenderPcId = friend.Id, SenderName = friend.Name, Content = "MAIL_TEXT_WELCOME", SendTime = DateTime.UtcNow, ExpireTime = DateTime.UtcNow.AddDays(7), OpenableTime = DateTime.UtcNow });
            MailList.Add(new MailData { MailId = 6702, Category = MailTabCategory.MAIL, ReceiverPcId = PcId, Content = "MAIL_TEXT_REWARD", RewardObj = new RewardEquipment { Type = RewardType.EQUIPMENT, ItemTableId = 700, ItemGrade = 1 }, SendTime = DateTime.UtcNow, ExpireTime = DateTime.UtcNow.AddDays(7), OpenableTime = DateTime.UtcNow.AddSeconds(-1) });
            // The reward tab (REWARD): two rewards the game sent, gold (RUBIT_01) each.
            foreach (var reward in new[] { new { Id = 9701L, Amount = 100 }, new { Id = 9702L, Amount = 50 } })
                MailList.Add(new MailData { MailId = reward.Id, Category = MailTabCategory.REWARD, Purpose = MailPurpose.SystemMail, ReceiverPcId = PcId, Content = "MAIL_TEXT_REWARD", ItemTableId = 800, ItemAmount = (short)reward.Amount, RewardObj = new RewardItem { Type = RewardType.ITEM, ItemTableId = 800, ItemAmount = reward.Amount }, SendTime = DateTime.UtcNow, ExpireTime = DateTime.UtcNow.AddDays(7), OpenableTime = DateTime.UtcNow.AddSeconds(-2) });

            UserData = new UserCommonData
            {
                Id = UserId,
                PcData = new PcData { Id = PcId, Name = Name, Gender = Gender.MALE, Faction = Faction.CELESTIAL, GuildId = Guild.GuildId, GuildName = Guild.GuildName, LastLoginUtcTime = DateTime.UtcNow, LastLogoutUtcTime = DateTime.UtcNow },
                DeckId = DeckId,
                TownData = TownData,
                BasicInfo = new BasicInfo
                {
                    TownName = Name,
                    CustomizeData = new BaseCustomizeData { HairTableId = 1, FaceTableId = 1 },
                    TownSetId = 1,
                    PcClassData = new List<PcClassData> { PcClass },
                    // The town decorations held (Town_Set rows, for good): the first, applied, and another.
                    InvenTownSetInfoList = new List<InvenTownSetInfo> { new InvenTownSetInfo { TableId = 1, PeriodType = ItemPeriodType.ALWAYS }, new InvenTownSetInfo { TableId = 7200, PeriodType = ItemPeriodType.ALWAYS } },
                    MaxAp = 60,
                    MaxInventory = 100,
                    // The lobby tutorial's steps (Tutorial 200, 201) are behind this character.
                    TutorialIdMap = new Dictionary<int, bool> { { 200, true }, { 201, true } },
                    GreetingMap = new Dictionary<GreetingType, string>(),
                    GuildPosition = GuildPosition.MASTER,
                    CreationTime = DateTime.UtcNow,
                    CurrentStoryPcQuest = StoryPcQuests[0],
                },
            };
        }

        /// <summary>
        /// The standard account whose character has also brought the class KNIGHT (PC_Class 7900, its
        /// class book held) to the top grade (MAX_GRADE 6) at its top level and exp (MAX_LEVEL_GRADE6
        /// 60, PC_Class_Level_Up 6000), its skill tree not chosen yet: a class to rebirth (the servers'
        /// --veteran). A fresh install's party takes the highest level class, so the standard account,
        /// whose parties the other jobs take, holds none such.
        /// </summary>
        public static Account Veteran()
        {
            var account = new Account();
            var skills = DesignTables.Rows("Skill").Where(s => s["SKILL_GROUP"].Equals(DesignTables.Row("PC_Class", "ID", 7900)["SKILL_GROUP"])).Select(s => new BaseSkillData { SkillId = (int)s["ID"], SkillLevel = 1 }).ToList();
            account.UserData.BasicInfo.PcClassData.Add(new PcClassData { Id = 8060, ClassId = 7900, Grade = 6, Level = 60, Exp = 6000, SkillDataList = skills });
            return account;
        }

        /// <summary>
        /// The server's world, the same for an account with or without a character: the other
        /// characters (their towns to visit) and the rival's guild.
        /// </summary>
        void AddWorld()
        {
            var friend = new FriendData { Id = 2002, Name = "Stand-in Friend", RepresentClassId = 1, RepresentClassGrade = 2, RepresentClassLevel = 15, LastLoginTime = DateTime.UtcNow };
            // The other characters that the server knows: the friend (of the standard character), one
            // who asks to be its friend, one to find by name; each of its class's grade at a level of that
            // grade (MAX_LEVEL_GRADEn): the friend and the rival promoted past the character, the guest behind it.
            var asking = new FriendData { Id = 2701, Name = "StandinGuest", RepresentClassId = 1, RepresentClassGrade = 1, RepresentClassLevel = 5, LastLoginTime = DateTime.UtcNow };
            var other = new FriendData { Id = 2702, Name = "StandinRival", RepresentClassId = 1, RepresentClassGrade = 2, RepresentClassLevel = 20, LastLoginTime = DateTime.UtcNow };
            OtherPcList.AddRange(new[] { friend, asking, other });
            // Their towns to visit (each at level 1, its character of the first class), each site of
            // the town set (Town_Set BUILD_SPOT regular sites from 0, BUILD_SUB_SPOT defence sites
            // from 128) holding a building of its type at level 1: the Building rows of its BUILD_SPOT
            // in order (the regular buildings; on the defence site the tower).
            var townSet = DesignTables.Row("Town_Set", "ID", 1);
            var sites = new[] { new { Spot = "SPOT_TYPE_01", First = 0, Count = (int)townSet["BUILD_SPOT"] }, new { Spot = "SPOT_TYPE_02", First = 128, Count = (int)townSet["BUILD_SUB_SPOT"] } };
            foreach (var pc in OtherPcList)
                OtherUserDataMap.Add(pc.Id, new UserCommonData
                {
                    PcData = new PcData { Id = pc.Id, Name = pc.Name, Gender = Gender.MALE, Faction = Faction.CELESTIAL, LastLoginUtcTime = pc.LastLoginTime, LastLogoutUtcTime = pc.LastLoginTime },
                    DeckId = new DeckId { PcDbIdMain = pc.Id, NpcIdList = new List<long>() },
                    TownData = new TownData
                    {
                        TownLevel = 1,
                        BuildingMap = sites.SelectMany(site => DesignTables.Rows("Building").Where(r => (string)r["BUILD_SPOT"] == site.Spot).Take(site.Count).Select((r, at) => new BuildingDataBase
                        {
                            Id = site.First + at + 1, SiteIndex = site.First + at, BuildingTableId = (int)r["ID"], Category = (BuildingCategory)Enum.Parse(typeof(BuildingCategory), (string)r["CATEGORY"]), Level = 1, State = BuildingState.NORMAL,
                        })).ToDictionary(b => b.SiteIndex),
                    },
                    BasicInfo = new BasicInfo { TownName = pc.Name, CustomizeData = new BaseCustomizeData { HairTableId = 1, FaceTableId = 1 }, TownSetId = 1, PcClassData = new List<PcClassData> { new PcClassData { Id = pc.Id, ClassId = pc.RepresentClassId, Grade = pc.RepresentClassGrade, Level = pc.RepresentClassLevel, SkillDataList = new List<BaseSkillData>() } } },
                });
            // The friend's land event, shared with its friends: the monsters of the Land_Event_Type row
            // MONSTER on a land of its own, at the highest Land_Event row's LEVEL of its level.
            var eventType = DesignTables.Row("Land_Event_Type", "TYPE", LandEventStageType.MONSTER.ToString());
            SharedLandEvents.Add(new LandEventStageCln
            {
                LandId = 7450, TableId = 350, Type = LandEventStageType.MONSTER, Sequence = 7502, CreateTime = DateTime.UtcNow, ExpiredTime = DateTime.UtcNow.AddMinutes((int)eventType["EVENT_TIME"]), ClearCount = (int)eventType["CLEAR_COUNT"],
                LandEventLevel = (byte)DesignTables.Rows("Land_Event").Where(r => (string)r["TYPE"] == "MONSTER" && (int)r["LEVEL"] <= friend.RepresentClassLevel).Max(r => (int)r["LEVEL"]),
                SimplePcData = new SimplePcData { Id = friend.Id, Name = friend.Name, Faction = Faction.CELESTIAL, RepresentClassId = friend.RepresentClassId, RepresentClassGrade = friend.RepresentClassGrade, RepresentClassLevel = friend.RepresentClassLevel, LastLoginTime = friend.LastLoginTime },
            });
            // Another guild, of the rival (to find, look at and ask to join).
            var rivalGuild = new GuildInfo { GuildId = 5702, GuildName = "Rival Guild", Faction = Faction.CELESTIAL, MasterPcId = other.Id, MasterCharacterName = other.Name, GuildLevel = 1, CurrentMemberCount = 1, Emblem = FirstEmblem() };
            OtherGuildList.Add(rivalGuild);
            LogGuild(rivalGuild, GuildLogType.CREATE);
            OtherGuilds.Add(rivalGuild.GuildId, new List<GuildMemberInfo> { new GuildMemberInfo { Id = other.Id, Name = other.Name, Faction = Faction.CELESTIAL, RepresentClassId = other.RepresentClassId, RepresentClassLevel = other.RepresentClassLevel, GuildId = rivalGuild.GuildId, GuildName = rivalGuild.GuildName, Position = GuildPosition.MASTER } });
            // The rival's comment on the book's first hero (NPC_Class 600), recommended twice.
            IllustratedNpcCommentInfoList.Add(new IllustratedNpcCommentInfo { NpcTableId = 600, PcId = other.Id, Name = other.Name, commnet = "A fine dealer", RecomendCount = 2, IssueUtcTime = DateTime.UtcNow.AddDays(-1) });
        }

        /// <summary>
        /// A guild's emblem of the first Guild_Emblem rows: the first form in the first form colour,
        /// the first symbol in the first symbol colour.
        /// </summary>
        static GuildEmblem FirstEmblem()
        {
            Func<string, Dictionary<string, object>> first = type => DesignTables.Rows("Guild_Emblem").First(row => (string)row["TYPE"] == type);
            byte[] background = ((string)first("FORM_COLOR")["COLOR"]).Split(',').Select(byte.Parse).ToArray();
            byte[] symbol = ((string)first("SYMBOL_COLOR")["COLOR"]).Split(',').Select(byte.Parse).ToArray();
            return new GuildEmblem
            {
                FormId = (byte)(int)first("FORM")["ID"], BackgroundRed = background[0], BackgroundGreen = background[1], BackgroundBlue = background[2],
                SymbolId = (byte)(int)first("SYMBOL")["ID"], SymbolRed = symbol[0], SymbolGreen = symbol[1], SymbolBlue = symbol[2],
            };
        }

        /// <summary>
        /// An entry of the guild's log, now: its type and what its row reads, a name as (-1, the
        /// name), a number as (the number, "").
        /// </summary>
        public void LogGuild(GuildInfo guild, GuildLogType type, params object[] data)
        {
            List<GuildEventLog> log;
            if (!GuildLogs.TryGetValue(guild.GuildId, out log))
                GuildLogs[guild.GuildId] = log = new List<GuildEventLog>();
            log.Add(new GuildEventLog { GuildId = guild.GuildId, Type = type, RegistTime = DateTime.UtcNow, LogActor = data.Select(d => d is string ? new KeyValuePair<long, string>(-1, (string)d) : new KeyValuePair<long, string>(Convert.ToInt64(d), string.Empty)).ToList() });
        }

        public UserRoleListInfo RoleInfo()
        {
            return new UserRoleListInfo { GroupName = GroupName, PcId = PcId, Name = Name, PcClassId = PcClass.ClassId, GuildName = Guild != null ? Guild.GuildName : string.Empty, PcLevel = PcClass.Level, LastLogoutTime = DateTime.UtcNow };
        }

        /// <summary>
        /// The character that CGCreatePcReq asks for, on an account that has none: its name,
        /// faction, gender, look, personality, profile and first class, at level 1 in no guild.
        /// </summary>
        public void CreateCharacter(CGCreatePcReqPacket request)
        {
            PcId = CreatedPcId;
            Name = request.Name;
            PcClass = new PcClassData { Id = PcId, ClassId = request.InitClassId, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() };
            DeckId.PcDbIdMain = PcId;
            UserData.PcData = new PcData { Id = PcId, Name = Name, Faction = request.Faction, Gender = request.Gender, ProfileId = request.ProfileId, FrameId = request.FrameId, LastLoginUtcTime = DateTime.UtcNow, LastLogoutUtcTime = DateTime.UtcNow };
            UserData.BasicInfo = new BasicInfo
            {
                TownName = Name,
                CustomizeData = request.CustomizeData,
                TownSetId = 1,
                PcClassData = new List<PcClassData> { PcClass },
                InvenTownSetInfoList = new List<InvenTownSetInfo>(),
                MaxAp = 60,
                MaxInventory = 100,
                TutorialIdMap = new Dictionary<int, bool>(),
                GreetingMap = new Dictionary<GreetingType, string>(),
                Personality = request.Personality,
                CreationTime = DateTime.UtcNow,
            };
        }

        /// <summary>
        /// The character as others see it (rankings, searches).
        /// </summary>
        public SimplePcData SimplePc()
        {
            return new SimplePcData { Id = PcId, Name = Name, Faction = UserData.PcData.Faction, RepresentClassId = PcClass.ClassId, RepresentClassGrade = PcClass.Grade, RepresentClassLevel = PcClass.Level, GuildId = Guild != null ? Guild.GuildId : 0, GuildName = Guild != null ? Guild.GuildName : null, LastLoginTime = UserData.PcData.LastLoginUtcTime };
        }

        /// <summary>
        /// Spends an amount of AP (regenMinutes a point); false (nothing spent) when the account
        /// holds less. A full AP counts as half way to its next point, so the client, whose clock
        /// may lag the server's by a moment, counts the same.
        /// </summary>
        public bool SpendAp(int amount, int regenMinutes)
        {
            DateTime now = DateTime.UtcNow;
            int maxAp = UserData.BasicInfo.MaxAp;
            int ap = (int)Math.Min(maxAp, (now - ApStandardTime).TotalMinutes / regenMinutes);
            if (ap < amount)
                return false;
            if (ap >= maxAp)
                ApStandardTime = now.AddMinutes(-(maxAp + 0.5) * regenMinutes);
            ApStandardTime = ApStandardTime.AddMinutes(amount * regenMinutes);
            return true;
        }

        /// <summary>
        /// Spends an amount of an asset; false (nothing spent) when the account holds less.
        /// </summary>
        public bool Spend(int assetId, int amount)
        {
            int have;
            PlayerAssetMap.TryGetValue(assetId, out have);
            if (amount <= 0 || have < amount)
                return amount <= 0;
            PlayerAssetMap[assetId] = have - amount;
            return true;
        }
    }
}
