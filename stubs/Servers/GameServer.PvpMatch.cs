// Stand-in for the game's game server: the hand-written answers of the async PvP matches (the async
// arena, the rank rob, the town battle, the practice match) past their start: the battle objects'
// skills by the design tables, and the matches' finish, which keeps the result in the account.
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
            return null;
        }

        /// <summary>The async arena's stage that a match is on; 0 when none is on.</summary>
        int mAsyncPvpStageId;

        /// <summary>
        /// The two sides of an async match: the account's character and the heroes of the party
        /// (New, the first team), the target player's representative class (Old), each as the
        /// server keeps it (the target's gender and look from its user data).
        /// </summary>
        static List<AsyncBattlePlayerInfo> AsyncBattlePlayers(Account account, IEnumerable<long> npcIds, SimplePcData target)
        {
            var mine = new List<SimpleBattleObjInfo> { BattleObj(StageObjectKind.Pc_Class, account.PcClass.Id, account.PcClass.ClassId, account.PcClass.Level, account.PcClass.Grade, account.PcClass.SkillDataList) };
            mine.AddRange(account.NpcClassDataList.Where(n => npcIds.Contains(n.Id)).Select(n => BattleObj(StageObjectKind.NPC, n.Id, n.ClassId, n.Level, n.Grade, n.SkillDataList)));
            var pc = account.SimplePc();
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
            int keyId = stage != null ? DesignTables.Int("Item", "NAME", stage["COST_NAME"], "ID") : 0;
            int cost = stage != null ? (int)stage["COST_NUM"] : 0;
            var target = account.OtherPcList.OrderBy(o => System.Math.Abs(o.RepresentClassLevel - account.PcClass.Level)).FirstOrDefault();
            RechargeAsset key;
            if (stage == null || target == null)
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else if (!account.RechargeAssetMap.TryGetValue(keyId, out key) || key.Amount < cost)
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            else
            {
                key.Amount -= cost;
                key.UtcTime = System.DateTime.UtcNow;
                var pc = new SimplePcData();
                Packets.Fill(pc, target);
                mAsyncPvpStageId = request.StageId;
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                answer.AsyncBattlePlayerInfoList = AsyncBattlePlayers(account, request.NpcIdList ?? new List<long>(), pc);
                return new List<PacketBase> { new GCDungeonKeyNotifyPacket { KeyItemId = keyId, RechargeAsset = key }, answer };
            }
            return new List<PacketBase> { answer };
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
        /// A rank rob ended with the client's result: the account's rank in the rank rob list (the
        /// list puts it first) taken from the target's on a win when the target's is higher; the
        /// next rank rob open at once (the design tables give it no wait), the target list to be
        /// fetched again.
        /// </summary>
        GCEndRankRobAnsPacket EndRankRob(Account account, CGEndRankRobReqPacket request)
        {
            if (mRankRobTargetRank == 0)
                return new GCEndRankRobAnsPacket { ErrorCode = ContentsErrorCode.INVALID_STAGE_ID };
            const int before = 1;
            int after = request.BattleResult == BattleResult.WIN ? System.Math.Min(before, mRankRobTargetRank) : before;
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
