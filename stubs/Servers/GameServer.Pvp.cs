// Stand-in for the game's game server: the hand-written answers of PvP, which change the account
// or build from it where the generic rule can't (the deck kept as the defence deck under the
// account's deck names; a real-time match's party room, made of the request and the account's
// character and deck, and its registration, matched at once; a practice match's opponent, a friend of the account; a rank rob started,
// its key spent and both players' parties; the town battle's target (its search's stones spent),
// its start and the end; the tutorial's end; a practice's target, the account's own town or a
// friend's, and its start; the town's defence deck kept; the battle field's spot of the
// account's guild, picked or taken at random among the Battle_Field_Spot rows open today).
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        long mNextMatchingRoomId = 1;

        /// <summary>
        /// The answers of a PvP request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> PvpAnswers(Account account, PacketBase packet)
        {
            if (packet is CGUpdateDeckReqPacket)
                return new List<PacketBase> { UpdateDeck(account, (CGUpdateDeckReqPacket)packet) };
            if (packet is CGRealtimeMatchCreatePartyRoomReqPacket)
                return new List<PacketBase> { CreatePartyRoom(account, (CGRealtimeMatchCreatePartyRoomReqPacket)packet) };
            if (packet is CGRealtimeMatchRegisterReqPacket)
                return RealtimeMatchRegister(account, (CGRealtimeMatchRegisterReqPacket)packet);
            if (packet is CGPracticePvPReqPacket)
                return new List<PacketBase> { PracticePvp(account, (CGPracticePvPReqPacket)packet) };
            if (packet is CGStartRankRobReqPacket)
                return StartRankRob(account, (CGStartRankRobReqPacket)packet);
            if (packet is CGSearchTownBattleTutorialReqPacket)
                return new List<PacketBase> { TownBattleTutorialTarget(account) };
            if (packet is CGSearchTownBattleTargetReqPacket)
                return SearchTownBattleTarget(account, (CGSearchTownBattleTargetReqPacket)packet);
            if (packet is CGStartTownBattleReqPacket)
                return StartTownBattle(account);
            if (packet is CGEndTownBattleTutorialReqPacket)
                return new List<PacketBase> { EndTownBattleTutorial(account, (CGEndTownBattleTutorialReqPacket)packet) };
            if (packet is CGEndTownBattleReqPacket)
                return EndTownBattle(account, (CGEndTownBattleReqPacket)packet);
            if (packet is CGSelectBattleFieldReqPacket)
                return new List<PacketBase> { SelectBattleField(account, ((CGSelectBattleFieldReqPacket)packet).SpotIndex) };
            if (packet is CGSelectRandomBattleFieldReqPacket)
                return new List<PacketBase> { SelectRandomBattleField(account) };
            if (packet is CGSearchTownBattlePracticeReqPacket)
                return new List<PacketBase> { SearchTownBattlePractice(account, ((CGSearchTownBattlePracticeReqPacket)packet).TargetId) };
            if (packet is CGStartTownBattlePracticeReqPacket)
                return new List<PacketBase> { StartTownBattlePractice(account, ((CGStartTownBattlePracticeReqPacket)packet).TargetId) };
            if (packet is CGSaveTownBattleDefenseDeckReqPacket)
                return SaveTownBattleDefenseDeck(account, (CGSaveTownBattleDefenseDeckReqPacket)packet);
            return null;
        }

        /// <summary>
        /// The deck (the defence deck too): three character slots and the heroes, kept in the
        /// account's DeckId (main, sub 0, sub 1) and answered as kept. Only the account's own
        /// classes (any it holds) and heroes are kept: an id it doesn't hold (a hero fed, sold or
        /// retired, which the client's deck still names) is dropped, a class's slot left empty.
        /// </summary>
        GCUpdateDeckAnsPacket UpdateDeck(Account account, CGUpdateDeckReqPacket request)
        {
            var npcs = request.NpcIdList ?? new List<long>();
            var pcs = new[] { request.PcDbId0, request.PcDbId1, request.PcDbId2 }.Select(id => account.UserData.BasicInfo.PcClassData.Any(c => c.Id == id) ? id : 0).ToArray();
            var answer = new GCUpdateDeckAnsPacket();
            account.DeckId.PcDbIdMain = pcs[0];
            account.DeckId.PcDbIdSub0 = pcs[1];
            account.DeckId.PcDbIdSub1 = pcs[2];
            account.DeckId.NpcIdList = npcs.Where(id => account.NpcClassDataList.Any(n => n.Id == id)).ToList();
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            answer.PcDbId0 = account.DeckId.PcDbIdMain;
            answer.PcDbId1 = account.DeckId.PcDbIdSub0;
            answer.PcDbId2 = account.DeckId.PcDbIdSub1;
            answer.NpcIdList = account.DeckId.NpcIdList.ToList();
            return answer;
        }

        /// <summary>
        /// A real-time match's party room: of the request's match type and stage, the account's
        /// character its master, its one member so far (the client makes the match type's slots;
        /// an empty slot can't go on the wire) with its class and the heroes of its deck.
        /// </summary>
        GCRealtimeMatchCreatePartyRoomAnsPacket CreatePartyRoom(Account account, CGRealtimeMatchCreatePartyRoomReqPacket request)
        {
            var member = new PartyRoomData { Ready = true, GuildId = account.Guild != null ? account.Guild.GuildId : 0 };
            member.TinyPartyPcDataInfo.SetData(account.PcId, account.Name, account.Guild != null ? account.Guild.GuildName : null);
            var pc = account.PcClass;
            member.TinyPartyPcClassInfoList.Add(new TinyPartyPcClassInfo { ClassDbId = pc.Id, TableId = pc.ClassId, Grade = pc.Grade, Level = (byte)pc.Level });
            foreach (var npc in account.NpcClassDataList.Where(n => account.DeckId.NpcIdList.Contains(n.Id)))
                member.TinyPartyNpcClassInfoList.Add(new TinyPartyNpcClassInfo { ClassDbId = npc.Id, TableId = npc.ClassId, Grade = npc.Grade, Level = (byte)npc.Level });

            return new GCRealtimeMatchCreatePartyRoomAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                PartyPvpRoomDataInfo = new PartyPlayRoomDataInfo
                {
                    RealtimeMatchType = request.RealtimeMatchType,
                    MasterId = account.PcId,
                    MatchingRoomId = mNextMatchingRoomId++,
                    StageId = request.StageId,
                    PartyRoomData = new[] { member },
                },
            };
        }

        /// <summary>
        /// A real-time match registered with the account's own characters and heroes: the answer,
        /// the matching's start for the request's match type, and at once the match made (the
        /// battle server's room to enter, GCRealtimeMatchCompleteNotiPacket).
        /// </summary>
        List<PacketBase> RealtimeMatchRegister(Account account, CGRealtimeMatchRegisterReqPacket request)
        {
            var pcs = request.PcClassIdList ?? new List<long>();
            var npcs = request.NpcIdList ?? new List<long>();
            if (pcs.Count == 0 || pcs.Any(id => id != account.PcClass.Id) || npcs.Any(id => id != 0 && account.NpcClassDataList.All(n => n.Id != id)))
                return new List<PacketBase> { new GCRealtimeMatchRegisterAnsPacket { ErrorCode = ContentsErrorCode.INVALID_NPC_ID, RealtimeMatchType = request.RealtimeMatchType } };
            var complete = MatchComplete(account);
            account.RealtimeMatch = request;
            account.RealtimeMatchRoomId = complete.BattleRoomId;
            return new List<PacketBase>
            {
                new GCRealtimeMatchRegisterAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, RealtimeMatchType = request.RealtimeMatchType },
                new GCRealtimeMatchStartMatchingNotiPacket { RealtimeMatchType = request.RealtimeMatchType },
                complete,
            };
        }

        /// <summary>
        /// The players of the account's real-time match (its battle room's): the account's character
        /// with the registered heroes (New, the first team), and the first other player that the
        /// server knows (a guild war's: the opposing guild's master) with its representative class
        /// (Old); a raid's (TEAM_RAID) instead the monsters of its stage's spawn data (of its
        /// CONTENTS_START event, each by its point's index), owned by no player; each object
        /// numbered in the room.
        /// </summary>
        internal static List<RealtimeBattlePlayerInfo> RealtimeMatchPlayers(Account account)
        {
            var npcIds = account.RealtimeMatch.NpcIdList ?? new List<long>();
            var mine = new List<SimpleBattleObjInfo> { BattleObj(StageObjectKind.Pc_Class, account.PcClass.Id, account.PcClass.ClassId, account.PcClass.Level, account.PcClass.Grade, account.PcClass.SkillDataList) };
            mine.AddRange(account.NpcClassDataList.Where(n => npcIds.Contains(n.Id)).Select(n => BattleObj(StageObjectKind.NPC, n.Id, n.ClassId, n.Level, n.Grade, n.SkillDataList)));
            var pc = account.SimplePc();
            pc.Gender = account.UserData.PcData.Gender;
            var players = new List<RealtimeBattlePlayerInfo>
            {
                new RealtimeBattlePlayerInfo { BattlePlayerInfo = new BattlePlayerInfo { GroupName = account.GroupName, PcId = account.PcId, Name = account.Name, Gender = pc.Gender, SimplePcData = pc, CustomizeData = account.UserData.BasicInfo.CustomizeData, GuildSkillLevelList = new List<byte>(), Team = BattleTeamType.New }, SimpleBattleObjInfoList = mine.Select((o, at) => RealtimeObj(account.GroupName, at, o)).ToList() },
            };
            if (account.RealtimeMatch.RealtimeMatchType == RealtimeMatchType.TEAM_RAID)
                players.Add(new RealtimeBattlePlayerInfo
                {
                    SimpleBattleObjInfoList = SpawnMonsters(DesignTables.Row("Stage", "ID", account.RealtimeMatch.StageId)["SPAWN"] as string, SpawnEventType.CONTENTS_START).Select((point, at) => new RealtimeSimpleBattleObjInfo
                    {
                        GroupName = account.GroupName, RoomObjId = (byte)(mine.Count + at),
                        StageObjectKey = new StageObjectKey(StageObjectKind.MONSTER, point.PointIndex, DesignTables.Int("Monster", "NAME", point.SpawnInstance.InstanceName, "ID")),
                    }).ToList(),
                });
            else if (account.OtherPcList.Count > 0)
            {
                var target = RankedPc(account, account.RealtimeMatch.RealtimeMatchType == RealtimeMatchType.AGIT_ATTACK ? GuildWarTarget(account).MasterPcId : account.OtherPcList[0].Id);
                var other = account.OtherUserDataMap[target.Id];
                target.Gender = other.PcData.Gender;
                players.Add(new RealtimeBattlePlayerInfo
                {
                    BattlePlayerInfo = new BattlePlayerInfo { GroupName = account.GroupName, PcId = target.Id, Name = target.Name, Gender = target.Gender, SimplePcData = target, CustomizeData = other.BasicInfo.CustomizeData, GuildSkillLevelList = new List<byte>(), Team = BattleTeamType.Old },
                    SimpleBattleObjInfoList = new List<RealtimeSimpleBattleObjInfo> { RealtimeObj(account.GroupName, mine.Count, BattleObj(StageObjectKind.Pc_Class, target.Id, target.RepresentClassId, target.RepresentClassLevel, target.RepresentClassGrade, null)) },
                });
            }
            return players;
        }

        static RealtimeSimpleBattleObjInfo RealtimeObj(string groupName, int roomObjId, SimpleBattleObjInfo obj)
        {
            var realtime = new RealtimeSimpleBattleObjInfo { GroupName = groupName, RoomObjId = (byte)roomObjId };
            Packets.Fill(realtime, obj);
            return realtime;
        }

        /// <summary>
        /// A practice match against a friend of the account: the request's stage, the friend as the
        /// opponent player and its representative class as the opponent's one battle object.
        /// </summary>
        GCPracticePvPAnsPacket PracticePvp(Account account, CGPracticePvPReqPacket request)
        {
            FriendData friend;
            if (!account.FriendDataMap.TryGetValue(request.TargetPcId, out friend))
                return new GCPracticePvPAnsPacket { ErrorCode = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND, StageId = request.StageId };
            var pc = new SimplePcData();
            Packets.Fill(pc, friend);
            // The friend's own character (its gender and look), as the server keeps it.
            var other = account.OtherUserDataMap[friend.Id];
            pc.Gender = other.PcData.Gender;
            return new GCPracticePvPAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                StageId = request.StageId,
                TargetPcData = new BattlePlayerInfo { GroupName = account.GroupName, PcId = friend.Id, Name = friend.Name, Gender = pc.Gender, SimplePcData = pc, CustomizeData = other.BasicInfo.CustomizeData, GuildSkillLevelList = new List<byte>() },
                BattleObjectInfoList = new List<BattleObjectInfo>
                {
                    new BattleObjectInfo
                    {
                        ObjectKey = new StageObjectKey { Kind = StageObjectKind.PC_CLASS, Id = friend.Id, TableId = friend.RepresentClassId },
                        GroupName = account.GroupName,
                        PcId = friend.Id,
                        Level = friend.RepresentClassLevel,
                        Grade = friend.RepresentClassGrade,
                        EquipArray = new EquipItem[0],
                        SkillList = ClassSkills("PC_Class", friend.RepresentClassId, friend.RepresentClassLevel, null),
                    },
                },
            };
        }
    
        /// <summary>
        /// Until when a rank rob's target list holds: the day's reset (the next midnight of the
        /// server's day).
        /// </summary>
        static DateTime RankRobListKeepTime()
        {
            return ServerMidnight(DateTime.UtcNow).AddDays(1);
        }

        /// <summary>
        /// A rank rob against the player at the request's rank (the rank rob list's order): the
        /// stage's cost (Stage COST_NAME, COST_NUM: an event key of the account) spent, and the two
        /// parties, the account's deck and the target's representative class.
        /// </summary>
        List<PacketBase> StartRankRob(Account account, CGStartRankRobReqPacket request)
        {
            var answer = new GCStartRankRobAnsPacket { StageId = request.StageId };
            var stage = DesignTables.Row("Stage", "ID", request.StageId);
            var target = RankRobList(account).FirstOrDefault(t => t.Rank == request.TargetRank && t.PcData.Id != account.PcId);
            var results = new List<PacketBase>();
            if (stage == null || target == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_NPC_ID;
            else if ((answer.ErrorCode = SpendStageCost(account, stage, results)) == ContentsErrorCode.SUCCESS)
            {
                mRankRobTargetRank = target.Rank;
                answer.AsyncBattlePlayerInfoList = AsyncBattlePlayers(account, account.DeckId.NpcIdList, target.PcData);
            }
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// A battle object of a class: its key, level and grade, its stats and combat power by the
        /// design tables at its level (ClassStat, CombatPower), and its skills at the levels learned
        /// (ClassSkills).
        /// </summary>
        static SimpleBattleObjInfo BattleObj(StageObjectKind kind, long id, int classId, int level, byte grade, List<BaseSkillData> learned)
        {
            string table = kind == StageObjectKind.NPC ? "NPC_Class" : "PC_Class";
            return new SimpleBattleObjInfo
            {
                StageObjectKey = new StageObjectKey { Kind = kind, Id = id, TableId = classId },
                BaseStat = ClassStat(table, classId, level),
                BaseSkillDataList = ClassSkills(table, classId, level, learned),
                SimpleBattleObjItemInfoList = new List<KeyValuePair<byte, SimpleBattleObjItemInfo>>(),
                Level = level,
                Grade = grade,
                CombatPower = CombatPower(table, classId, level, learned),
            };
        }
    
        /// <summary>
        /// The town battle tutorial's target: the design tables' town of the account's faction
        /// (TownBattle_NPC: its town set, town level, tier and combat power); the client takes the
        /// rest from the same row.
        /// </summary>
        GCSearchTownBattleTargetAnsPacket TownBattleTutorialTarget(Account account)
        {
            var row = DesignTables.Row("TownBattle_NPC", "FACTION", account.UserData.PcData.Faction.ToString());
            if (row == null)
                return new GCSearchTownBattleTargetAnsPacket { ErrorCode = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND };
            return new GCSearchTownBattleTargetAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                IsTutorial = true,
                TownSetId = (short)DesignTables.Int("Town_Set", "NAME", row["TOWN_SET"], "ID"),
                TargetTownLevel = (short)(int)row["TOWN_LEVEL"],
                lowerPvpTierID = DesignTables.Int("Tier_TownBattle", "TIER", row["TIER"], "ID"),
                CombatPowerAverage = (int)row["COMBAT_POWER"],
            };
        }

        long mTownBattleTargetId;

        /// <summary>The character whose town a search found, as the town battle's search answers it (TownBattleTown).</summary>
        UserCommonData TownOf(Account account, long pcId)
        {
            return pcId == account.PcId ? account.UserData : account.OtherUserDataMap[pcId];
        }

        /// <summary>
        /// A town as a town battle's search shows it: its character as the rankings rank it (its
        /// combat power, the enemies' average as it is their one battle object), its town (town
        /// set and level, its buildings built, each keyed as the town's building of its Building
        /// row and named as its level's Building_Level MONSTER_NAME; its tower, a battle's guard
        /// tower), rewarded at the lowest tier.
        /// </summary>
        GCSearchTownBattleTargetAnsPacket TownBattleTown(Account account, long pcId)
        {
            var town = TownOf(account, pcId);
            var pc = RankedPc(account, pcId);
            pc.Gender = town.PcData.Gender;
            return new GCSearchTownBattleTargetAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                TargetPcData = pc,
                SpawnInfoList = town.TownData.BuildingMap.Values.Where(b => b.Level > 0).Select(b => (TownBattleObjectBase)new TownBattleObjectBuilding
                {
                    ObjectType = TownBattleObjectType.Building, ObjectKey = new StageObjectKey(StageObjectKind.TOWN_BUILDING, b.Id, b.BuildingTableId), BuildingData = b.Category == BuildingCategory.TOWER ? GuardTower(b) : b,
                    InstanceName = (string)DesignTables.Rows("Building_Level").First(r => Equals(r["BUILDING"], DesignTables.Row("Building", "ID", b.BuildingTableId)["NAME"]) && (int)r["LEVEL"] == b.Level)["MONSTER_NAME"],
                }).ToList(),
                TownSetId = town.BasicInfo.TownSetId,
                TargetTownLevel = town.TownData.TownLevel,
                lowerPvpTierID = (int)DesignTables.Rows("Tier_TownBattle")[0]["ID"],
                CombatPowerAverage = pc.CombatPower,
                BuildingSkillList = new List<BaseSkillData>(),
            };
        }

        /// <summary>A town's tower as its town battle fights it: a copy of its building, a guard tower.</summary>
        BuildingDataBase GuardTower(BuildingDataBase tower)
        {
            var guard = (BuildingDataBase)Model.DeepClone(tower);
            guard.Category = BuildingCategory.TOWN_BATTLE_GUARD_TOWER;
            return guard;
        }

        /// <summary>The battle objects of a town's character (its one, in its own look), as a town battle's start gives them.</summary>
        List<SimpleBattleObjInfo> TownBattleObjects(Account account, long pcId)
        {
            var pc = RankedPc(account, pcId);
            return new List<SimpleBattleObjInfo> { BattleObj(StageObjectKind.TOWN_BATTLE_PC, pc.Id, pc.RepresentClassId, pc.RepresentClassLevel, pc.RepresentClassGrade, pcId == account.PcId ? account.PcClass.SkillDataList : null) };
        }

        /// <summary>
        /// A town battle's target: the first other player whose town the stand-in keeps
        /// (TownBattleTown). A search but a revenge's (the party setting's and the preview's
        /// research; the tutorial's and the practice's are their own requests, free) costs
        /// SharedConfig TOWNBATTLE_SEARCH_COST magic stones, refused with too few.
        /// </summary>
        List<PacketBase> SearchTownBattleTarget(Account account, CGSearchTownBattleTargetReqPacket request)
        {
            int stone = ItemIdOf(ItemCategory.CASH);
            if (request.RevengeTargetID == 0 && !account.Spend(stone, DesignTables.Int("SharedConfig", "NAME", "TOWNBATTLE_SEARCH_COST", "INTVALUE")))
                return new List<PacketBase> { new GCSearchTownBattleTargetAnsPacket { ErrorCode = ContentsErrorCode.NOT_ENOUGH_MAGICSTONE } };
            var target = account.OtherPcList.First(p => account.OtherUserDataMap.ContainsKey(p.Id));
            mTownBattleTargetId = target.Id;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.TownBattle_Search, stone), TownBattleTown(account, target.Id) };
        }

        /// <summary>
        /// The attack on the searched target's town: its cost (SharedConfig TOWNBATTLE_COST_TYPE,
        /// TOWNBATTLE_COST_NUM: an event key of the account) spent, the target's character its
        /// one battle object, in its own look.
        /// </summary>
        List<PacketBase> StartTownBattle(Account account)
        {
            int keyId = DesignTables.Int("Item", "NAME", DesignTables.Row("SharedConfig", "NAME", "TOWNBATTLE_COST_TYPE")["STRINGVALUE"], "ID");
            int cost = DesignTables.Int("SharedConfig", "NAME", "TOWNBATTLE_COST_NUM", "INTVALUE");
            RechargeAsset key;
            if (!account.RechargeAssetMap.TryGetValue(keyId, out key) || key.Amount < cost)
                return new List<PacketBase> { new GCStartTownBattleAnsPacket { ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM } };
            key.Amount -= cost;
            key.UtcTime = DateTime.UtcNow;
            return new List<PacketBase>
            {
                new GCDungeonKeyNotifyPacket { KeyItemId = keyId, RechargeAsset = key },
                new GCStartTownBattleAnsPacket
                {
                    ErrorCode = ContentsErrorCode.SUCCESS,
                    SimpleBattleObjInfoList = TownBattleObjects(account, mTownBattleTargetId),
                    CustomizeData = TownOf(account, mTownBattleTargetId).BasicInfo.CustomizeData,
                    FriendSkillList = new List<BaseSkillData>(),
                },
            };
        }

        /// <summary>
        /// A town battle practice's target (the request's): the account's own town (the defence
        /// deck page's practice) or a friend's, shown as a search shows a town (TownBattleTown).
        /// </summary>
        GCSearchTownBattlePracticeAnsPacket SearchTownBattlePractice(Account account, long targetId)
        {
            var answer = new GCSearchTownBattlePracticeAnsPacket { ErrorCode = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND };
            if (targetId != account.PcId && !account.FriendDataMap.ContainsKey(targetId))
                return answer;
            Packets.Fill(answer, TownBattleTown(account, targetId));
            answer.EnemySkillList = new List<KeyValuePair<InstageBuffTarget, BaseSkillData>>();
            return answer;
        }

        /// <summary>A town battle practice started on its target's town, as the attack starts it, for no cost.</summary>
        GCStartTownBattlePracticeAnsPacket StartTownBattlePractice(Account account, long targetId)
        {
            if (targetId != account.PcId && !account.FriendDataMap.ContainsKey(targetId))
                return new GCStartTownBattlePracticeAnsPacket { ErrorCode = ContentsErrorCode.FRIEND_TARGET_NOT_FOUND };
            return new GCStartTownBattlePracticeAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                SimpleBattleObjInfoList = TownBattleObjects(account, targetId),
                CustomizeData = TownOf(account, targetId).BasicInfo.CustomizeData,
                FriendSkillList = new List<BaseSkillData>(),
            };
        }

        /// <summary>
        /// The town's defence deck (PageDefenseDeck) kept in the account: the request's heroes that
        /// the account holds, in its order. The client takes it from its notice (as at login,
        /// TownBattleDefenseDeckNotice); the answer carries only the error code.
        /// </summary>
        List<PacketBase> SaveTownBattleDefenseDeck(Account account, CGSaveTownBattleDefenseDeckReqPacket request)
        {
            account.TownBattleDefenseDeck = (request.NpcIdList ?? new List<long>()).Where(id => account.NpcClassDataList.Any(n => n.Id == id)).Distinct().ToList();
            return new List<PacketBase> { TownBattleDefenseDeckNotice(account), new GCSaveTownBattleDefenseDeckReqPacket { ErrorCode = ContentsErrorCode.SUCCESS } };
        }

        /// <summary>The town's defence deck as the account keeps it (sent at login too).</summary>
        static GCTownBattleDefenseDeckNotifyPacket TownBattleDefenseDeckNotice(Account account)
        {
            return new GCTownBattleDefenseDeckNotifyPacket { NpcIdList = new List<long>(account.TownBattleDefenseDeck) };
        }

        /// <summary>The town battle's tier of points: the highest Tier_TownBattle TIER whose TIER_RESET_POINT they reach.</summary>
        static byte TownBattleTier(int points)
        {
            return (byte)DesignTables.Rows("Tier_TownBattle").Where(r => (int)r["TIER_RESET_POINT"] <= points).Max(r => (int)r["TIER"]);
        }

        /// <summary>
        /// A town battle's end, of the request's finish reason: its stars by the town's share
        /// destroyed (SharedConfig TOWNBATTLE_CLEARPOINT_STARn: a victory takes the town whole;
        /// otherwise the stand-in counts none of its buildings destroyed, so it gives no destroy
        /// reward nor plunder), the points of those stars at the target's tier (Tier_TownBattle
        /// POINT_STARn) added to the account's, and its tier by them (TIER_RESET_POINT).
        /// </summary>
        List<PacketBase> EndTownBattle(Account account, CGEndTownBattleReqPacket request)
        {
            if (mTownBattleTargetId == 0)
                return new List<PacketBase> { new GCEndTownBattleAnsPacket { ErrorCode = ContentsErrorCode.INVALID_STAGE_ID } };
            int destroyed = request.FinishReason == StageFinishReason.VICTORY ? 100 : 0;
            var stars = DesignTables.Rows("SharedConfig").Where(r => ((string)r["NAME"]).StartsWith("TOWNBATTLE_CLEARPOINT_STAR")).OrderBy(r => (string)r["NAME"]).Select(r => (int)r["INTVALUE"]).ToList();
            int clear = stars.Count(point => point <= destroyed);
            var tier = DesignTables.Rows("Tier_TownBattle")[0];
            int gain = clear > 0 ? (int)tier["POINT_STAR" + clear] : 0;
            account.TownBattlePoint += gain;
            mTownBattleTargetId = 0;
            return new List<PacketBase> { new GCEndTownBattleAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                FinishReason = request.FinishReason,
                ClearLevel = (byte)clear,
                CurrTownBattlePoint = account.TownBattlePoint,
                TownBattlePointDiff = gain,
                CurrTier = TownBattleTier(account.TownBattlePoint),
                PlunderInfoList = new List<PlunderInfo>(),
            } };
        }

        /// <summary>
        /// The battle field's spots open today (Battle_Field_Spot rows whose OPEN_ of the server's
        /// day, by the stand-in's clock, is PLAY or PICK).
        /// </summary>
        List<Dictionary<string, object>> OpenBattleFieldSpots()
        {
            string day = "OPEN_" + Now.AddHours(ServerGmt).DayOfWeek.ToString().Substring(0, 3).ToUpperInvariant();
            return DesignTables.Rows("Battle_Field_Spot").Where(r => (string)r[day] == "PLAY" || (string)r[day] == "PICK").ToList();
        }

        /// <summary>
        /// The battle field spot the account's guild fights on: the request's, where a spot of
        /// that index is open today, kept as the guild's (its SelectedBattleField).
        /// </summary>
        GCSelectBattleFieldAnsPacket SelectBattleField(Account account, byte spotIndex)
        {
            if (account.Guild == null || OpenBattleFieldSpots().All(r => (int)r["SPOT_INDEX"] != spotIndex))
                return new GCSelectBattleFieldAnsPacket { ErrorCode = ContentsErrorCode.FAIL_CHANGE_BATTLE_FIELD, SpotIndex = account.Guild != null ? account.Guild.SelectedBattleField : (byte)0 };
            account.Guild.SelectedBattleField = spotIndex;
            account.LogGuild(account.Guild, GuildLogType.BATTLEFIELD_PICK, spotIndex);
            return new GCSelectBattleFieldAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, SpotIndex = spotIndex };
        }

        /// <summary>
        /// A battle field spot for a guild that picked none: one of the spots open today, taken at
        /// random and kept as the guild's; the one it holds where it holds one.
        /// </summary>
        GCSelectRandomBattleFieldAnsPacket SelectRandomBattleField(Account account)
        {
            var spots = OpenBattleFieldSpots();
            if (account.Guild == null || spots.Count == 0)
                return new GCSelectRandomBattleFieldAnsPacket { ErrorCode = ContentsErrorCode.BATTLE_FIELD_NOT_FIND_OPEN_DATA };
            if (account.Guild.SelectedBattleField == 0)
                account.Guild.SelectedBattleField = (byte)(int)spots[new Random().Next(spots.Count)]["SPOT_INDEX"];
            return new GCSelectRandomBattleFieldAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, SpotIndex = account.Guild.SelectedBattleField };
        }

        /// <summary>
        /// The town battle tutorial's end, of the request's finish reason: won or lost, the
        /// account holds the tutorial that the client checks (CHECK_CLEAR_TUTORIAL_01) as done.
        /// </summary>
        GCEndTownBattleAnsPacket EndTownBattleTutorial(Account account, CGEndTownBattleTutorialReqPacket request)
        {
            if (request.FinishReason != StageFinishReason.GIVE_UP)
            {
                var name = DesignTables.Row("SharedConfig", "NAME", "CHECK_CLEAR_TUTORIAL_01")["STRINGVALUE"];
                account.UserData.BasicInfo.TutorialIdMap[DesignTables.Int("Tutorial", "NAME", name, "ID")] = true;
            }
            return new GCEndTownBattleAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, FinishReason = request.FinishReason, IsTutorial = true };
        }
    }
}
