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
            if (packet is CGEndRankRobReqPacket)
                return new List<PacketBase> { EndRankRob(account, (CGEndRankRobReqPacket)packet) };
            return null;
        }

        /// <summary>The rank (in the rank rob list) of the player that the started rank rob is against; 0 when none is on.</summary>
        int mRankRobTargetRank;

        /// <summary>
        /// A rank rob ended with the client's result: the account's rank in the rank rob list (the
        /// list puts it first) taken from the target's on a win when the target's is higher; the
        /// target list holds until the day's reset.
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
                EnterTime = RankRobListKeepTime(),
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
