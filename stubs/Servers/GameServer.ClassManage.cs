// Stand-in for the game's game server: the class manage page's answer, a class acquired at its
// PC_Class_Acquire row's cost (its class book and its rubits), kept in the account's classes.
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The answers of a class manage request, the account changed; null for any other request.</summary>
        List<PacketBase> ClassManageAnswers(Account account, PacketBase packet)
        {
            if (packet is CGAcquirePcClassReqPacket)
                return AcquirePcClass(account, (CGAcquirePcClassReqPacket)packet);
            return null;
        }

        /// <summary>
        /// The class of the request acquired, at level 1 of its BASE_GRADE with the skills of its
        /// SKILL_GROUP, for its PC_Class_Acquire row's REQUIRE_ITEM_NUM of REQUIRE_ITEM and
        /// COST_RUBIT in gold; NOT_ENOUGH_ITEM (nothing spent) when the account holds less or
        /// already has the class.
        /// </summary>
        List<PacketBase> AcquirePcClass(Account account, CGAcquirePcClassReqPacket request)
        {
            var classes = account.UserData.BasicInfo.PcClassData;
            var answer = new GCAcquirePcClassAnsPacket();
            var row = DesignTables.Rows("PC_Class").First(r => (int)r["ID"] == request.ClassId);
            var acquire = DesignTables.Rows("PC_Class_Acquire").First(r => r["CLASS"].Equals(row["CLASS"]));
            int book = ItemId((string)acquire["REQUIRE_ITEM"]);
            if (classes.Any(c => c.ClassId == request.ClassId) || !SpendBoth(account, book, (int)acquire["REQUIRE_ITEM_NUM"], Gold(), (int)acquire["COST_RUBIT"]))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            var skills = DesignTables.Rows("Skill").Where(s => s["SKILL_GROUP"].Equals(row["SKILL_GROUP"]))
                .Select(s => new BaseSkillData { SkillId = (int)s["ID"], SkillLevel = 1 }).ToList();
            var pc = new PcClassData { Id = classes.Max(c => c.Id) + 1, ClassId = request.ClassId, Grade = (byte)(int)row["BASE_GRADE"], Level = 1, SkillTreeType = SkillTreeType.SKILL_TREE1, SkillDataList = skills };
            classes.Add(pc);
            answer.PcClassData = pc;
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.PcClass_Acquire, book, Gold()), answer };
        }
    }
}
