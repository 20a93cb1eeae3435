// Stand-in for the game's game server: the hand-written answers of the async PvP matches (the async
// arena, the rank rob, the town battle, the practice match) past their start: the battle objects'
// skills, stats and combat power by the design tables (the combat power that the rankings rank
// by), and the matches' finish, which keeps the result in the account; the stat check of a
// battle's start against the stats that the stand-in computes (for every battle of the account).
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of an async match's request past its start, the account changed; null for
        /// any other request.
        /// </summary>
        List<PacketBase> PvpMatchAnswers(Account account, PacketBase packet)
        {
            if (packet is CGStartAsyncPvpReqPacket)
                return StartAsyncPvp(account, (CGStartAsyncPvpReqPacket)packet);
            if (packet is CGEndAsyncPvpReqPacket)
                return new List<PacketBase> { EndAsyncPvp(account, (CGEndAsyncPvpReqPacket)packet) };
            if (packet is CGEndRankRobReqPacket)
                return new List<PacketBase> { EndRankRob(account, (CGEndRankRobReqPacket)packet) };
            if (packet is CGVerifyBattleCheckStatReqPacket)
                return new List<PacketBase> { VerifyStats(account, (CGVerifyBattleCheckStatReqPacket)packet) };
            return null;
        }

        /// <summary>The async arena's stage that a match is on; 0 when none is on.</summary>
        int mAsyncPvpStageId;

        /// <summary>
        /// The two sides of an async match: the account's character (as the rankings show it) and
        /// the heroes of the party (New, the first team), the target player's representative class
        /// (Old), each as the server keeps it (the target's gender and look from its user data).
        /// </summary>
        static List<AsyncBattlePlayerInfo> AsyncBattlePlayers(Account account, IEnumerable<long> npcIds, SimplePcData target)
        {
            var mine = new List<SimpleBattleObjInfo> { BattleObj(StageObjectKind.Pc_Class, account.PcClass.Id, account.PcClass.ClassId, account.PcClass.Level, account.PcClass.Grade, account.PcClass.SkillDataList) };
            mine.AddRange(account.NpcClassDataList.Where(n => npcIds.Contains(n.Id)).Select(n => BattleObj(StageObjectKind.NPC, n.Id, n.ClassId, n.Level, n.Grade, n.SkillDataList)));
            var pc = RankedPc(account, account.PcId);
            pc.Gender = account.UserData.PcData.Gender;
            var other = account.OtherUserDataMap[target.Id];
            target.Gender = other.PcData.Gender;
            return new List<AsyncBattlePlayerInfo>
            {
                new AsyncBattlePlayerInfo { BattlePlayerInfo = new BattlePlayerInfo { GroupName = account.GroupName, PcId = account.PcId, Name = account.Name, Gender = pc.Gender, SimplePcData = pc, CustomizeData = account.UserData.BasicInfo.CustomizeData, GuildSkillLevelList = new List<byte>(), Team = BattleTeamType.New }, SimpleBattleObjInfoList = mine },
                new AsyncBattlePlayerInfo { BattlePlayerInfo = new BattlePlayerInfo { GroupName = account.GroupName, PcId = target.Id, Name = target.Name, Gender = target.Gender, SimplePcData = target, CustomizeData = other.BasicInfo.CustomizeData, GuildSkillLevelList = new List<byte>(), Team = BattleTeamType.Old }, SimpleBattleObjInfoList = new List<SimpleBattleObjInfo> { BattleObj(StageObjectKind.Pc_Class, target.Id, target.RepresentClassId, target.RepresentClassLevel, target.RepresentClassGrade, null) } },
            };
        }

        /// <summary>
        /// An async arena match on the request's stage: its cost (Stage COST_NAME, COST_NUM: an event
        /// key of the account) spent, the request's party (only the account's own heroes) against
        /// the other player whose representative class is nearest the account's character in level
        /// (the first of them on a tie).
        /// </summary>
        List<PacketBase> StartAsyncPvp(Account account, CGStartAsyncPvpReqPacket request)
        {
            var answer = new GCStartAsyncPvpAnsPacket { StageId = request.StageId };
            var stage = DesignTables.Row("Stage", "ID", request.StageId);
            var target = account.OtherPcList.OrderBy(o => System.Math.Abs(o.RepresentClassLevel - account.PcClass.Level)).FirstOrDefault();
            var results = new List<PacketBase>();
            if (stage == null || target == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else if ((answer.ErrorCode = SpendStageCost(account, stage, results)) == ContentsErrorCode.SUCCESS)
            {
                mAsyncPvpStageId = request.StageId;
                answer.AsyncBattlePlayerInfoList = AsyncBattlePlayers(account, request.NpcIdList ?? new List<long>(), RankedPc(account, target.Id));
            }
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// The async arena match ended with the client's result, answered on its stage. The design
        /// tables give the async arena no points, tier or reward, so none change.
        /// </summary>
        GCEndAsyncPvpAnsPacket EndAsyncPvp(Account account, CGEndAsyncPvpReqPacket request)
        {
            if (mAsyncPvpStageId == 0)
                return new GCEndAsyncPvpAnsPacket { ErrorCode = ContentsErrorCode.INVALID_STAGE_ID };
            var answer = new GCEndAsyncPvpAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, StageId = mAsyncPvpStageId, BattleResult = request.BattleResult };
            mAsyncPvpStageId = 0;
            return answer;
        }

        /// <summary>The rank (in the rank rob list) of the player that the started rank rob is against; 0 when none is on.</summary>
        int mRankRobTargetRank;

        /// <summary>
        /// A rank rob ended with the client's result: the account's rank in the rank rob list
        /// before, and after it: on a win the target's when that is higher, kept in the account
        /// (Account.RankRobRank); the next rank rob open at once (the design tables give it no
        /// wait), the target list to be fetched again.
        /// </summary>
        GCEndRankRobAnsPacket EndRankRob(Account account, CGEndRankRobReqPacket request)
        {
            if (mRankRobTargetRank == 0)
                return new GCEndRankRobAnsPacket { ErrorCode = ContentsErrorCode.INVALID_STAGE_ID };
            int before = RankRobList(account).First(t => t.PcData.Id == account.PcId).Rank;
            int after = request.BattleResult == BattleResult.WIN ? System.Math.Min(before, mRankRobTargetRank) : before;
            if (after < before)
                account.RankRobRank = after;
            mRankRobTargetRank = 0;
            return new GCEndRankRobAnsPacket
            {
                ErrorCode = ContentsErrorCode.SUCCESS,
                BattleResult = request.BattleResult,
                BeforeRank = before,
                AfterRank = after,
                RewardObjectDic = new Dictionary<StageFinishRewardType, List<StageRewardItem>>(),
                EnterTime = System.DateTime.UtcNow,
            };
        }

        /// <summary>
        /// The stat check of a battle's start: each of the account's own characters that the client
        /// reports (by their Id: a class of its character, a hero) against the stats that the
        /// stand-in computes for it (StatDifference); the others (monsters, another player's
        /// character) the stand-in doesn't check.
        /// </summary>
        GCVerifyBattleCheckStatAnsPacket VerifyStats(Account account, CGVerifyBattleCheckStatReqPacket request)
        {
            var answer = new GCVerifyBattleCheckStatAnsPacket { StateSnapshotMap = new Dictionary<StageObjectKey, StateSnapshot>() };
            foreach (var pair in request.StateSnapshotMap ?? new Dictionary<StageObjectKey, StateSnapshot>())
            {
                var pc = pair.Key.Kind == StageObjectKind.PC && pair.Key.Id == account.PcId ? account.UserData.BasicInfo.PcClassData.FirstOrDefault(c => c.ClassId == pair.Key.TableId) : null;
                var npc = pair.Key.Kind == StageObjectKind.NPC ? account.NpcClassDataList.FirstOrDefault(n => n.Id == pair.Key.Id) : null;
                StateSnapshot difference = null;
                if (pc != null)
                    difference = StatDifference(pair.Value, ClassStat("PC_Class", pc.ClassId, pc.Level), DesignTables.Int("PC_Class", "ID", pc.ClassId, "ATK_RND"), ShieldWorn(account, pc.Id));
                else if (npc != null)
                    difference = StatDifference(pair.Value, ClassStat("NPC_Class", npc.ClassId, npc.Level), DesignTables.Int("NPC_Class", "ID", npc.ClassId, "ATK_RND"), ShieldWorn(account, npc.Id));
                if (difference != null)
                    answer.StateSnapshotMap[pair.Key] = difference;
            }
            return answer;
        }

        /// <summary>Whether the owner wears a shield (an Item of EQUIP_TYPE SHIELD) in its SUB slot, as the client's characters tell.</summary>
        static bool ShieldWorn(Account account, long owner)
        {
            return account.EquipItemList.Any(i => i.EquipOwner == owner && i.InvenType != (byte)ItemInventoryType.INVENTORY && i.EquipSlot == (int)ClassEquipSlot.SUB
                && Equals(DesignTables.Row("Item", "ID", i.ItemTableId)["EQUIP_TYPE"], "SHIELD"));
        }

        /// <summary>
        /// A character's stats as the client reports them against the stand-in's (its stats by the
        /// design tables, the battle objects' rule; its ATK_RND; its shield): each stat's
        /// difference, the stand-in's less the client's (0 where they agree), and IsShiledEquipped
        /// where both agree on the shield, which is how the client reads a mismatch; null where
        /// everything agrees.
        /// </summary>
        internal static StateSnapshot StatDifference(StateSnapshot client, SharedStat server, int atkRnd, bool shield)
        {
            var difference = new StateSnapshot { IsShiledEquipped = client.IsShiledEquipped == shield, ATK_RND = atkRnd - client.ATK_RND };
            bool differs = !difference.IsShiledEquipped || difference.ATK_RND != 0;
            foreach (var field in typeof(StateSnapshot).GetFields().Where(f => f.FieldType == typeof(int) && f.Name != "ATK_RND"))
            {
                int value = (int)typeof(SharedStat).GetField(field.Name).GetValue(server) - (int)field.GetValue(client);
                field.SetValue(difference, value);
                differs |= value != 0;
            }
            return differs ? difference : null;
        }

        /// <summary>A battle object of a real-time match as the client reports it against the stand-in's (its stats, its class's ATK_RND, a shield in its SUB slot; StatDifference).</summary>
        internal static StateSnapshot StatDifference(StateSnapshot client, SimpleBattleObjInfo obj)
        {
            string table = obj.StageObjectKey.Kind == StageObjectKind.NPC ? "NPC_Class" : "PC_Class";
            var sub = obj.SimpleBattleObjItemInfoList.FirstOrDefault(i => i.Key == (int)ClassEquipSlot.SUB).Value;
            bool shield = sub != null && Equals(DesignTables.Row("Item", "ID", sub.TableId)["EQUIP_TYPE"], "SHIELD");
            return StatDifference(client, obj.BaseStat, DesignTables.Int(table, "ID", obj.StageObjectKey.TableId, "ATK_RND"), shield);
        }

        /// <summary>
        /// A class's stat row at a level, as the client finds it (M2StatConfig): of PC_Class_Stat
        /// the first of the PC_Class's CLASS, of NPC_Class_Stat the first of the NPC_Class's STAT,
        /// whose LEVEL_MIN to LEVEL_MAX holds the level; null when none does.
        /// </summary>
        static Dictionary<string, object> ClassStatRow(string classTable, int classId, int level)
        {
            bool pc = classTable == "PC_Class";
            var cls = DesignTables.Row(classTable, "ID", classId);
            return cls == null ? null : DesignTables.Rows(pc ? "PC_Class_Stat" : "NPC_Class_Stat").FirstOrDefault(row =>
                Equals(row[pc ? "CLASS" : "NAME"], cls[pc ? "CLASS" : "STAT"]) && (int)row["LEVEL_MIN"] <= level && level <= (int)row["LEVEL_MAX"]);
        }

        /// <summary>
        /// A class's stats at a level, as the client builds its own characters' from the tables
        /// (SharedStatCalculator.GetCharacterTableStat): each stat of its stat row, grown by the
        /// row's _LV column for each level past LEVEL_MIN (the speeds as they are), its HP full.
        /// </summary>
        static SharedStat ClassStat(string classTable, int classId, int level)
        {
            var stat = new SharedStat();
            var row = ClassStatRow(classTable, classId, level);
            foreach (var field in typeof(SharedStat).GetFields().Where(f => row != null && f.FieldType == typeof(int) && row.ContainsKey(f.Name)))
            {
                object perLevel;
                int grown = row.TryGetValue(field.Name + "_LV", out perLevel) ? (int)perLevel * (level - (int)row["LEVEL_MIN"]) : 0;
                field.SetValue(stat, (int)row[field.Name] + grown);
            }
            stat.CUR_HP = stat.MAX_HP;
            return stat;
        }

        /// <summary>
        /// A class's combat power at a level, as the client computes it (GStatHelper's class combat
        /// power, CombatPowerFunction): its stat row's POWER and POWER_LV for each level past
        /// LEVEL_MIN, and its skills' (ClassSkills) Skill_Power POWER_LVn at their levels, raised
        /// by the per mille of its POWER_LEVEL's Power_Level at its level (LV1 to LV10). Worn items,
        /// their sets, the guild's skills and the honor title's are left out (the tables that
        /// price them, Item_Stat, Item_Set and those skills' SKILL_POWER, ship none).
        /// </summary>
        static int CombatPower(string classTable, int classId, int level, List<BaseSkillData> learned)
        {
            var row = ClassStatRow(classTable, classId, level);
            if (row == null)
                return 0;
            int classPower = CombatPowerFunction.GetClassPower(level, (int)row["LEVEL_MIN"], (int)row["POWER"], (int)row["POWER_LV"]);
            int skillPower = ClassSkills(classTable, classId, level, learned).Sum(skill => DesignTables.Int("Skill_Power", "NAME", DesignTables.Row("Skill", "ID", skill.SkillId)["SKILL_POWER"], "POWER_LV" + skill.SkillLevel));
            int levelPower = DesignTables.Int("Power_Level", "NAME", DesignTables.Row(classTable, "ID", classId)["POWER_LEVEL"], "LV" + System.Math.Min(System.Math.Max(level, 1), 10));
            return CombatPowerFunction.GetTotalCombatPower(classPower, skillPower, 0, 0, 0, levelPower);
        }

        /// <summary>
        /// The characters that the server knows (the account's and the other players'), each with
        /// its class's combat power (CombatPower), as the rankings rank them: the highest first,
        /// the account's after the others of the same; in the rank rob's (rankRob), the account's
        /// at the rank it took by a win (Account.RankRobRank) once it took one.
        /// </summary>
        static List<SimplePcData> RankedPcs(Account account, bool rankRob)
        {
            var mine = account.SimplePc();
            mine.CombatPower = CombatPower("PC_Class", account.PcClass.ClassId, account.PcClass.Level, account.PcClass.SkillDataList);
            var ranked = account.OtherPcList.Select(other =>
            {
                var pc = new SimplePcData();
                Packets.Fill(pc, other);
                pc.CombatPower = CombatPower("PC_Class", pc.RepresentClassId, pc.RepresentClassLevel, null);
                return pc;
            }).OrderByDescending(pc => pc.CombatPower).ToList();
            int at = rankRob && account.RankRobRank > 0 ? account.RankRobRank - 1 : ranked.Count(pc => pc.CombatPower >= mine.CombatPower);
            ranked.Insert(System.Math.Min(at, ranked.Count), mine);
            return ranked;
        }

        /// <summary>A character that the server knows, as the rankings show it (RankedPcs).</summary>
        static SimplePcData RankedPc(Account account, long pcId)
        {
            return RankedPcs(account, false).First(pc => pc.Id == pcId);
        }

        /// <summary>The rank rob's list: the characters as RankedPcs ranks them for it, ranked from 1.</summary>
        static List<RankRobTarget> RankRobList(Account account)
        {
            return RankedPcs(account, true).Select((pc, at) => new RankRobTarget { Rank = at + 1, IsUser = true, PcData = pc }).ToList();
        }

        /// <summary>
        /// A class's skills as a battle carries them: those of its class's skill group (PC_Class or
        /// NPC_Class SKILL_GROUP, Skill_Group SKILLn) whose REQUIRE_LEVELn it has reached, at the
        /// level the class has learned (the learned list), else at level 1.
        /// </summary>
        static List<BaseSkillData> ClassSkills(string classTable, int classId, int level, List<BaseSkillData> learned)
        {
            var skills = new List<BaseSkillData>();
            var cls = DesignTables.Row(classTable, "ID", classId);
            var group = cls != null ? DesignTables.Row("Skill_Group", "NAME", cls["SKILL_GROUP"]) : null;
            for (int n = 1; group != null && group.ContainsKey("SKILL" + n); n++)
            {
                int id = DesignTables.Int("Skill", "NAME", group["SKILL" + n], "ID");
                if (id == 0 || (int)group["REQUIRE_LEVEL" + n] > level)
                    continue;
                var known = (learned ?? new List<BaseSkillData>()).FirstOrDefault(s => s.SkillId == id);
                skills.Add(new BaseSkillData { SkillId = id, SkillLevel = known != null ? known.SkillLevel : (byte)1 });
            }
            return skills;
        }
    }
}
