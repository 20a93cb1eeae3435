// Stand-in for the game's game server: the hand-written answers of the item development page's
// tabs past the level-up (GameServer.cs), each from the request, the account's item and the design
// tables, the item kept in the account and synced to the client: the break limit raised for its
// feed, a rarity or set change and a power-up (their result kept until the player keeps or gives
// it up by the confirm), the sub stat lock, the compose, the grade-up and the fixed-level stone;
// and the bag's cubes opened.
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of an item development request, the account changed; null for any other
        /// request.
        /// </summary>
        List<PacketBase> ItemAnswers(Account account, PacketBase packet)
        {
            if (packet is CGItemBreakLimitReqPacket)
                return BreakLimit(account, (CGItemBreakLimitReqPacket)packet);
            if (packet is CGChangeRarityReqPacket)
                return ChangeRarity(account, (CGChangeRarityReqPacket)packet);
            if (packet is CGReplaceItemSetReqPacket)
                return ReplaceItemSet(account, (CGReplaceItemSetReqPacket)packet);
            if (packet is CGItemPowerUpReqPacket)
                return PowerUp(account, (CGItemPowerUpReqPacket)packet);
            if (packet is CGConfirmChangeRarityReqPacket)
            {
                var request = (CGConfirmChangeRarityReqPacket)packet;
                return Confirm(account, request.GUIDString, request.IsChange, new GCConfirmChangeRarityAnsPacket());
            }
            if (packet is CGConfirmItemReqPacket)
            {
                var request = (CGConfirmItemReqPacket)packet;
                return Confirm(account, request.GUIDString, request.Apply, new GCConfirmItemAnsPacket());
            }
            if (packet is CGUseLockSubStatItemReqPacket)
                return LockSubStats(account, (CGUseLockSubStatItemReqPacket)packet);
            if (packet is CGItemComposeReqPacket)
                return Compose(account, (CGItemComposeReqPacket)packet);
            if (packet is CGUpgradeEquipGradeReqPacket)
                return UpgradeGrade(account, (CGUpgradeEquipGradeReqPacket)packet);
            if (packet is CGUseManyCubeItemReqPacket)
                return UseCubes(account, (CGUseManyCubeItemReqPacket)packet);
            if (packet is CGDetermineLevelItemReqPacket)
                return DetermineLevel(account, (CGDetermineLevelItemReqPacket)packet);
            return null;
        }

        /// <summary>
        /// An item's break limit raised by one for its feed (items of the bag of the same Item
        /// BREAK_LIMIT_GROUP, gone, or an item of the request's count), up to its grade's
        /// Item_Break_Limit MAX_BREAK_LIMIT_COUNT (the item's current grade, as SharedConfig's
        /// ITEM_LIMIT_BREAK_GRADE_TYPE CURRENT says), at its base grade's BREAK_LIMIT_COST in points
        /// (the first item of category POINT), as the client counts it.
        /// </summary>
        List<PacketBase> BreakLimit(Account account, CGItemBreakLimitReqPacket request)
        {
            var answer = new GCItemBreakLimitAnsPacket { ItemId = request.TargetItemId };
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.TargetItemId);
            if (target == null)
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_ID);
            var group = DesignTables.Row("Item", "ID", target.ItemTableId)["BREAK_LIMIT_GROUP"];
            var feeds = account.EquipItemList.Where(i => i != target && request.FeedItems != null && request.FeedItems.Contains(i.ItemId) && i.InvenType == (byte)ItemInventoryType.INVENTORY).ToList();
            int baseGrade = DesignTables.Int("Item", "ID", target.ItemTableId, "GRADE");
            int points = ItemOf(ItemCategory.POINT);
            if (feeds.Count == 0 && request.UseEquipBreadkLimitItemCount <= 0)
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_ITEM);
            if (feeds.Any(i => !Equals(DesignTables.Row("Item", "ID", i.ItemTableId)["BREAK_LIMIT_GROUP"], group)))
                return Refused(answer, ContentsErrorCode.NOT_EQUAL_BREAK_LIMIT_GROUP);
            if (target.BreakLimitCount >= DesignTables.Int("Item_Break_Limit", "GRADE", (int)target.Grade, "MAX_BREAK_LIMIT_COUNT"))
                return Refused(answer, ContentsErrorCode.OVER_MAX_BREAK_LIMIT_COUNT);
            if (!SpendBoth(account, points, DesignTables.Int("Item_Break_Limit", "GRADE", baseGrade, "BREAK_LIMIT_COST"), request.UseEquipBreadkLimitItemId, Math.Max(0, request.UseEquipBreadkLimitItemCount)))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_ITEM);

            target.BreakLimitCount++;
            account.EquipItemList.RemoveAll(feeds.Contains);
            var results = new List<PacketBase> { new GCSyncEquipItemNotifyPacket { ItemData = target, Reason = AssetUpdateReason.Item_BreakLimit } };
            results.AddRange(feeds.Select(i => new GCDeleteItemNotifyPacket { ItemId = i.ItemId }));
            results.Add(AssetNotice(account, AssetUpdateReason.Item_BreakLimit, new[] { points, request.UseEquipBreadkLimitItemId }.Where(id => id != 0).ToArray()));
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// An item's rarity changed for a ticket of the bag (its Item_Rarity_Change row by the
        /// ticket's name): the row's FIXED_RARITY, or (NONE) the rarity above the item's, up to
        /// UNIQUE; its sub stats drawn again, one a rarity step, from its Item SUB_STAT_GROUP_U's
        /// Item_Stat_Group in the group's order. The ticket is spent; the result waits for the
        /// player's confirm (CGConfirmChangeRarityReq) under the GUID it is sent with.
        /// </summary>
        List<PacketBase> ChangeRarity(Account account, CGChangeRarityReqPacket request)
        {
            var answer = new GCChangeRarityAnsPacket { ItemSubStatInfoList = new List<ItemSubStatInfo>() };
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.TargetItemId);
            var ticket = DesignTables.Row("Item", "ID", request.UseTableId);
            var row = ticket != null ? DesignTables.Row("Item_Rarity_Change", "NAME", ticket["NAME"]) : null;
            if (target == null || row == null)
                return Refused(answer, ContentsErrorCode.NOT_FOUND_ITEM_RARITY_CHANGE_TABLE_DATA);
            if (!account.Spend(request.UseTableId, 1))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_ITEM_RARITY_CHANGE);

            ItemRarity rarity;
            if (!Enum.TryParse((string)row["FIXED_RARITY"], out rarity) || rarity == ItemRarity.NONE)
                rarity = (ItemRarity)Math.Min((int)ItemRarity.UNIQUE, (int)target.Rarity + 1);
            var group = DesignTables.Row("Item_Stat_Group", "NAME", DesignTables.Row("Item", "ID", target.ItemTableId)["SUB_STAT_GROUP_U"]);
            var stats = Enumerable.Range(1, 10).Select(i => group != null ? DesignTables.Row("Item_Stat", "NAME", group["STAT_" + i]) : null).Where(s => s != null);
            var result = (EquipItem)target.Clone();
            result.Rarity = rarity;
            result.ItemSubStatInfoList = stats.Take((int)rarity).Select(s => new ItemSubStatInfo((int)s["ID"], 0, 0)).ToList();
            answer.GeneratedRarity = result.Rarity;
            answer.ItemSubStatInfoList = result.ItemSubStatInfoList;
            answer.GUIDString = KeepResult(account, result);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Item_ChangeRarity, request.UseTableId), answer };
        }

        /// <summary>
        /// An item's set changed for a ticket of the bag (its Item_Set_Change row by the ticket's
        /// name): a RANDOM ticket's the row's next set (SET_1 ...) after the item's own, the others'
        /// the one the player picked of the row's. The ticket is spent; the result waits for the
        /// player's confirm (CGConfirmItemReq) under the GUID it is sent with.
        /// </summary>
        List<PacketBase> ReplaceItemSet(Account account, CGReplaceItemSetReqPacket request)
        {
            var answer = new GCReplaceItemSetAnsPacket { TargetItemId = request.TargetItemId };
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.TargetItemId);
            var ticket = DesignTables.Row("Item", "ID", request.UseTableId);
            var row = ticket != null ? DesignTables.Row("Item_Set_Change", "NAME", ticket["NAME"]) : null;
            var sets = row == null ? new List<int>() : Enumerable.Range(1, 5).Select(i => DesignTables.Int("Item_Set", "NAME", row["SET_" + i], "ID")).Where(id => id > 0).ToList();
            if (target == null || sets.Count == 0)
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_ID);
            int set = (string)row["RANDOM"] == "TRUE" ? sets[(sets.IndexOf(target.ItemSetTableId) + 1) % sets.Count] : request.SelectId;
            if (!sets.Contains(set))
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_ID);
            if (!account.Spend(request.UseTableId, 1))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_REPLACE_ITEM_SET);

            var result = (EquipItem)target.Clone();
            result.ItemSetTableId = set;
            answer.EquipItem = result;
            answer.GUIDString = KeepResult(account, result);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Item_ReplaceItemSetItem, request.UseTableId), answer };
        }

        /// <summary>
        /// An item's sub stats powered up, at its grade's Item_Grade_Current STAT_UP_COST in gold
        /// and STAT_UP_COST_POWERSTONE in power-up stones (the first item of category
        /// LEVELUP_STONE): each unlocked sub stat takes the next of its stat's Item_Stat_Up rows
        /// (named after its Item_Stat row, by step), the last staying. The result waits for the
        /// player's confirm (CGConfirmItemReq) under the GUID it is sent with.
        /// </summary>
        List<PacketBase> PowerUp(Account account, CGItemPowerUpReqPacket request)
        {
            var answer = new GCItemPowerUpAnsPacket();
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.TargetItemId);
            if (target == null || !target.ItemSubStatInfoList.Any(s => s.IsLock == 0))
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_STAT_DATA);
            int stone = ItemOf(ItemCategory.LEVELUP_STONE);
            if (!SpendBoth(account, stone, DesignTables.Int("Item_Grade_Current", "GRADE", (int)target.Grade, "STAT_UP_COST_POWERSTONE"), Gold(), DesignTables.Int("Item_Grade_Current", "GRADE", (int)target.Grade, "STAT_UP_COST")))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_POWER_UP_STONE);

            var result = (EquipItem)target.Clone();
            foreach (var stat in result.ItemSubStatInfoList.Where(s => s.IsLock == 0))
            {
                string name = (string)DesignTables.Row("Item_Stat", "ID", stat.SubStatTableId)["NAME"] + "_";
                var steps = DesignTables.Rows("Item_Stat_Up").Where(r => ((string)r["NAME"]).StartsWith(name)).Select(r => (int)r["ID"]).ToList();
                int at = steps.IndexOf(stat.PowerUpSubStatTableId);
                if (steps.Count > 0)
                    stat.PowerUpSubStatTableId = (short)steps[Math.Min(at + 1, steps.Count - 1)];
            }
            answer.item = result;
            answer.GUIDString = KeepResult(account, result);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Item_PowerUp, stone, Gold()), answer };
        }

        /// <summary>
        /// A development result the player keeps (the account's item takes its rarity, set and sub
        /// stats, synced; the answer names the item) or gives up (the answer names none); gone
        /// either way.
        /// </summary>
        List<PacketBase> Confirm(Account account, string guid, bool keep, PacketBase answer)
        {
            EquipItem result;
            if (guid == null || !account.ItemResults.TryGetValue(guid, out result))
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_ID);
            account.ItemResults.Remove(guid);
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == result.ItemId);
            if (!keep || target == null)
                return new List<PacketBase> { answer };
            target.Rarity = result.Rarity;
            target.ItemSetTableId = result.ItemSetTableId;
            target.ItemSubStatInfoList = result.ItemSubStatInfoList;
            Packets.Set(answer, "ItemId", target.ItemId);
            return new List<PacketBase> { new GCSyncEquipItemNotifyPacket { ItemData = target }, answer };
        }

        /// <summary>
        /// Sub stats of an item locked or unlocked (each index the request names turns over: IsLock
        /// 1 locked, 0 not), a lock stone of the request's (an item of category POWERSTONE) each.
        /// </summary>
        List<PacketBase> LockSubStats(Account account, CGUseLockSubStatItemReqPacket request)
        {
            var answer = new GCUseLockSubStatItemAnsPacket();
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.TargetItemId);
            var indexes = (request.SelectIndex ?? new List<int>()).Distinct().ToList();
            if (target == null || indexes.Count == 0 || indexes.Any(i => i < 0 || i >= target.ItemSubStatInfoList.Count) || CategoryOf(request.UseTableId) != ItemCategory.POWERSTONE)
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_STAT_DATA);
            if (!account.Spend(request.UseTableId, indexes.Count))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_POWERSTONE);

            foreach (int i in indexes)
                target.ItemSubStatInfoList[i].IsLock = (byte)(1 - target.ItemSubStatInfoList[i].IsLock);
            return new List<PacketBase> { new GCSyncEquipItemNotifyPacket { ItemData = target, Reason = AssetUpdateReason.Item_SubstatLock }, AssetNotice(account, AssetUpdateReason.Item_SubstatLock, request.UseTableId), answer };
        }

        /// <summary>
        /// An item at its grade's Item_Grade_Current MAX_LEVEL composed with items of the bag of
        /// its grade at that level (gone), at its grade's COMPOSE_COST in gold: a grade up (up to
        /// SharedConfig MAX_GRADE_ITEM), at level 1.
        /// </summary>
        List<PacketBase> Compose(Account account, CGItemComposeReqPacket request)
        {
            var answer = new GCItemComposeAnsPacket { ItemId = request.TargetItemId };
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.TargetItemId);
            if (target == null)
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_ID);
            int maxLevel = DesignTables.Int("Item_Grade_Current", "GRADE", (int)target.Grade, "MAX_LEVEL");
            var feeds = account.EquipItemList.Where(i => i != target && request.FeedItems != null && request.FeedItems.Contains(i.ItemId) && i.InvenType == (byte)ItemInventoryType.INVENTORY).ToList();
            if (target.Level < maxLevel || feeds.Count == 0 || feeds.Any(i => i.Grade != target.Grade || i.Level < maxLevel))
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_LEVEL);
            if (target.Grade >= DesignTables.Int("SharedConfig", "NAME", "MAX_GRADE_ITEM", "INTVALUE"))
                return Refused(answer, ContentsErrorCode.ALREADY_MAX_GRADE);
            if (!account.Spend(Gold(), DesignTables.Int("Item_Grade_Current", "GRADE", (int)target.Grade, "COMPOSE_COST")))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_RUBIT);

            target.Grade++;
            target.Level = 1;
            target.Exp = 0;
            account.EquipItemList.RemoveAll(feeds.Contains);
            var results = new List<PacketBase> { new GCSyncEquipItemNotifyPacket { ItemData = target, Reason = AssetUpdateReason.Item_Compose } };
            results.AddRange(feeds.Select(i => new GCDeleteItemNotifyPacket { ItemId = i.ItemId }));
            results.Add(AssetNotice(account, AssetUpdateReason.Item_Compose, Gold()));
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// An item at its grade's Item_Grade_Current MAX_LEVEL a grade up (up to SharedConfig
        /// MAX_GRADE_ITEM), at level 1: its Item EQUIP_TYPE's Item_Grade_Up row takes
        /// GRADE_UP_STONE_COUNT_G of its grade in GRADE_UP_STONE_G and GRADE_UP_COST_G in gold.
        /// </summary>
        List<PacketBase> UpgradeGrade(Account account, CGUpgradeEquipGradeReqPacket request)
        {
            var answer = new GCUpgradeEquipGradeAnsPacket { ItemId = request.ItemId };
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.ItemId);
            var row = target != null ? DesignTables.Row("Item_Grade_Up", "EQUIP_TYPE", DesignTables.Row("Item", "ID", target.ItemTableId)["EQUIP_TYPE"]) : null;
            if (row == null)
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_ID);
            if (target.Level < DesignTables.Int("Item_Grade_Current", "GRADE", (int)target.Grade, "MAX_LEVEL"))
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_LEVEL);
            if (target.Grade >= DesignTables.Int("SharedConfig", "NAME", "MAX_GRADE_ITEM", "INTVALUE"))
                return Refused(answer, ContentsErrorCode.ALREADY_MAX_GRADE);
            int stone = ItemId((string)row["GRADE_UP_STONE_G" + target.Grade]);
            if (!SpendBoth(account, stone, (int)row["GRADE_UP_STONE_COUNT_G" + target.Grade], Gold(), (int)row["GRADE_UP_COST_G" + target.Grade]))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_ITEM);

            target.Grade++;
            target.Level = 1;
            target.Exp = 0;
            return new List<PacketBase> { new GCSyncEquipItemNotifyPacket { ItemData = target, Reason = AssetUpdateReason.Item_GradeUpStone }, AssetNotice(account, AssetUpdateReason.Item_GradeUpStone, stone, Gold()), answer };
        }

        /// <summary>
        /// An item taken to the level of a fixed-level stone of the bag (its Item row's POINT,
        /// above the item's level and up to its grade's MAX_LEVEL), the stone spent.
        /// </summary>
        List<PacketBase> DetermineLevel(Account account, CGDetermineLevelItemReqPacket request)
        {
            var answer = new GCDetermineLevelItemAnsPacket { ItemId = request.TargetItemId };
            var target = account.EquipItemList.FirstOrDefault(i => i.ItemId == request.TargetItemId);
            int level = DesignTables.Int("Item", "ID", request.UseTableId, "POINT");
            if (target == null || level <= target.Level || level > DesignTables.Int("Item_Grade_Current", "GRADE", (int)target.Grade, "MAX_LEVEL"))
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_LEVEL);
            if (!account.Spend(request.UseTableId, 1))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_ITEM);

            target.Level = (short)level;
            target.Exp = 0;
            return new List<PacketBase> { new GCSyncEquipItemNotifyPacket { ItemData = target, Reason = AssetUpdateReason.Item_DetermineLevel }, AssetNotice(account, AssetUpdateReason.Item_DetermineLevel, request.UseTableId), answer };
        }

        /// <summary>
        /// Cubes of the bag opened, the request's count, each for its Cube row's USE_COUNT: a pick
        /// cube's (SELECT SELECT_ONLY_ITEM) the equipment its TYPE_ of the request's SelectIndex
        /// names, each a new item of the account at its Item row's GRADE, level 1.
        /// </summary>
        List<PacketBase> UseCubes(Account account, CGUseManyCubeItemReqPacket request)
        {
            var answer = new GCUseManyCubeItemAnsPacket { ResultList = new List<GCCubeResultAnsPacket>() };
            var item = DesignTables.Row("Item", "ID", request.ItemTableId);
            var cube = item != null ? DesignTables.Row("Cube", "NAME", item["NAME"]) : null;
            var reward = cube != null && (string)cube["SELECT"] == "SELECT_ONLY_ITEM" && cube.ContainsKey("TYPE_" + request.SelectIndex) ? DesignTables.Row("Item", "NAME", cube["TYPE_" + request.SelectIndex]) : null;
            if (reward == null || (string)reward["CATEGORY"] != "EQUIPMENT" || request.Count < 1)
                return Refused(answer, ContentsErrorCode.INVALID_ITEM_ID);
            if (!account.Spend(request.ItemTableId, (int)cube["USE_COUNT"] * request.Count))
                return Refused(answer, ContentsErrorCode.NOT_ENOUGH_ITEM);

            var results = new List<PacketBase>();
            for (int i = 0; i < request.Count; i++)
            {
                var given = new EquipItem { ItemId = account.EquipItemList.Select(e => e.ItemId).DefaultIfEmpty(0).Max() + 1, ItemTableId = (int)reward["ID"], Grade = (byte)(int)reward["GRADE"], Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() };
                account.EquipItemList.Add(given);
                results.Add(new GCSyncEquipItemNotifyPacket { ItemData = given, Reason = AssetUpdateReason.Item_CubeGet });
                answer.ResultList.Add(new GCCubeResultAnsPacket { RewardType = RewardType.Equip, RewardId = given.ItemId, RewardTableId = given.ItemTableId, RewardAmount = 1 });
            }
            results.Add(AssetNotice(account, AssetUpdateReason.Item_CubeGet, request.ItemTableId));
            results.Add(answer);
            return results;
        }

        /// <summary>A result kept in the account until its confirm, under a new GUID.</summary>
        static string KeepResult(Account account, EquipItem result)
        {
            string guid = Guid.NewGuid().ToString("N");
            account.ItemResults[guid] = result;
            return guid;
        }

        /// <summary>The answer alone, with its error.</summary>
        static List<PacketBase> Refused(PacketBase answer, ContentsErrorCode error)
        {
            Packets.Set(answer, "ErrorCode", error);
            return new List<PacketBase> { answer };
        }
    }
}
