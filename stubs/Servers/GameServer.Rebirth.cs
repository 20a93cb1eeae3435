// Stand-in for the game's game server: the hand-written answers of a class's rebirth (the class
// back to level 1 of its base grade, a rebirth more, at its PC_Class rebirth cost) and of its
// skill tree chosen or reset (the tree that the request names, kept in the account's class).
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The answers of a rebirth or skill tree request, the account changed; null for any other request.</summary>
        List<PacketBase> RebirthAnswers(Account account, PacketBase packet)
        {
            if (packet is CGRebirthPcClassReqPacket)
                return RebirthPcClass(account, (CGRebirthPcClassReqPacket)packet);
            if (packet is CGResetSkillTreeReqPacket)
                return ResetSkillTree(account, (CGResetSkillTreeReqPacket)packet);
            if (packet is CGSelectSkillTreeReqPacket)
            {
                var request = (CGSelectSkillTreeReqPacket)packet;
                account.UserData.BasicInfo.PcClassData.First(c => c.ClassId == request.ClassId).SkillTreeType = request.Type;
                return new List<PacketBase> { new GCSelectSkillTreeAnsPacket { ErrorCode = ContentsErrorCode.SUCCESS, ClassId = request.ClassId, Type = request.Type } };
            }
            return null;
        }

        /// <summary>
        /// The class of the request reborn: at level 1 of its BASE_GRADE with no exp, a rebirth more,
        /// for its PC_Class REBIRTH_RUBIT_COST in gold and the books of its rebirth count
        /// (PC_Class_Rebirth_Book_Cost BOOK_COST_ of its REBIRTH_BOOK_COST row) in its
        /// PC_Class_Acquire REQUIRE_ITEM; REBIRTH_CAN_MAX_GRADE_LEVEL_EXP below the top grade's top
        /// level and exp, ALREADY_MAX_REBIRTH_COUNT at its REBIRTH_MAX_COUNT, NOT_ENOUGH_ITEM when
        /// the account holds less (nothing changed).
        /// </summary>
        List<PacketBase> RebirthPcClass(Account account, CGRebirthPcClassReqPacket request)
        {
            var pc = account.UserData.BasicInfo.PcClassData.First(c => c.ClassId == request.ClassId);
            var answer = new GCRebirthPcClassAnsPacket { PcClassData = pc };
            var row = DesignTables.Row("PC_Class", "ID", pc.ClassId);
            int maxGrade = DesignTables.Int("SharedConfig", "NAME", "MAX_GRADE", "INTVALUE");
            int maxLevel = DesignTables.Int("SharedConfig", "NAME", "MAX_LEVEL_GRADE" + maxGrade, "INTVALUE");
            int book = ItemId((string)DesignTables.Row("PC_Class_Acquire", "CLASS", row["CLASS"])["REQUIRE_ITEM"]);
            int count = DesignTables.Int("PC_Class_Rebirth_Book_Cost", "NAME", row["REBIRTH_BOOK_COST"], "BOOK_COST_" + (pc.RebirthCount + 1).ToString("00"));
            if (pc.Grade < maxGrade || pc.Level < maxLevel || pc.Exp < DesignTables.Int("PC_Class_Level_Up", "LEVEL", maxLevel, "REQUIRE_EXP"))
                answer.ErrorCode = ContentsErrorCode.REBIRTH_CAN_MAX_GRADE_LEVEL_EXP;
            else if (pc.RebirthCount >= (int)row["REBIRTH_MAX_COUNT"])
                answer.ErrorCode = ContentsErrorCode.ALREADY_MAX_REBIRTH_COUNT;
            else if (!SpendBoth(account, book, count, Gold(), (int)row["REBIRTH_RUBIT_COST"]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };
            pc.Grade = (byte)(int)row["BASE_GRADE"];
            pc.Level = 1;
            pc.Exp = 0;
            pc.RebirthCount++;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.PcClass_ReBirth, book, Gold()), answer };
        }

        /// <summary>
        /// The class's skill tree reset to the tree that the request names, for PC_SKILL_TREE_RESET_COST
        /// gold; NOT_ENOUGH_ITEM (the tree kept) when the account holds less.
        /// </summary>
        List<PacketBase> ResetSkillTree(Account account, CGResetSkillTreeReqPacket request)
        {
            var answer = new GCResetSkillTreeAnsPacket { ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM, ClassId = request.ClassId, Type = request.Type };
            if (!account.Spend(Gold(), DesignTables.Int("SharedConfig", "NAME", "PC_SKILL_TREE_RESET_COST", "INTVALUE")))
                return new List<PacketBase> { answer };
            account.UserData.BasicInfo.PcClassData.First(c => c.ClassId == request.ClassId).SkillTreeType = request.Type;
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Skill_ResetTree, Gold()), answer };
        }
    }
}
