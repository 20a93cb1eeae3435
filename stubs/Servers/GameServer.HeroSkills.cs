// Stand-in for the game's game server: the hand-written answers of a hero's skills and of the
// items that grow heroes, which change the account where the generic rule can't (a hero's skill
// raised at the character's skill cost or to the all-levels item's level, a hero set to an exp
// book's level, a soul stone's hero summoned into the roster).
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a hero's skill level-up, its all-levels item, an exp book or a soul stone's
        /// summon, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> HeroSkillAnswers(Account account, PacketBase packet)
        {
            if (packet is CGNpcDevelopSkillLevelReqPacket)
                return NpcDevelopSkillLevel(account, (CGNpcDevelopSkillLevelReqPacket)packet);
            if (packet is CGNpcDetermineSkillLevelReqPacket)
                return NpcDetermineSkillLevel(account, (CGNpcDetermineSkillLevelReqPacket)packet);
            if (packet is CGNpcDetermineLevelReqPacket)
                return NpcDetermineLevel(account, (CGNpcDetermineLevelReqPacket)packet);
            if (packet is CGComposeSoulStoneAssetReqPacket)
                return ComposeSoulStone(account, (CGComposeSoulStoneAssetReqPacket)packet);
            return null;
        }

        /// <summary>A hero's skill of the account (added at level 0 where it has none yet).</summary>
        static BaseSkillData NpcSkill(NpcClassData hero, int skillId)
        {
            var skill = hero.SkillDataList.FirstOrDefault(k => k.SkillId == skillId);
            if (skill == null)
                hero.SkillDataList.Add(skill = new BaseSkillData { SkillId = skillId });
            return skill;
        }

        /// <summary>
        /// A hero's skill raised to the level the request names, up to its grade's NPC_Grade_Current
        /// MAX_SKILL_LEVEL, paid as the character's skill is (SpendSkillLevels); ENOUGH_SKILL_LEVEL_UP
        /// past the cap, NOT_ENOUGH_ITEM (nothing spent) when the account holds less.
        /// </summary>
        List<PacketBase> NpcDevelopSkillLevel(Account account, CGNpcDevelopSkillLevelReqPacket request)
        {
            var hero = account.NpcClassDataList.First(n => n.Id == request.NpcId);
            var skill = NpcSkill(hero, request.SkillId);
            var answer = new GCNpcDevelopSkillLevelAnsPacket { NpcId = hero.Id, SkillId = skill.SkillId, SkillLevel = skill.SkillLevel, ErrorCode = ContentsErrorCode.ENOUGH_SKILL_LEVEL_UP };
            int stone;
            if (request.TargetLevel > DesignTables.Int("NPC_Grade_Current", "GRADE", (int)hero.Grade, "MAX_SKILL_LEVEL"))
                return new List<PacketBase> { answer };
            if (!SpendSkillLevels(account, skill, request.TargetLevel, out stone))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            answer.SkillLevel = skill.SkillLevel = request.TargetLevel;
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_Skill_Develop, stone, Gold()), answer };
        }

        /// <summary>
        /// A hero's skill raised by the all-levels item the request names (an item of category
        /// SKILL_LEVEL_UP_ALL, one used up) to the item's POINT or its grade's MAX_SKILL_LEVEL, the
        /// lower; ENOUGH_SKILL_LEVEL_UP where the skill is there already, NOT_ENOUGH_ITEM where the
        /// account holds no such item.
        /// </summary>
        List<PacketBase> NpcDetermineSkillLevel(Account account, CGNpcDetermineSkillLevelReqPacket request)
        {
            var hero = account.NpcClassDataList.First(n => n.Id == request.NpcId);
            var skill = NpcSkill(hero, request.SkillId);
            var answer = new GCNpcDetermineSkillLevelAnsPacket { NpcId = hero.Id, SkillId = skill.SkillId, SkillLevel = skill.SkillLevel, ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM };
            var item = DesignTables.Rows("Item").FirstOrDefault(r => (int)r["ID"] == request.DetermineItemId && (string)r["CATEGORY"] == "SKILL_LEVEL_UP_ALL");
            if (item == null)
                return new List<PacketBase> { answer };
            int level = System.Math.Min((int)item["POINT"], DesignTables.Int("NPC_Grade_Current", "GRADE", (int)hero.Grade, "MAX_SKILL_LEVEL"));
            if (skill.SkillLevel >= level)
                answer.ErrorCode = ContentsErrorCode.ENOUGH_SKILL_LEVEL_UP;
            else if (account.Spend(request.DetermineItemId, 1))
            {
                answer.SkillLevel = skill.SkillLevel = (byte)level;
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_DetermineSkillLevel, request.DetermineItemId), answer };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// A hero set to the level of the exp book the request names (an item of category EXP_BOOK,
        /// its POINT; one used up), its exp 0, answered with the hero's data; ENOUGH_NPC_LEVEL_UP
        /// where the hero is past that level or the level past its grade's MAX_LEVEL_GRADE,
        /// NOT_ENOUGH_ITEM where the account holds no such book.
        /// </summary>
        List<PacketBase> NpcDetermineLevel(Account account, CGNpcDetermineLevelReqPacket request)
        {
            var hero = account.NpcClassDataList.First(n => n.Id == request.NpcId);
            var answer = new GCNpcDetermineLevelAnsPacket { NpcClassData = hero, ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM };
            var book = DesignTables.Rows("Item").FirstOrDefault(r => (int)r["ID"] == request.DetermineItemId && (string)r["CATEGORY"] == "EXP_BOOK");
            if (book == null)
                return new List<PacketBase> { answer };
            int level = (int)book["POINT"];
            if (hero.Level > level || level > DesignTables.Int("SharedConfig", "NAME", "MAX_LEVEL_GRADE" + hero.Grade, "INTVALUE"))
                answer.ErrorCode = ContentsErrorCode.ENOUGH_NPC_LEVEL_UP;
            else if (account.Spend(request.DetermineItemId, 1))
            {
                hero.Level = (short)level;
                hero.Exp = 0;
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_DetermineLevel, request.DetermineItemId), answer };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// A soul stone's hero summoned (TO_NPC): the stone's Cube row (by the item's NAME) takes
        /// USE_COUNT stones and gives a level 1 hero of the NPC_Class row whose CLASS is its
        /// SOULSTONE_REWARD, at that row's GRADE, under the first free id from 8040, into the roster;
        /// NOT_ENOUGH_ITEM (nothing spent) when the account holds fewer stones.
        /// </summary>
        List<PacketBase> ComposeSoulStone(Account account, CGComposeSoulStoneAssetReqPacket request)
        {
            var answer = new GCComposeSoulStoneAssetAnsPacket { ComposeType = request.ComposeType, NpcStorageDbIdList = new List<long>(), ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM };
            var results = new List<PacketBase>();
            foreach (var pair in request.ItemTableIdAndCountList ?? new List<KeyValuePair<int, byte>>())
            {
                var cube = DesignTables.Rows("Cube").FirstOrDefault(r => r["NAME"].Equals(DesignTables.Row("Item", "ID", pair.Key)["NAME"]));
                if (cube == null || !account.Spend(pair.Key, (int)cube["USE_COUNT"] * pair.Value))
                    return new List<PacketBase> { answer };
                var npcClass = DesignTables.Row("NPC_Class", "CLASS", cube["SOULSTONE_REWARD"]);
                for (int i = 0; i < pair.Value; i++)
                {
                    var hero = new NpcClassData { Id = Enumerable.Range(8040, 20).First(id => account.NpcClassDataList.All(n => n.Id != id)), ClassId = (int)npcClass["ID"], Grade = (byte)(int)npcClass["GRADE"], Level = 1, SkillDataList = new List<BaseSkillData>() };
                    account.NpcClassDataList.Add(hero);
                    results.Add(new GCUpdateNpcAnsPacket { NpcClassData = hero });
                }
                results.Insert(0, AssetNotice(account, AssetUpdateReason.NPC_SELECT_SOULSTONE, pair.Key));
            }
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            results.Add(answer);
            return results;
        }
    }
}
