// Stand-in for the game's game server: the hand-written answers of the hero growth page's break
// limit, its undo, the compose, the grade-up and the exchange, which change the account's heroes,
// their storage and assets as the design tables rule them (NPC_Grade_Base, NPC_Grade_Current,
// NPC_Undo_Break_Limit, NPC_Grade_Up, NPC_Exchange).
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a hero's break limit, its undo, a compose, a grade-up or an exchange, the
        /// account changed; null for any other request.
        /// </summary>
        List<PacketBase> HeroGrowthAnswers(Account account, PacketBase packet)
        {
            if (packet is CGBreakLimitNpcReqPacket)
                return BreakLimitNpc(account, (CGBreakLimitNpcReqPacket)packet);
            if (packet is CGNpcUndoBreakLimitReqPacket)
                return UndoBreakLimitNpc(account, (CGNpcUndoBreakLimitReqPacket)packet);
            if (packet is CGNpcComposeReqPacket)
                return ComposeNpc(account, (CGNpcComposeReqPacket)packet);
            if (packet is CGPromotionNpcReqPacket)
                return PromoteNpc(account, (CGPromotionNpcReqPacket)packet);
            if (packet is CGNpcExchangeReqPacket)
                return ExchangeNpc(account, (CGNpcExchangeReqPacket)packet);
            return null;
        }

        /// <summary>
        /// A hero's break limit raised by the heroes of the bag and the storage fed to it (each of
        /// its class's BREAK_LIMIT_GROUP or a universal one): each gives its base grade's NPC_Grade_Base
        /// BREAK_LIMIT_EXP, a level passed at each BREAK_LIMIT of the level reached, up to its
        /// grade's NPC_Grade_Current MAX_BREAK_LIMIT_COUNT; BREAK_LIMIT_COST a feed in gold
        /// (RUBIT: the client's ASSET_GOLD). The feeds leave the account (and its deck); nothing changes on an error.
        /// </summary>
        List<PacketBase> BreakLimitNpc(Account account, CGBreakLimitNpcReqPacket request)
        {
            var answer = new GCBreakLimitNpcAnsPacket { ErrorCode = ContentsErrorCode.INVALID_NPC_ID };
            var target = account.NpcClassDataList.FirstOrDefault(n => n.Id == request.NpcId);
            var ids = request.FeedNpcIdListInInven ?? new HashSet<long>();
            var storedIds = request.FeedNpcIdListInStorage ?? new HashSet<long>();
            var feeds = account.NpcClassDataList.Where(n => n != target && ids.Contains(n.Id)).ToList();
            var stored = account.NpcStorageDataItemList.Where(n => storedIds.Contains(n.Id)).ToList();
            int count = feeds.Count + stored.Count;
            if (target == null || count == 0 || count != ids.Count + storedIds.Count)
                return new List<PacketBase> { answer };
            var targetClass = DesignTables.Row("NPC_Class", "ID", target.ClassId);
            var groups = new[] { targetClass["BREAK_LIMIT_GROUP"], "UNIVERSAL", "UNIVERSAL_ALL" };
            var gradeBase = DesignTables.Row("NPC_Grade_Base", "GRADE", (int)targetClass["GRADE"]);
            int max = DesignTables.Int("NPC_Grade_Current", "GRADE", (int)target.Grade, "MAX_BREAK_LIMIT_COUNT");
            int gold = Gold();
            if (feeds.Select(f => f.ClassId).Concat(stored.Select(f => f.ClassId)).Any(id => !groups.Contains(DesignTables.Row("NPC_Class", "ID", id)["BREAK_LIMIT_GROUP"])))
                answer.ErrorCode = ContentsErrorCode.NOT_EQUAL_BREAK_LIMIT_GROUP;
            else if (target.BreakLimitLevel >= max)
                answer.ErrorCode = ContentsErrorCode.OVER_MAX_BREAK_LIMIT_COUNT;
            else if (!account.Spend(gold, (int)gradeBase["BREAK_LIMIT_COST"] * count))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            else
            {
                target.BreakLimitExp += (int)gradeBase["BREAK_LIMIT_EXP"] * count;
                while (target.BreakLimitLevel < max && target.BreakLimitExp >= (int)gradeBase["BREAK_LIMIT" + (target.BreakLimitLevel + 1)])
                {
                    target.BreakLimitExp -= (int)gradeBase["BREAK_LIMIT" + (target.BreakLimitLevel + 1)];
                    target.BreakLimitLevel++;
                }
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                answer.NpcClassData = target;
                var results = new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_BreakLimit, gold) };
                TakeNpcs(account, ids, storedIds, results);
                results.Add(answer);
                return results;
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// A hero's break limit undone: its NPC_Undo_Break_Limit row (by its break limit level)
        /// takes REQUIRE_ITEM_NUM_G of its grade in REQUIRE_ITEM and COST_RUBIT_G in magic stones
        /// (the first item of category CASH) and gives ACQUIRE_NPC_NUM_G heroes of its class back,
        /// in the storage; its break limit level and exp back to 0. CANNOT_UNDO_BREAK_LIMIT_LEVEL
        /// without a row, NOT_ENOUGH_ITEM (nothing spent) when the account holds less.
        /// </summary>
        List<PacketBase> UndoBreakLimitNpc(Account account, CGNpcUndoBreakLimitReqPacket request)
        {
            var target = account.NpcClassDataList.FirstOrDefault(n => n.Id == request.NpcId);
            var answer = new GCNpcUndoBreakLimitAnsPacket { ErrorCode = ContentsErrorCode.INVALID_NPC_ID, NpcClassData = target ?? new NpcClassData { Id = request.NpcId } };
            if (target == null)
                return new List<PacketBase> { answer };
            var row = DesignTables.Rows("NPC_Undo_Break_Limit").FirstOrDefault(r => (int)r["BREAK_LIMIT"] == target.BreakLimitLevel && target.BreakLimitLevel > 0);
            if (row == null)
            {
                answer.ErrorCode = ContentsErrorCode.CANNOT_UNDO_BREAK_LIMIT_LEVEL;
                return new List<PacketBase> { answer };
            }
            int stone = ItemId((string)row["REQUIRE_ITEM"]);
            int cash = ItemOf(ItemCategory.CASH);
            if (!SpendBoth(account, stone, (int)row["REQUIRE_ITEM_NUM_G" + target.Grade], cash, (int)row["COST_RUBIT_G" + target.Grade]))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            target.BreakLimitLevel = 0;
            target.BreakLimitExp = 0;
            var results = new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_Undo_BreakLimit, stone, cash) };
            for (int i = 0; i < (int)row["ACQUIRE_NPC_NUM_G" + target.Grade]; i++)
                results.Add(StoreNpc(account, target.ClassId, AssetUpdateReason.Npc_Undo_BreakLimit));
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// Three heroes of the bag of one grade, each at its top level (MAX_LEVEL_GRADE, its exp
        /// full), composed into a hero of the next grade (the first NPC_Class row of it), in the
        /// storage: their grade's NPC_Grade_Current COMPOSE_COST_NUM of COMPOSE_COST and
        /// COMPOSE_RUBIT_COST of gold (RUBIT: the client's NPC_COMPOSE_FEE) spent, the
        /// three gone. NOT_NPC_COMPOSE_FEED_COUNT, NOT_EQUAL_NPC_GRADE, NOT_ENOUGH_ITEM: nothing
        /// changes. The three leave the deck too.
        /// </summary>
        List<PacketBase> ComposeNpc(Account account, CGNpcComposeReqPacket request)
        {
            var answer = new GCNpcComposeAnsPacket { ErrorCode = ContentsErrorCode.NOT_NPC_COMPOSE_FEED_COUNT };
            var feeds = account.NpcClassDataList.Where(n => request.NpcFeedIdList.Contains(n.Id)).ToList();
            if (feeds.Count != 3 || request.NpcFeedIdList.Count != 3)
                return new List<PacketBase> { answer };
            int grade = feeds[0].Grade;
            int maxLevel = DesignTables.Int("SharedConfig", "NAME", "MAX_LEVEL_GRADE" + grade, "INTVALUE");
            int full = DesignTables.Int("NPC_Class_Level_Up", "LEVEL", maxLevel, "REQUIRE_EXP_G" + grade);
            var next = DesignTables.Rows("NPC_Class").FirstOrDefault(r => (int)r["GRADE"] == grade + 1 && (string)r["TYPE"] == "HERO");
            var cost = DesignTables.Row("NPC_Grade_Current", "GRADE", grade);
            int stone = ItemId((string)cost["COMPOSE_COST"]);
            int fee = Gold();
            if (next == null || feeds.Any(f => f.Grade != grade || f.Level < maxLevel || f.Exp < full))
                answer.ErrorCode = ContentsErrorCode.NOT_EQUAL_NPC_GRADE;
            else if (!SpendBoth(account, stone, (int)cost["COMPOSE_COST_NUM"], fee, (int)cost["COMPOSE_RUBIT_COST"]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            else
            {
                RemoveNpcs(account, feeds);
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                return new List<PacketBase>
                {
                    AssetNotice(account, AssetUpdateReason.Npc_Compose, stone, fee), new GCDeleteNpcAnsPacket { NpcIdList = feeds.Select(n => n.Id).ToList() },
                    StoreNpc(account, (int)next["ID"], AssetUpdateReason.Npc_Compose), answer,
                };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// A hero at its grade's top level (MAX_LEVEL_GRADE) a grade up, up to MAX_GRADE: its class
        /// type's NPC_Grade_Up row takes GRADE_UP_STONE_COUNT_G of its grade in GRADE_UP_STONE_G and
        /// GRADE_UP_COST_G in magic stones (the first item of category CASH). The answer carries the
        /// hero. NOT_MAX_NPC_GARDE_AND_LEVEL, ALREADY_MAX_GRADE, NOT_ENOUGH_NPC_GRADE_UP_STONE:
        /// nothing changes.
        /// </summary>
        List<PacketBase> PromoteNpc(Account account, CGPromotionNpcReqPacket request)
        {
            var target = account.NpcClassDataList.FirstOrDefault(n => n.Id == request.NpcId);
            var answer = new GCPromotionNpcAnsPacket { ErrorCode = ContentsErrorCode.INVALID_NPC_ID, NpcClassData = target ?? new NpcClassData { Id = request.NpcId } };
            if (target == null)
                return new List<PacketBase> { answer };
            var cost = DesignTables.Row("NPC_Grade_Up", "CLASS_TYPE", DesignTables.Row("NPC_Class", "ID", target.ClassId)["CLASS_TYPE"]);
            int stone = cost != null && cost.ContainsKey("GRADE_UP_STONE_G" + target.Grade) ? ItemId((string)cost["GRADE_UP_STONE_G" + target.Grade]) : 0;
            int cash = ItemOf(ItemCategory.CASH);
            if (target.Level < DesignTables.Int("SharedConfig", "NAME", "MAX_LEVEL_GRADE" + target.Grade, "INTVALUE"))
                answer.ErrorCode = ContentsErrorCode.NOT_MAX_NPC_GARDE_AND_LEVEL;
            else if (stone == 0 || target.Grade >= DesignTables.Int("SharedConfig", "NAME", "MAX_GRADE", "INTVALUE"))
                answer.ErrorCode = ContentsErrorCode.ALREADY_MAX_GRADE;
            else if (!SpendBoth(account, stone, (int)cost["GRADE_UP_STONE_COUNT_G" + target.Grade], cash, (int)cost["GRADE_UP_COST_G" + target.Grade]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_NPC_GRADE_UP_STONE;
            else
            {
                target.Grade++;
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_Promotion, stone, cash), answer };
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>
        /// A hero at its grade's top level (MAX_LEVEL_GRADE, its exp full) exchanged: its grade's
        /// NPC_Exchange row (EXCHANGEENABLE TRUE) takes EXCHANGE_COST_NUM of EXCHANGE_COST and
        /// EXCHANGE_RUBIT_COST magic stones (the first item of category CASH); the hero gone (and
        /// from the deck), EXCHANGE_REWARD_COUNT heroes of the NPC_Class whose CLASS is EXCHANGE_REWARD
        /// in the storage. NOT_MAX_NPC_GARDE_AND_LEVEL, NOT_ENOUGH_ITEM: nothing changes.
        /// </summary>
        List<PacketBase> ExchangeNpc(Account account, CGNpcExchangeReqPacket request)
        {
            var target = account.NpcClassDataList.FirstOrDefault(n => n.Id == request.TargetNpcId);
            var answer = new GCNpcExchangeAnsPacket { ErrorCode = ContentsErrorCode.INVALID_NPC_ID, NpcId = request.TargetNpcId };
            if (target == null)
                return new List<PacketBase> { answer };
            var row = DesignTables.Row("NPC_Exchange", "GRADE", (int)target.Grade);
            int maxLevel = DesignTables.Int("SharedConfig", "NAME", "MAX_LEVEL_GRADE" + target.Grade, "INTVALUE");
            int baseGrade = DesignTables.Int("NPC_Class", "ID", target.ClassId, "GRADE");
            var reward = row != null ? DesignTables.Row("NPC_Class", "CLASS", row["EXCHANGE_REWARD"]) : null;
            int stone = row != null ? ItemId((string)row["EXCHANGE_COST"]) : 0;
            int cash = ItemOf(ItemCategory.CASH);
            if (reward == null || (string)row["EXCHANGEENABLE"] != "TRUE" || target.Level < maxLevel || target.Exp < DesignTables.Int("NPC_Class_Level_Up", "LEVEL", maxLevel, "REQUIRE_EXP_G" + baseGrade))
                answer.ErrorCode = ContentsErrorCode.NOT_MAX_NPC_GARDE_AND_LEVEL;
            else if (!SpendBoth(account, stone, (int)row["EXCHANGE_COST_NUM"], cash, (int)row["EXCHANGE_RUBIT_COST"]))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            else
            {
                RemoveNpcs(account, new List<NpcClassData> { target });
                answer.ErrorCode = ContentsErrorCode.SUCCESS;
                var results = new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Npc_Exchange, stone, cash), new GCDeleteNpcAnsPacket { NpcIdList = new List<long> { target.Id } } };
                for (int i = 0; i < (int)row["EXCHANGE_REWARD_COUNT"]; i++)
                    results.Add(StoreNpc(account, (int)reward["ID"], AssetUpdateReason.Npc_Exchange));
                results.Add(answer);
                return results;
            }
            return new List<PacketBase> { answer };
        }

        /// <summary>A new hero of a class in the account's storage (its id the next after 8029 and the storage's), its notice.</summary>
        static GCInsertNpcStorageAnsPacket StoreNpc(Account account, int classId, AssetUpdateReason reason)
        {
            long id = System.Math.Max(8029, account.NpcStorageDataItemList.Select(n => n.Id).DefaultIfEmpty().Max()) + 1;
            account.NpcStorageDataItemList.Add(new NpcStorageData { Id = id, PcId = account.PcId, ClassId = classId });
            return new GCInsertNpcStorageAnsPacket { NpcStorageId = id, NpcClassId = classId, Reason = reason };
        }
    }
}
