// Stand-in for the game's game server: the hand-written answers of quests, shops and events,
// which change the account where the generic rule can't (a reward taken and the story moved on,
// an order made for the billing SDK, a coin shop product paid for and given (a gacha draw's
// bonus points too, and its bonus boxes exchanged for their rewards), a connection time
// or contents guide reward given, the random shop's goods drawn, bought and reset, the 7-day
// event's sale good bought, the random quests drawn anew at a refresh, which is counted). Items and
// contents come from the client's shipped tables, the design data that the server shares with the
// client; the random shop's and the 7-day sale's goods and the random quests' ranks from the
// server's own lists here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>
        /// The answers of a quest or shop request (or of an event's, GameServer.Events.cs), the
        /// account changed; null for any other request.
        /// </summary>
        List<PacketBase> QuestAndShopAnswers(Account account, PacketBase packet)
        {
            var events = EventAnswers(account, packet);
            if (events != null)
                return events;
            if (packet is CGReceiveManyRewardReqPacket)
                return ReceiveRewards(account, (CGReceiveManyRewardReqPacket)packet);
            if (packet is CGCheckCashItemCountReqPacket)
                return new List<PacketBase> { CashOrder(account, (CGCheckCashItemCountReqPacket)packet) };
            if (packet is CGBuyCoinItemReqPacket)
                return BuyCoinItem(account, (CGBuyCoinItemReqPacket)packet);
            if (packet is CGExchangeShopBonusPointReqPacket)
                return ExchangeShopBonusPoints(account, (CGExchangeShopBonusPointReqPacket)packet);
            if (packet is CGUpdateQuestConnectRewardReqPacket)
                return new List<PacketBase> { new GCUpdateQuestConnectRewardAnsPacket { ConnectMinutes = ConnectMinutes(account), LastRewardIndex = account.ConnectRewardIndex } };
            if (packet is CGEvent7DayCashChargeCompleteReqPacket)
                return new List<PacketBase> { CashChargeReward(account, (CGEvent7DayCashChargeCompleteReqPacket)packet) };
            if (packet is CGPackageItemCondRewardReqPacket)
            {
                // A package's rewards follow its purchase, which billing never pays.
                var request = (CGPackageItemCondRewardReqPacket)packet;
                return new List<PacketBase> { new GCPackageItemCondRewardAnsPacket { ProductKey = request.ProductKey, Step = request.Step, ErrorCode = account.Purchases.ContainsKey(request.ProductKey) ? ContentsErrorCode.SUCCESS : ContentsErrorCode.INVALID_PURCHASE_STATUS } };
            }
            if (packet is CGContentsGuideRewardReqPacket)
                return ContentsGuideReward(account, (CGContentsGuideRewardReqPacket)packet);
            if (packet is CGRandomShopItemListReqPacket)
                return new List<PacketBase> { RandomShopList(account) };
            if (packet is CGBuyRandomShopItemReqPacket)
                return BuyRandomGoods(account, (CGBuyRandomShopItemReqPacket)packet);
            if (packet is CGResetRandomShopReqPacket)
                return ResetRandomShop(account);
            if (packet is CGResetOutPostQuestReqPacket)
                return ResetOutpostQuests(account);
            if (packet is CGFactionQuestGetBoardReqPacket)
                return new List<PacketBase> { new GCFactionQuestGetBoardAnsPacket { Count = account.OutpostQuestAccumulate } };
            if (packet is CGFactionQuestGetRewardReqPacket)
                return OutpostBoardReward(account, ((CGFactionQuestGetRewardReqPacket)packet).AccumulateId);
            if (packet is CGEventShop7DayBuyReqPacket)
                return BuyEvent7DayGoods(account, (CGEventShop7DayBuyReqPacket)packet);
            if (packet is CGRefreshRandomQuestReqPacket)
                return RefreshRandomQuests(account, (CGRefreshRandomQuestReqPacket)packet);
            if (packet is CGQuestConnectTimeRewardReqPacket)
                return new List<PacketBase> { ConnectTimeReward(account, (CGQuestConnectTimeRewardReqPacket)packet), new GCUpdateQuestConnectRewardAnsPacket { ConnectMinutes = ConnectMinutes(account), LastRewardIndex = account.ConnectRewardIndex } };
            return null;
        }

        /// <summary>
        /// The reward of a content of the contents guide (the client's Contents_Lock row of the id:
        /// UNLOCK_REWARD_NAME, UNLOCK_REWARD_VALUE), given once; the account keeps it taken.
        /// </summary>
        List<PacketBase> ContentsGuideReward(Account account, CGContentsGuideRewardReqPacket request)
        {
            var answer = new GCContentsGuideRewardAnsPacket { Id = request.Id };
            var content = DesignTables.Rows("Contents_Lock").FirstOrDefault(r => (int)r["ID"] == request.Id);
            ContentsGuide taken;
            if (content == null || ItemId((string)content["UNLOCK_REWARD_NAME"]) == 0)
                answer.ErrorCode = ContentsErrorCode.NOT_EXIST_QUEST_ACCUMULATE_REWARD;
            else if (account.ContentsGuide.TryGetValue(request.Id, out taken) && taken.IsComplete)
                answer.ErrorCode = ContentsErrorCode.ALREADY_RECEIVE_QUEST_REWARD;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            account.ContentsGuide[request.Id] = new ContentsGuide { Id = request.Id, IsComplete = true };
            int reward = ItemId((string)content["UNLOCK_REWARD_NAME"]), have;
            account.PlayerAssetMap.TryGetValue(reward, out have);
            account.PlayerAssetMap[reward] = have + (int)content["UNLOCK_REWARD_VALUE"];
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Item_BuyCoinItem, reward), answer };
        }

        /// <summary>
        /// The random shop's goods that a draw picks from, as the server's own list names them (items
        /// of the client's Item table, their amount, their price in gold): three of the first ones
        /// are the shop's goods (slot 1), the last one its special (slot 2), at half its price.
        /// </summary>
        static readonly (string Item, int Amount, int Price)[] RandomShopGoods =
        {
            ("ITEM_SOMETOOLS_800", 5, 100), ("ITEM_SKILL_STONE_650", 1, 300), ("FOOD_01", 100, 50),
            ("RESOURCES_7400", 100, 100), ("ITEM_PC_GRADEUP_653", 1, 1000),
        };

        /// <summary>
        /// The account's random shop goods, drawn anew once their end time has passed (the next
        /// multiple of SharedConfig RANDOM_SHOP_CYCLE hours since the day's start).
        /// </summary>
        GCRandomShopItemListAnsPacket RandomShopList(Account account)
        {
            if (account.RandomGoodsEndUtcTime <= DateTime.UtcNow)
            {
                DrawRandomGoods(account);
                var end = DayStart(DateTime.UtcNow);
                while (end <= DateTime.UtcNow)
                    end = end.AddHours(DesignTables.Int("SharedConfig", "NAME", "RANDOM_SHOP_CYCLE", "INTVALUE"));
                account.RandomGoodsEndUtcTime = end;
            }
            return new GCRandomShopItemListAnsPacket { GoodsList = account.RandomGoodsList, RandomGoodsEndUtcTime = account.RandomGoodsEndUtcTime };
        }

        /// <summary>New goods of the random shop (new ids), three drawn at random and the special.</summary>
        void DrawRandomGoods(Account account)
        {
            int id = account.RandomGoodsList.Select(g => g.Id).DefaultIfEmpty(0).Max();
            int gold = ItemId("RUBIT_01");
            var drawn = RandomShopGoods.Take(RandomShopGoods.Length - 1).OrderBy(g => Random.Shared.Next()).Take(3).Concat(RandomShopGoods.Skip(RandomShopGoods.Length - 1));
            account.RandomGoodsList = drawn.Select((g, at) =>
            {
                bool special = at == 3;
                var reward = new RewardItem { Type = RewardType.ITEM, ItemTableId = ItemId(g.Item), ItemAmount = g.Amount, PriceType = CategoryOf(gold), Price = special ? g.Price / 2 : g.Price, SaleRate = (short)(special ? 50 : 0) };
                return new RandomGoods
                {
                    Id = id + at + 1, SlotNumber = special ? 2 : 1, Category = special ? RandomShopCategory.SPECIAL : RandomShopCategory.NORMAL,
                    RequireLevel = 1, Reward = reward, RewardCount = 1, CostItemName = "RUBIT_01", OriginalCostCount = g.Price,
                };
            }).ToList();
        }

        /// <summary>
        /// A good of the random shop bought: its price spent (its CostItemName's item), its item
        /// given, the good sold out; the new amounts notified.
        /// </summary>
        List<PacketBase> BuyRandomGoods(Account account, CGBuyRandomShopItemReqPacket request)
        {
            var answer = new GCBuyRandomShopItemAnsPacket { Id = request.ItemId };
            var goods = account.RandomGoodsList.FirstOrDefault(g => g.Id == request.ItemId);
            if (goods == null)
                answer.errorCode = ContentsErrorCode.SALEDATA_CHANGED;
            else if (goods.Reward.SoldOut)
                answer.errorCode = ContentsErrorCode.ALREADY_SOLD_OUT;
            else if (!account.Spend(ItemId(goods.CostItemName), goods.Reward.Price))
                answer.errorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            if (answer.errorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            var item = (RewardItem)goods.Reward;
            goods.Reward.SoldOut = true;
            Give(account, (string)DesignTables.Row("Item", "ID", item.ItemTableId)["NAME"], item.ItemAmount * goods.RewardCount);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Shop_Random, ItemId(goods.CostItemName), item.ItemTableId), answer };
        }

        /// <summary>
        /// The random shop reset: SharedConfig RANDOM_SHOP_RESET_COST magic stones (the client's
        /// CASH, the first item of that category) spent, new goods drawn until the same end time.
        /// </summary>
        List<PacketBase> ResetRandomShop(Account account)
        {
            int stone = ItemIdOf(ItemCategory.CASH);
            if (!account.Spend(stone, DesignTables.Int("SharedConfig", "NAME", "RANDOM_SHOP_RESET_COST", "INTVALUE")))
                return new List<PacketBase> { new GCResetRandomShopAnsPacket { errorCode = ContentsErrorCode.NOT_ENOUGH_ITEM } };
            DrawRandomGoods(account);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Item_Refill_RandomShop, stone), new GCResetRandomShopAnsPacket(), RandomShopList(account) };
        }

        /// <summary>
        /// The outpost's quests (the Quest rows of OUT_POST_QUEST, the type its page lists), done
        /// (their objective's count reached) or new.
        /// </summary>
        public static List<SimpleQuestData> OutpostQuests(bool done)
        {
            return DesignTables.Rows("Quest").Where(r => (string)r["TYPE"] == QuestType.OUT_POST_QUEST.ToString())
                .Select(r => new SimpleQuestData { Id = (int)r["ID"], Value1 = (int)r["OBJECTIVE_COUNT"], Value2 = done ? (int)r["OBJECTIVE_COUNT"] : 0 }).ToList();
        }

        /// <summary>
        /// The outpost's quests reset, one of the SharedConfig MAX_OUTPOST_QUEST_RESET_COUNT resets
        /// (the account's ResetOutPostQuestCount counts them), for OUTPOST_QUEST_RESET_VALUE magic stones
        /// (the client's CASH; NOT_ENOUGH_MAGICSTONE with fewer): the quests given anew, none done.
        /// </summary>
        List<PacketBase> ResetOutpostQuests(Account account)
        {
            var basic = account.UserData.BasicInfo;
            int stone = ItemIdOf(ItemCategory.CASH);
            if (basic.ResetOutPostQuestCount >= DesignTables.Int("SharedConfig", "NAME", "MAX_OUTPOST_QUEST_RESET_COUNT", "INTVALUE"))
                return new List<PacketBase> { new GCResetOutPostQuestAnsPacket { ErrorCode = ContentsErrorCode.OVER_MAX_OUTPOST_QUEST_RESET_COUNT } };
            if (!account.Spend(stone, DesignTables.Int("SharedConfig", "NAME", "OUTPOST_QUEST_RESET_VALUE", "INTVALUE")))
                return new List<PacketBase> { new GCResetOutPostQuestAnsPacket { ErrorCode = ContentsErrorCode.NOT_ENOUGH_MAGICSTONE } };
            basic.ResetOutPostQuestCount++;
            account.OutpostQuestList = OutpostQuests(false);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Quest_ResetOutPost, stone), new GCResetOutPostQuestAnsPacket { OutpostQuestList = account.OutpostQuestList } };
        }

        /// <summary>
        /// A reward of the faction's board (the Quest_Outpost_Group row of the account's faction,
        /// its index-th OBJECTIVE_COUNT_ and ACCUMULATE_REWARD_), once the outpost quests' rewards
        /// taken reach its count, taken once: its item given, kept as taken.
        /// </summary>
        List<PacketBase> OutpostBoardReward(Account account, int index)
        {
            var row = DesignTables.Row("Quest_Outpost_Group", "TYPE", account.UserData.PcData.Faction.ToString());
            var answer = new GCFactionQuestGetRewardAnsPacket { AccumulateId = index };
            object count;
            if (row == null || !row.TryGetValue("OBJECTIVE_COUNT_" + (index + 1), out count) || (int)count <= 0)
                answer.ErrorCode = ContentsErrorCode.NOT_EXIST_QUEST;
            else if (account.OutpostRewardRecvList.Contains(index))
                answer.ErrorCode = ContentsErrorCode.ALREADY_RECEIVE_QUEST_REWARD;
            else if (account.OutpostQuestAccumulate < (int)count)
                answer.ErrorCode = ContentsErrorCode.NOT_COMPLETE_QUEST;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };
            account.OutpostRewardRecvList.Add(index);
            int item = Give(account, (string)row["ACCUMULATE_REWARD_" + (index + 1)], (int)row["ACCUMULATE_REWARD_VALUE_" + (index + 1)]);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.FactionQuest_Reward, item), answer };
        }

        /// <summary>
        /// The 7-day event's sale goods, as the server's own list names them: each day's (the days
        /// of Quest_7day_Event_Group) as day 1's, skill stones for magic stones (the client's CASH,
        /// the magic stones it holds and checks; the sale tab shows the price with the MAGICSTONE
        /// icon).
        /// </summary>
        public static List<Event7DaysShopItem> Event7DayShopItems()
        {
            int skillStone = DesignTables.Int("Item", "NAME", "ITEM_SKILL_STONE_650", "ID");
            return DesignTables.Rows("Quest_7day_Event_Group").Select(g => new Event7DaysShopItem
            {
                Day = (int)g["DAY"], RewardCount = 1, Reward = new RewardItem { Type = RewardType.ITEM, ItemTableId = skillStone, ItemAmount = 5, PriceType = ItemCategory.CASH, Price = 10 },
            }).ToList();
        }

        /// <summary>
        /// A day's sale good of the 7-day event bought, once the event has reached the day (days
        /// counted from the character's creation day, as the client counts them): its price spent,
        /// its item given, sold out; the new amounts notified.
        /// </summary>
        List<PacketBase> BuyEvent7DayGoods(Account account, CGEventShop7DayBuyReqPacket request)
        {
            var answer = new GCEventShop7DayBuyAnsPacket { Day = request.Day };
            var goods = account.ShopItemList.FirstOrDefault(g => g.Day == request.Day);
            int stone = goods == null ? 0 : ItemIdOf(goods.Reward.PriceType);
            int day = (int)(DateTime.UtcNow - DayStart(account.UserData.BasicInfo.CreationTime)).TotalDays + 1;
            if (goods == null || request.Day > day)
                answer.ErrorCode = ContentsErrorCode.SALEDATA_CHANGED;
            else if (goods.Reward.SoldOut)
                answer.ErrorCode = ContentsErrorCode.ALREADY_SOLD_OUT;
            else if (!account.Spend(stone, goods.Reward.Price))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            var item = (RewardItem)goods.Reward;
            goods.Reward.SoldOut = true;
            Give(account, (string)DesignTables.Row("Item", "ID", item.ItemTableId)["NAME"], item.ItemAmount * goods.RewardCount);
            answer.RewardId = item.ItemTableId;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Shop_Event7Days, stone, item.ItemTableId), answer };
        }

        /// <summary>
        /// The random quests that the account holds at a time, in its slots (their Index).
        /// </summary>
        public const int RandomQuestSlots = 3;

        /// <summary>
        /// The random quests that a draw picks from, as the server's own list names them: the Quest
        /// rows of TYPE RANDOM, each of its rank. A quest's reward is its Quest row's (the quest
        /// list shows it), which is its rank's of the Quest_Reward_Rank row of the level it was
        /// drawn at (the client's reward page shows that).
        /// </summary>
        public static readonly (int Quest, RandomQuestRankType Rank)[] RandomQuests =
        {
            (55100, RandomQuestRankType.C), (55101, RandomQuestRankType.B), (55102, RandomQuestRankType.A),
            (55103, RandomQuestRankType.C), (55104, RandomQuestRankType.B), (55105, RandomQuestRankType.A),
        };

        /// <summary>
        /// A random quest of the list in a slot, drawn at the character's level: its Quest row's
        /// objective count, none of it reached.
        /// </summary>
        public static SimpleRandomQuestData RandomQuest((int Quest, RandomQuestRankType Rank) quest, int slot, int level)
        {
            return new SimpleRandomQuestData { Id = quest.Quest, Rank = quest.Rank, Index = (byte)slot, FirstLevel = (short)level, Value1 = DesignTables.Int("Quest", "ID", quest.Quest, "OBJECTIVE_COUNT") };
        }

        /// <summary>
        /// The random quests refreshed: free up to SharedConfig QUEST_RANDOM_RENEW times a day (the
        /// count kept in the account's basic info, back at a new day), else for
        /// QUEST_RANDOM_MAX_RANK_COST magic stones (the client's CASH). The done quests stay (their
        /// rewards not taken yet); the other slots get quests drawn at random from those of the list
        /// that the account doesn't hold. The account's quests and the count used sent back.
        /// </summary>
        List<PacketBase> RefreshRandomQuests(Account account, CGRefreshRandomQuestReqPacket request)
        {
            var info = account.UserData.BasicInfo;
            var answer = new GCRefreshRandomQuestAnsPacket { Refresh = true };
            int stone = ItemIdOf(ItemCategory.CASH);
            if (request.Free && info.RandomQuestRefreshCount >= DesignTables.Int("SharedConfig", "NAME", "QUEST_RANDOM_RENEW", "INTVALUE"))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            else if (!request.Free && !account.Spend(stone, DesignTables.Int("SharedConfig", "NAME", "QUEST_RANDOM_MAX_RANK_COST", "INTVALUE")))
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
            if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                return new List<PacketBase> { answer };

            if (request.Free)
                info.RandomQuestRefreshCount++;
            var quests = account.RandomQuestList.Where(q => q.Value2 >= q.Value1).ToList();
            var slots = Enumerable.Range(0, RandomQuestSlots).Where(slot => quests.All(q => q.Index != slot)).ToList();
            var drawn = RandomQuests.Where(r => account.RandomQuestList.All(q => q.Id != r.Quest)).OrderBy(r => Random.Shared.Next()).Take(slots.Count);
            quests.AddRange(drawn.Zip(slots, (r, slot) => RandomQuest(r, slot, account.PcClass.Level)));
            answer.RandomQuestList = account.RandomQuestList = quests;
            return new List<PacketBase>
            {
                AssetNotice(account, AssetUpdateReason.Quest_RefreshRandomQuest, stone), answer,
                new GCUpdateRandomQuestInfoAnsPacket { RefreshCount = info.RandomQuestRefreshCount, ClearCount = info.RandomQuestClearCount },
            };
        }

        /// <summary>
        /// The 7-day cash charge event's reward of a day (or of the straight days): only for a day
        /// whose charge the account completed, which billing never pays.
        /// </summary>
        GCEvent7DayCashChargeCompleteAnsPacket CashChargeReward(Account account, CGEvent7DayCashChargeCompleteReqPacket request)
        {
            var answer = new GCEvent7DayCashChargeCompleteAnsPacket { Day = request.Day, IsStraightReward = request.IsStraightReward };
            Event7DayCashCharge charge;
            bool done = request.IsStraightReward
                ? account.Event7DayCashChargeMap.Count(c => c.Value.IsComplete) >= 7 && !account.IsReceiveStraightReward
                : account.Event7DayCashChargeMap.TryGetValue(request.Day, out charge) && charge.IsComplete && !charge.IsReceiveReward;
            if (!done)
            {
                answer.ErrorCode = ContentsErrorCode.NOT_COMPLETE_QUEST;
                return answer;
            }
            if (request.IsStraightReward)
                account.IsReceiveStraightReward = true;
            else
                account.Event7DayCashChargeMap[request.Day].IsReceiveReward = true;
            return answer;
        }

        /// <summary>The minutes the character has been connected since its login.</summary>
        static int ConnectMinutes(Account account)
        {
            return (int)(DateTime.UtcNow - account.UserData.PcData.LastLoginUtcTime).TotalMinutes;
        }

        /// <summary>
        /// The rewards of the info server's connection time bonus that the minutes connected reach and
        /// the account hasn't taken yet: sent by mail, each a mail of the account.
        /// </summary>
        GCQuestConnectTimeRewardAnsPacket ConnectTimeReward(Account account, CGQuestConnectTimeRewardReqPacket request)
        {
            var answer = new GCQuestConnectTimeRewardAnsPacket { StartIndex = account.ConnectRewardIndex, MailIdSet = new HashSet<long>() };
            var bonus = InfoServer.ConnectionTimeBonuses.FirstOrDefault(b => (int)b["Id"] == request.Id);
            var rewards = bonus == null ? new Dictionary<string, object>[0] : (Dictionary<string, object>[])bonus["Reward"];
            int minutes = ConnectMinutes(account), end = account.ConnectRewardIndex;
            while (end < rewards.Length && (int)rewards[end]["ConnectionTimeMin"] <= minutes)
                end++;
            if (end == account.ConnectRewardIndex)
            {
                answer.ErrorCode = bonus == null ? ContentsErrorCode.NOT_EXIST_QUEST : ContentsErrorCode.NOT_COMPLETE_QUEST;
                return answer;
            }

            for (int i = account.ConnectRewardIndex; i < end; i++)
            {
                var mail = RewardMail(account, MailPurpose.QusetConnectTimeReward, (string)bonus["Title"], (string)rewards[i]["Reward"], (int)rewards[i]["RewardAmount"]);
                answer.MailIdSet.Add(mail.MailId);
            }
            answer.EndIndex = account.ConnectRewardIndex = (byte)end;
            return answer;
        }

        /// <summary>
        /// The rewards of the quests asked for: a quest of the story is the account's current one,
        /// its objective met and its reward not taken; taking it moves the story to the next quest.
        /// A quest of the day's, of the random ones, of the bingo event's, of the 7-day event's or of
        /// the outpost's gives its items (GameServer.Events.cs).
        /// </summary>
        List<PacketBase> ReceiveRewards(Account account, CGReceiveManyRewardReqPacket request)
        {
            var answer = new GCReceiveManyRewardAnsPacket { SequenceId = request.SequenceId };
            var results = new List<PacketBase> { answer };
            foreach (var quest in request.QuestInfoList ?? new List<KeyValuePair<QuestType, int>>())
            {
                if (quest.Key == QuestType.BINGO || quest.Key == QuestType.DAILY_PC || quest.Key == QuestType.RANDOM || quest.Key == QuestType.EventQuests || quest.Key == QuestType.OUTPOST)
                {
                    var given = DailyQuestReward(account, quest.Key, quest.Value);
                    if (given == null)
                        return new List<PacketBase> { new GCReceiveManyRewardAnsPacket { ErrorCode = ContentsErrorCode.NOT_COMPLETE_QUEST, SequenceId = request.SequenceId } };
                    answer.QuestInfoList.Add(quest);
                    results.Insert(results.IndexOf(answer), given);
                    continue;
                }
                if (quest.Key == QuestType.ACHIEVEMENT)
                {
                    var achieved = AchievementStep(account, quest.Value);
                    if (achieved == null)
                        return new List<PacketBase> { new GCReceiveManyRewardAnsPacket { ErrorCode = ContentsErrorCode.CANNOT_RECEIVE_ACHIEVEMENT_REWARD_STATE, SequenceId = request.SequenceId } };
                    answer.QuestInfoList.Add(quest);
                    results.Add(new GCUpdateAchievementDataPacket { AchievementData = achieved });
                    continue;
                }

                var basic = account.UserData.BasicInfo;
                var current = quest.Key == QuestType.STORY_PC ? basic.CurrentStoryPcQuest : null;
                if (current == null || current.Id != quest.Value)
                    answer.ErrorCode = ContentsErrorCode.NOT_EXIST_QUEST;
                else if (current.ReceiveReward)
                    answer.ErrorCode = ContentsErrorCode.ALREADY_RECEIVE_QUEST_REWARD;
                else if (current.Value2 < current.Value1)
                    answer.ErrorCode = ContentsErrorCode.NOT_COMPLETE_QUEST;
                if (answer.ErrorCode != ContentsErrorCode.SUCCESS)
                    return new List<PacketBase> { new GCReceiveManyRewardAnsPacket { ErrorCode = answer.ErrorCode, SequenceId = request.SequenceId } };

                current.ReceiveReward = true;
                answer.QuestInfoList.Add(quest);
                var next = account.StoryPcQuests.SkipWhile(q => q != current).Skip(1).FirstOrDefault();
                if (next != null)
                {
                    basic.CurrentStoryPcQuest = next;
                    results.Add(new GCNextStoryQeustAnsPacket { StoryQuestType = quest.Key, NextStoryQuest = next });
                }
            }
            return results;
        }

        /// <summary>
        /// An achievement's done step's reward taken: the achievement moves on to its next step
        /// (the Quest named by the next STEP_ of the client's Achievement row, its count kept), or
        /// is all complete (Step int.MaxValue - 1) after its last; null when no step is done.
        /// </summary>
        AchievementData AchievementStep(Account account, int id)
        {
            var data = account.AchievementDataList.FirstOrDefault(a => a.Id == id);
            var row = DesignTables.Rows("Achievement").FirstOrDefault(r => (int)r["ID"] == id);
            if (data == null || row == null || !data.Achievement || data.Step == int.MaxValue - 1)
                return null;

            var steps = row.Where(c => c.Key.StartsWith("STEP_") && (string)c.Value != string.Empty).OrderBy(c => c.Key)
                .Select(c => DesignTables.Rows("Quest").First(q => (string)q["NAME"] == (string)c.Value)).ToList();
            int at = steps.FindIndex(q => (int)q["ID"] == data.Step);
            if (at + 1 < steps.Count)
            {
                data.Step = (int)steps[at + 1]["ID"];
                data.Value1 = (int)steps[at + 1]["OBJECTIVE_COUNT"];
                data.Achievement = data.Value2 >= data.Value1;
            }
            else
            {
                data.Step = int.MaxValue - 1;
            }
            return data;
        }

        /// <summary>
        /// A cash product's purchase, before billing: an order number that the account keeps, for
        /// a product of the info server's cash table. The order stays unpaid (billing never pays).
        /// </summary>
        GCCheckCashItemCountAnsPacket CashOrder(Account account, CGCheckCashItemCountReqPacket request)
        {
            var answer = new GCCheckCashItemCountAnsPacket { Id = request.Id, ShopType = request.ShopType };
            if (InfoServer.Product(request.ShopType, request.Id) == null)
            {
                answer.ErrorCode = ContentsErrorCode.SALEDATA_CHANGED;
                return answer;
            }
            answer.MakeOrderNumber = string.Format("{0}-{1}", account.PcId, account.CashOrders.Count + 1);
            account.CashOrders.Add(answer.MakeOrderNumber);
            return answer;
        }

        /// <summary>
        /// A coin shop product bought Count times: its cost spent from the account's assets and its
        /// reward given (an equipment, the gacha's equipment tab's, as new items of the account,
        /// synced to the client), the new amounts notified. A product of a shop category that a
        /// Shop_Bonus row names (the gacha's) adds that row's OBJECT_BONUS_POINT, one a draw (each
        /// of its RewardAmount bought; neither the client nor the tables name another amount).
        /// </summary>
        List<PacketBase> BuyCoinItem(Account account, CGBuyCoinItemReqPacket request)
        {
            var answer = new GCBuyCoinItemAnsPacket { ProductId = request.ProductId, ProductKey = request.ProductKey, Count = Math.Max(1, request.Count) };
            var product = InfoServer.Product(ShopType.CoinShop, request.ProductId);
            if (product == null || (int)product["ProductKey"] != request.ProductKey)
            {
                answer.ErrorCode = ContentsErrorCode.SALEDATA_CHANGED;
                return new List<PacketBase> { answer };
            }

            int costId = (int)product["CostItemId"], rewardId = (int)product["RewardId"];
            if (!account.Spend(costId, (int)product["CostAmount"] * answer.Count))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            int have;
            var results = new List<PacketBase>();
            var notified = new List<int> { costId };
            var equipment = CategoryOf(rewardId) == ItemCategory.EQUIPMENT ? DesignTables.Row("Item", "ID", rewardId) : null;
            if (equipment != null)
                for (int i = 0; i < (int)product["RewardAmount"] * answer.Count; i++)
                {
                    var item = new EquipItem { ItemId = account.EquipItemList.Select(e => e.ItemId).DefaultIfEmpty(0).Max() + 1, ItemTableId = rewardId, Grade = (byte)(int)equipment["GRADE"], Level = 1, ItemSubStatInfoList = new List<ItemSubStatInfo>() };
                    account.EquipItemList.Add(item);
                    results.Add(new GCSyncEquipItemNotifyPacket { ItemData = item, Reason = AssetUpdateReason.Item_BuyCoinItem });
                }
            else
            {
                account.PlayerAssetMap.TryGetValue(rewardId, out have);
                account.PlayerAssetMap[rewardId] = have + (int)product["RewardAmount"] * answer.Count;
                notified.Add(rewardId);
            }
            // The row's category by its value (GachaHero shares it with another name).
            ShopCategoryType category;
            var bonus = DesignTables.Rows("Shop_Bonus").FirstOrDefault(r => Enum.TryParse((string)r["SHOP_CATEGORY"], out category) && (int)category == (int)product["UICategory"]);
            int points = bonus != null ? ItemId((string)bonus["OBJECT_BONUS_POINT"]) : 0;
            if (points != 0)
            {
                account.PlayerAssetMap.TryGetValue(points, out have);
                account.PlayerAssetMap[points] = have + (int)product["RewardAmount"] * answer.Count;
                notified.Add(points);
            }

            int bought;
            account.Purchases.TryGetValue(request.ProductId, out bought);
            answer.PurchaseCount = account.Purchases[request.ProductId] = bought + answer.Count;
            results.Add(AssetNotice(account, AssetUpdateReason.Item_BuyCoinItem, notified.ToArray()));
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// A bonus box of the gacha exchanged: the Shop_Bonus row of the request's Id, its step's
        /// OBJECT_BONUS_POINT_VALUE_ of its OBJECT_BONUS_POINT spent, the step's OBJECT_BONUS_REWARD_
        /// given (OBJECT_BONUS_REWARD_VALUE_ of it), the new amounts notified; NOT_ENOUGH_ITEM
        /// (nothing spent) where the account holds fewer points or the row has no such step.
        /// </summary>
        List<PacketBase> ExchangeShopBonusPoints(Account account, CGExchangeShopBonusPointReqPacket request)
        {
            var answer = new GCExchangeShopBonusPointAnsPacket { ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM };
            var bonus = DesignTables.Row("Shop_Bonus", "ID", request.Id);
            string step = "_" + (request.Step + 1);
            if (bonus == null || !bonus.ContainsKey("OBJECT_BONUS_POINT_VALUE" + step))
                return new List<PacketBase> { answer };
            int points = ItemId((string)bonus["OBJECT_BONUS_POINT"]);
            if (!account.Spend(points, (int)bonus["OBJECT_BONUS_POINT_VALUE" + step]))
                return new List<PacketBase> { answer };
            int reward = Give(account, (string)bonus["OBJECT_BONUS_REWARD" + step], (int)bonus["OBJECT_BONUS_REWARD_VALUE" + step]);
            answer.ErrorCode = ContentsErrorCode.SUCCESS;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Item_ShopBonusExchange, points, reward), answer };
        }

        /// <summary>The account's amounts of the given assets, as the client applies them.</summary>
        GCPlayerAssetNotifyPacket AssetNotice(Account account, AssetUpdateReason reason, params int[] tableIds)
        {
            var notice = new GCPlayerAssetNotifyPacket();
            foreach (int id in tableIds)
            {
                int amount;
                account.PlayerAssetMap.TryGetValue(id, out amount);
                notice.List.Add(new PlayerAssetInfo { ErrorCode = ContentsErrorCode.SUCCESS, Reason = reason, ItemCategory = CategoryOf(id), TableId = id, Amount = amount });
            }
            return notice;
        }

        /// <summary>An item's category by its table id, from the client's Item table.</summary>
        ItemCategory CategoryOf(int tableId)
        {
            var item = DesignTables.Rows("Item").FirstOrDefault(r => (int)r["ID"] == tableId);
            ItemCategory category;
            return item != null && Enum.TryParse((string)item["CATEGORY"], out category) ? category : ItemCategory.NONE;
        }

        /// <summary>An item's table id by its name, from the client's Item table (0: none).</summary>
        int ItemId(string name)
        {
            return DesignTables.Rows("Item").Where(r => (string)r["NAME"] == name).Select(r => (int)r["ID"]).FirstOrDefault();
        }
    }
}
