// Stand-in for the game's servers: the one in-memory account that the stand-in game server
// serves (a character, a few heroes, items, a town, quests, mail, a friend, a guild). The
// field names are the names the answer packets use, so the generic rule fills answers from
// them and requests that carry one of these names change it.
using System;
using System.Collections.Generic;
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
        public List<NpcClassData> NpcClassDataList = new List<NpcClassData>();
        public List<EquipItem> EquipItemList = new List<EquipItem>();
        public List<SimpleQuestData> DailyQuestList = new List<SimpleQuestData>();
        public Dictionary<int, QuestMissionData> QuestMissionDataMap = new Dictionary<int, QuestMissionData>();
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
        // The connection time bonus: the index of the first reward not taken yet.
        public byte ConnectRewardIndex;
        // The 7-day cash charge event: the charges by day (none: billing never pays) and the straight
        // days' reward taken.
        public Dictionary<int, Event7DayCashCharge> Event7DayCashChargeMap = new Dictionary<int, Event7DayCashCharge>();
        public bool IsReceiveStraightReward;
        // The monthly login bonus (the Login_Bonus row, the days stamped): its first day, stamped at
        // an earlier login today (First false: nothing new to show at this login).
        public LoginBonusData LoginBonusData = new LoginBonusData { Id = 800, RewardId = 1 };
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
        public List<MailData> MailList = new List<MailData>();
        public Dictionary<long, FriendData> FriendDataMap = new Dictionary<long, FriendData>();
        public GuildInfo Guild;
        public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();
        /// <summary>The guild chat's kept messages (GCGuildChatMessageAnsPacket).</summary>
        public List<PrevChatPacketMessage> GuildMessage = new List<PrevChatPacketMessage>();
        /// <summary>The achievements' objective counts by type (GCAchievementObjectiveCountAnsPacket).</summary>
        public Dictionary<QuestObjectiveType, int> AchievementObjectiveCounts = new Dictionary<QuestObjectiveType, int>();

        public Account()
        {
            PcClass = new PcClassData { Id = PcId, ClassId = 1, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() };
            TownData = new TownData { TownLevel = 1 };
            DeckId = new DeckId { PcDbIdMain = PcId, NpcIdList = new List<long>() };
            for (int i = 1; i <= 3; i++)
            {
                NpcClassDataList.Add(new NpcClassData { Id = 3000 + i, ClassId = i, Grade = 1, Level = 1, SkillDataList = new List<BaseSkillData>() });
                DeckId.NpcIdList.Add(3000 + i);
                EquipItemList.Add(new EquipItem { ItemId = 4000 + i, ItemTableId = i, Grade = 1, Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() });
                DailyQuestList.Add(new SimpleQuestData { Id = i });
            }
            QuestMissionDataMap.Add(1, new QuestMissionData { Id = 1, ObjectiveId = 1 });
            // Gold (RUBIT_01), which the coin shop's products cost.
            PlayerAssetMap[800] = 10000;

            Guild = new GuildInfo { GuildId = 5001, GuildName = "Stand-in Guild", MasterPcId = PcId, MasterCharacterName = Name, GuildLevel = 1, CurrentMemberCount = 1, Emblem = new GuildEmblem() };
            MemberList.Add(new GuildMemberInfo { Id = PcId, Name = Name, GuildId = Guild.GuildId, GuildName = Guild.GuildName, Position = GuildPosition.MASTER });
            GuildMessage.Add(new PrevChatPacketMessage { Sender = Name, SenderPcId = PcId, Faction = Faction.CELESTIAL, ClassId = PcClass.ClassId, Level = 1, Message = "Welcome", Type = ChattingType.NORMAL, LastChatUtcTime = DateTime.UtcNow });

            var friend = new FriendData { Id = 2002, Name = "Stand-in Friend", RepresentClassId = 1, RepresentClassLevel = 1, LastLoginTime = DateTime.UtcNow };
            FriendDataMap.Add(friend.Id, friend);

            MailList.Add(new MailData { MailId = 6001, Category = (MailTabCategory)0, ReceiverPcId = PcId, SenderPcId = friend.Id, SenderName = friend.Name, Content = "Welcome", SendTime = DateTime.UtcNow, ExpireTime = DateTime.UtcNow.AddDays(7), OpenableTime = DateTime.UtcNow });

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
                    InvenTownSetInfoList = new List<InvenTownSetInfo>(),
                    MaxAp = 60,
                    MaxInventory = 100,
                    TutorialIdMap = new Dictionary<int, bool>(),
                    GreetingMap = new Dictionary<GreetingType, string>(),
                    GuildPosition = GuildPosition.MASTER,
                    CreationTime = DateTime.UtcNow,
                    CurrentStoryPcQuest = StoryPcQuests[0],
                },
            };
        }

        public UserRoleListInfo RoleInfo()
        {
            return new UserRoleListInfo { GroupName = GroupName, PcId = PcId, Name = Name, PcClassId = PcClass.ClassId, GuildName = Guild.GuildName, PcLevel = PcClass.Level, LastLogoutTime = DateTime.UtcNow };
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
