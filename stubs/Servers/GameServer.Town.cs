// Stand-in for the game's game server: the hand-written answers of the town's buildings, which
// change the account's town (TownData.BuildingMap, by site index) as the design tables rule it:
// a building started on a site (Building_Level's costs and build time of the next level), ended
// once its time is up or at once for magic stones (a level up; a level first reached gives the
// town its exp), moved to another site, sold off a defence site (its SELL_
// gains), restored after a battle (its restore costs), dyed (Building_Color's costs), searched
// (Building_Search: its cost and time, the goods it finds, bought), a producing building's pile
// harvested (Building_Generate), goods moved between the bag and the storehouse's depot, and
// food or resources sold at the trader. The costs are paid from the account's assets of the item
// categories they name.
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
        /// The answers of a town building request, the account changed; null for any other request.
        /// </summary>
        List<PacketBase> TownAnswers(Account account, PacketBase packet)
        {
            if (packet is CGStartBuildingReqPacket)
                return StartBuilding(account, (CGStartBuildingReqPacket)packet);
            if (packet is CGEndBuildingReqPacket)
                return EndBuilding(account, (CGEndBuildingReqPacket)packet);
            if (packet is CGSellBuildingReqPacket)
                return SellBuilding(account, (CGSellBuildingReqPacket)packet);
            if (packet is CGEndRestoreBuildingReqPacket)
                return RestoreBuilding(account, (CGEndRestoreBuildingReqPacket)packet);
            if (packet is CGChangeBuildingColorReqPacket)
                return ChangeBuildingColor(account, (CGChangeBuildingColorReqPacket)packet);
            if (packet is CGStartSearchReqPacket)
                return StartSearch(account, (CGStartSearchReqPacket)packet);
            if (packet is CGEndSearchReqPacket)
                return EndSearch(account, (CGEndSearchReqPacket)packet);
            if (packet is CGSendGoodsListReqPacket)
                return new List<PacketBase> { GoodsList(account, ((CGSendGoodsListReqPacket)packet).SearchType) };
            if (packet is CGBuyGoodsReqPacket)
                return BuyGoods(account, (CGBuyGoodsReqPacket)packet);
            if (packet is CGTraderQuotationReqPacket)
                return new List<PacketBase> { new GCTraderQuotationAnsPacket { TradeRateId = TradeRateId(), RemainTrade = RemainTrade(account), ExpiredTime = NextQuotation() } };
            if (packet is CGSellProductReqPacket)
                return SellProduct(account, (CGSellProductReqPacket)packet);
            if (packet is CGMoveBuildingReqPacket)
                return MoveBuilding(account, (CGMoveBuildingReqPacket)packet);
            if (packet is CGHarvestMineReqPacket)
                return HarvestMine(account, (CGHarvestMineReqPacket)packet);
            if (packet is CGMoveToDepotReqPacket)
                return MoveToDepot(account, (CGMoveToDepotReqPacket)packet);
            if (packet is CGChangeTownSetReqPacket)
                return ChangeTownSet(account, (CGChangeTownSetReqPacket)packet);
            return null;
        }

        /// <summary>
        /// A town decoration (a Town_Set row the account holds) applied to the town, if its sites
        /// (BUILD_SPOT main, BUILD_SUB_SPOT sub) hold the town's buildings.
        /// </summary>
        List<PacketBase> ChangeTownSet(Account account, CGChangeTownSetReqPacket request)
        {
            var answer = new GCChangeTownSetAnsPacket { TownSetId = request.TownSetId };
            var basic = account.UserData.BasicInfo;
            var set = DesignTables.Rows("Town_Set").FirstOrDefault(r => (int)r["ID"] == request.TownSetId);
            var sites = account.TownData.BuildingMap.Keys;
            if (set == null || basic.InvenTownSetInfoList == null || !basic.InvenTownSetInfoList.Any(t => t.TableId == request.TownSetId)
                || sites.Count(i => i < 128) > (int)set["BUILD_SPOT"] || sites.Count(i => i >= 128) > (int)set["BUILD_SUB_SPOT"])
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            basic.TownSetId = request.TownSetId;
            return new List<PacketBase> { answer };
        }

        /// <summary>The login's notice of when each producing building's produce started piling up.</summary>
        public static GCGenerateNotifyPacket GenerateNotice(Account account)
        {
            return new GCGenerateNotifyPacket { GenerateMap = new Dictionary<BuildingCategory, DateTime>(account.GenerateMap) };
        }

        /// <summary>
        /// A producing building's pile harvested: its Building_Generate row (of the building's
        /// category and level) fills GENERATE_MAX_VALUE of GENERATE_REWARD in GENERATE_TIME seconds
        /// since the pile started; what has piled up is given, and the pile starts again.
        /// </summary>
        List<PacketBase> HarvestMine(Account account, CGHarvestMineReqPacket request)
        {
            var answer = new GCHarvestMineAnsPacket { Category = request.Category };
            var building = account.TownData.BuildingMap.Values.FirstOrDefault(b => b.Category == request.Category && b.State == BuildingState.NORMAL);
            var generate = building == null ? null : DesignTables.Rows("Building_Generate").Where(r => (string)r["BUILDING_CATEGORY"] == request.Category.ToString() && (int)r["REQUIRE_LEVEL"] <= building.Level).LastOrDefault();
            DateTime start;
            if (generate == null || !account.GenerateMap.TryGetValue(request.Category, out start))
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            var now = DateTime.UtcNow;
            int amount = Util.GetRechargeAssetCountSec((int)generate["GENERATE_MAX_VALUE"], (int)generate["GENERATE_TIME"], start, now);
            int item = ItemId((string)generate["GENERATE_REWARD"]);
            if (amount <= 0 || item == 0)
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            int have;
            account.PlayerAssetMap.TryGetValue(item, out have);
            account.PlayerAssetMap[item] = have + amount;
            account.GenerateMap[request.Category] = now;
            answer.RewardItemId = item;
            answer.RewardAmount = amount;
            answer.UtcTime = now;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_GenerateGoods, item), answer };
        }

        /// <summary>
        /// Goods moved between the bag and the storehouse's depot (Dest the side they go to):
        /// each item of the request on the other side moves, and is synced to the client.
        /// </summary>
        List<PacketBase> MoveToDepot(Account account, CGMoveToDepotReqPacket request)
        {
            var answer = new GCMoveToDepotAnsPacket();
            var from = request.Dest == ItemInventoryType.DEPOT ? ItemInventoryType.INVENTORY : ItemInventoryType.DEPOT;
            var moved = account.EquipItemList.Where(i => request.ItemIdList != null && request.ItemIdList.Contains(i.ItemId) && i.InvenType == (byte)from).ToList();
            if (moved.Count == 0 || (request.Dest != ItemInventoryType.DEPOT && request.Dest != ItemInventoryType.INVENTORY))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            var results = new List<PacketBase>();
            foreach (var item in moved)
            {
                item.InvenType = (byte)request.Dest;
                results.Add(new GCSyncEquipItemNotifyPacket { ItemData = item });
            }
            results.Add(answer);
            return results;
        }

        /// <summary>
        /// A building moved to another site of its kind (main sites below 128, sub sites from
        /// 128): what stands there, if anything, takes its place; the town synced to the client.
        /// </summary>
        List<PacketBase> MoveBuilding(Account account, CGMoveBuildingReqPacket request)
        {
            var answer = new GCMoveBuildingAnsPacket();
            var town = account.TownData.BuildingMap;
            BuildingDataBase from, to;
            town.TryGetValue(request.FromSiteIndex, out from);
            town.TryGetValue(request.ToSiteIndex, out to);
            if (from == null || request.FromSiteIndex == request.ToSiteIndex || (request.FromSiteIndex < 128) != (request.ToSiteIndex < 128))
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_SITE_INDEX;
                return new List<PacketBase> { answer };
            }
            town.Remove(request.FromSiteIndex);
            if (to != null)
            {
                to.SiteIndex = request.FromSiteIndex;
                town[request.FromSiteIndex] = to;
            }
            from.SiteIndex = request.ToSiteIndex;
            town[request.ToSiteIndex] = from;
            return new List<PacketBase> { new GCSyncTownNotifyPacket { TownData = account.TownData }, answer };
        }

        /// <summary>
        /// A building started on a site: a new one (level 0) on an empty site, or the one there for
        /// its next level; its Building_Level row of that level costs RUBIT, FOOD and RESOURCES and
        /// takes TIME minutes (the state BUILDING until then).
        /// </summary>
        List<PacketBase> StartBuilding(Account account, CGStartBuildingReqPacket request)
        {
            var answer = new GCStartBuildingAnsPacket();
            var row = DesignTables.Rows("Building").FirstOrDefault(r => (int)r["ID"] == request.BuildingTableId);
            BuildingDataBase building;
            account.TownData.BuildingMap.TryGetValue(request.SiteIndex, out building);
            if (row == null || (building != null && (building.BuildingTableId != request.BuildingTableId || building.State != BuildingState.NORMAL)))
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            var level = BuildingLevel((string)row["NAME"], building != null ? building.Level + 1 : 1);
            var costs = Costs(level, "RUBIT", "FOOD", "RESOURCES");
            if (level == null || !Pay(account, costs))
            {
                answer.ErrorCode = level == null ? ContentsErrorCode.INVALID_BUILDING_STATE : ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            if (building == null)
            {
                building = new BuildingDataBase { Id = request.SiteIndex + 1, SiteIndex = request.SiteIndex, BuildingTableId = request.BuildingTableId };
                Enum.TryParse((string)row["CATEGORY"], out building.Category);
                account.TownData.BuildingMap[request.SiteIndex] = building;
            }
            building.LastState = building.State;
            building.State = BuildingState.BUILDING;
            building.StateEndTime = DateTime.UtcNow.AddMinutes((int)level["TIME"]);
            answer.BuildingData = building;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_Cost, costs.Keys.ToArray()), answer };
        }

        /// <summary>
        /// A building's construction ended once its time is up, or (IsInstant) before, for the
        /// magic stones its info page asks (the time left that the request names, LeftSec, at
        /// BUILDING_TIME_COST minutes a stone, SharedCalculator.GetInstantCompletePrice): a level
        /// up, the state NORMAL. A
        /// level that the building (its Building row) reaches for the first time gives the town its
        /// Building_Level row's TOWN_EXP_ACQUIRE (the town a level up past each Town_Level
        /// REQUIRE_EXP while a next level stands), as the client's message of it shows.
        /// </summary>
        List<PacketBase> EndBuilding(Account account, CGEndBuildingReqPacket request)
        {
            var answer = new GCEndBuildingAnsPacket();
            BuildingDataBase building;
            int price = request.IsInstant ? SharedCalculator.GetInstantCompletePrice(Math.Max(0, request.LeftSec), DesignTables.Int("SharedConfig", "NAME", "BUILDING_TIME_COST", "INTVALUE")) : 0;
            int stone = ItemIdOf(ItemCategory.CASH);
            if (!account.TownData.BuildingMap.TryGetValue(request.SiteIndex, out building) || building.State != BuildingState.BUILDING || (!request.IsInstant && building.StateEndTime > DateTime.UtcNow))
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            if (!account.Spend(stone, price))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_MAGICSTONE;
                return new List<PacketBase> { answer };
            }
            var results = new List<PacketBase>();
            if (price > 0)
                results.Add(AssetNotice(account, AssetUpdateReason.Building_LevelUp, stone));
            building.Level++;
            building.LastState = building.State;
            building.State = BuildingState.NORMAL;
            answer.BuildingData = building;
            results.Add(answer);
            short reached;
            if (account.MaxBuildingLevels.TryGetValue(building.BuildingTableId, out reached) && reached >= building.Level)
                return results;

            account.MaxBuildingLevels[building.BuildingTableId] = building.Level;
            var row = DesignTables.Row("Building", "ID", building.BuildingTableId);
            var town = account.TownData;
            var notice = new GCTownLevelInfoNotifyPacket();
            town.TownExp += (int)BuildingLevel((string)row["NAME"], building.Level)["TOWN_EXP_ACQUIRE"];
            int require;
            while (DesignTables.Row("Town_Level", "LEVEL", town.TownLevel + 1) != null && town.TownExp >= (require = DesignTables.Int("Town_Level", "LEVEL", (int)town.TownLevel, "REQUIRE_EXP")))
            {
                town.TownExp -= require;
                town.TownLevel++;
                notice.LevelUp = true;
            }
            notice.Level = town.TownLevel;
            notice.Exp = town.TownExp;
            results.Add(notice);
            return results;
        }

        /// <summary>The login's notice of the highest level each building has reached (its town exp given).</summary>
        public static GCMaxBuildingLevelNotifyPacket MaxBuildingLevelNotice(Account account)
        {
            return new GCMaxBuildingLevelNotifyPacket { MaxBuildingLevelList = account.MaxBuildingLevels.ToList() };
        }

        /// <summary>
        /// A building sold off its site (its Building row's SELL_BUILDING): its level's SELL_RUBIT,
        /// SELL_FOOD and SELL_RESOURCES given, the site empty.
        /// </summary>
        List<PacketBase> SellBuilding(Account account, CGSellBuildingReqPacket request)
        {
            var answer = new GCSellBuildingAnsPacket { SiteIndex = request.SiteIndex };
            BuildingDataBase building;
            account.TownData.BuildingMap.TryGetValue(request.SiteIndex, out building);
            var row = building == null ? null : DesignTables.Rows("Building").FirstOrDefault(r => (int)r["ID"] == building.BuildingTableId);
            if (row == null || building.State != BuildingState.NORMAL || (string)row["SELL_BUILDING"] != "TRUE")
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            var gains = Costs(BuildingLevel((string)row["NAME"], building.Level), "SELL_RUBIT", "SELL_FOOD", "SELL_RESOURCES");
            foreach (var gain in gains)
            {
                int have;
                account.PlayerAssetMap.TryGetValue(gain.Key, out have);
                account.PlayerAssetMap[gain.Key] = have + gain.Value;
            }
            account.TownData.BuildingMap.Remove(request.SiteIndex);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_Sell, gains.Keys.ToArray()), answer };
        }

        /// <summary>
        /// The buildings of a site (0xff: every site) restored after a battle (state RESTORE): their
        /// levels' RESTORE_COST_FOOD and RESTORE_COST_RESOURCES paid, the state NORMAL.
        /// </summary>
        List<PacketBase> RestoreBuilding(Account account, CGEndRestoreBuildingReqPacket request)
        {
            var answer = new GCEndRestoreBuildingAnsPacket { BuildingDatas = new List<BuildingDataBase>() };
            var restored = account.TownData.BuildingMap.Values.Where(b => (request.Site == 0xff || b.SiteIndex == request.Site) && b.State == BuildingState.RESTORE).ToList();
            var costs = new Dictionary<int, int>();
            foreach (var building in restored)
            {
                var row = DesignTables.Rows("Building").First(r => (int)r["ID"] == building.BuildingTableId);
                foreach (var cost in Costs(BuildingLevel((string)row["NAME"], building.Level), "RESTORE_COST_FOOD", "RESTORE_COST_RESOURCES"))
                    costs[cost.Key] = (costs.ContainsKey(cost.Key) ? costs[cost.Key] : 0) + cost.Value;
            }
            if (restored.Count == 0 || !Pay(account, costs))
            {
                answer.ErrorCode = restored.Count == 0 ? ContentsErrorCode.INVALID_BUILDING_STATE : ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            foreach (var building in restored)
            {
                building.LastState = building.State;
                building.State = BuildingState.NORMAL;
            }
            answer.BuildingDatas.AddRange(restored);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_Restore, costs.Keys.ToArray()), answer };
        }

        /// <summary>
        /// A building dyed: each part whose colour changes (A the roof, B the walls) costs its
        /// Building_Color row's COST_ITEM1/COST_AMOUNT1 (A) or COST_ITEM2/COST_AMOUNT2 (B); the
        /// building keeps the colours.
        /// </summary>
        List<PacketBase> ChangeBuildingColor(Account account, CGChangeBuildingColorReqPacket request)
        {
            var answer = new GCChangeBuildingColorAnsPacket { SiteIndex = request.SiteIndex, ColorTableIdA = request.ColorTableIdA, IndexA = request.IndexA, ColorTableIdB = request.ColorTableIdB, IndexB = request.IndexB };
            BuildingDataBase building;
            if (!account.TownData.BuildingMap.TryGetValue(request.SiteIndex, out building))
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_SITE_INDEX;
                return new List<PacketBase> { answer };
            }
            var costs = new Dictionary<int, int>();
            if (building.ColorTableIdA != request.ColorTableIdA || building.ColorIndexA != request.IndexA)
                AddColorCost(costs, request.ColorTableIdA, "1");
            if (building.ColorTableIdB != request.ColorTableIdB || building.ColorIndexB != request.IndexB)
                AddColorCost(costs, request.ColorTableIdB, "2");
            if (!Pay(account, costs))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            building.ColorTableIdA = request.ColorTableIdA;
            building.ColorIndexA = request.IndexA;
            building.ColorTableIdB = request.ColorTableIdB;
            building.ColorIndexB = request.IndexB;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_Coloring, costs.Keys.ToArray()), answer };
        }

        void AddColorCost(Dictionary<int, int> costs, int colorTableId, string part)
        {
            var color = DesignTables.Rows("Building_Color").FirstOrDefault(r => (int)r["ID"] == colorTableId);
            int item = color != null ? ItemId((string)color["COST_ITEM" + part]) : 0;
            if (item != 0)
                costs[item] = (costs.ContainsKey(item) ? costs[item] : 0) + (int)color["COST_AMOUNT" + part];
        }

        /// <summary>
        /// A search started in a building of the Building_Search row's BUILDING_CATEGORY: its
        /// COST_VALUE of COST_NAME paid, the building SEARCHING for SEARCH_TIME minutes.
        /// </summary>
        List<PacketBase> StartSearch(Account account, CGStartSearchReqPacket request)
        {
            var answer = new GCStartSearchAnsPacket { BuildingSearchTableId = request.BuildingSearchTableId };
            var search = DesignTables.Rows("Building_Search").FirstOrDefault(r => (int)r["ID"] == request.BuildingSearchTableId);
            var building = search != null ? account.TownData.BuildingMap.Values.FirstOrDefault(b => b.Category.ToString() == (string)search["BUILDING_CATEGORY"]) : null;
            if (building == null || building.State != BuildingState.NORMAL || building.Level < (int)search["REQUIRE_LEVEL"])
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            var costs = new Dictionary<int, int> { { ItemId((string)search["COST_NAME"]), (int)search["COST_VALUE"] } };
            if (!Pay(account, costs))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            building.LastState = building.State;
            building.State = BuildingState.SEARCHING;
            building.StateEndTime = DateTime.UtcNow.AddMinutes((int)search["SEARCH_TIME"]);
            building.BuildingSearchId = request.BuildingSearchTableId;
            account.SearchGoods.Remove(building.Category);
            answer.BuildingData = building;
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_SearchCost, costs.Keys.ToArray()), answer };
        }

        /// <summary>
        /// A search ended once its time is up: the building NORMAL again, and its goods found: the
        /// Building_Search row's SEARCH_REWARD_0n items (SEARCH_REWARD_COUNT_0n of each), each for
        /// sale at its Item row's SELL_PRICE in gold (RUBIT) until the next search.
        /// </summary>
        List<PacketBase> EndSearch(Account account, CGEndSearchReqPacket request)
        {
            var answer = new GCEndSearchAnsPacket { SearchType = request.SearchType, IsInstant = request.IsInstant };
            var building = account.TownData.BuildingMap.Values.FirstOrDefault(b => b.Category == request.SearchType);
            if (building == null || building.State != BuildingState.SEARCHING || (!request.IsInstant && building.StateEndTime > DateTime.UtcNow))
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            var search = DesignTables.Rows("Building_Search").First(r => (int)r["ID"] == building.BuildingSearchId);
            var goods = new List<RewardObject>();
            for (int i = 1; i <= 3; i++)
            {
                var item = DesignTables.Rows("Item").FirstOrDefault(r => (string)r["NAME"] == (string)search["SEARCH_REWARD_0" + i]);
                int amount;
                if (item != null && int.TryParse((string)search["SEARCH_REWARD_COUNT_0" + i], out amount))
                    goods.Add(new RewardItem { Type = RewardType.ITEM, Reason = AssetUpdateReason.Building_BuyGoods, ItemTableId = (int)item["ID"], ItemAmount = amount, PriceType = ItemCategory.RUBIT, Price = (int)item["SELL_PRICE"] });
            }
            account.SearchGoods[building.Category] = goods;
            building.LastState = building.State;
            building.State = BuildingState.NORMAL;
            answer.BuildingData = building;
            return new List<PacketBase> { answer };
        }

        /// <summary>The goods that the last search of a building category found (none: an empty list).</summary>
        GCSendGoodsListAnsPacket GoodsList(Account account, BuildingCategory category)
        {
            List<RewardObject> goods;
            account.SearchGoods.TryGetValue(category, out goods);
            return new GCSendGoodsListAnsPacket { SearchType = category, GoodsList = goods ?? new List<RewardObject>(), ExpiredTime = DateTime.UtcNow.AddDays(1) };
        }

        /// <summary>
        /// Goods bought from a search's list (by their place in it): each paid at its price, its
        /// items given, sold out.
        /// </summary>
        List<PacketBase> BuyGoods(Account account, CGBuyGoodsReqPacket request)
        {
            var answer = new GCBuyGoodsAnsPacket { Type = request.Type, BuyIdList = request.BuyIdList };
            List<RewardObject> goods;
            account.SearchGoods.TryGetValue(request.Type, out goods);
            var bought = (request.BuyIdList ?? new List<int>()).Where(i => goods != null && i >= 0 && i < goods.Count && !goods[i].SoldOut).Select(i => (RewardItem)goods[i]).ToList();
            var costs = new Dictionary<int, int>();
            foreach (var item in bought)
            {
                int gold = (int)DesignTables.Rows("Item").First(r => (string)r["CATEGORY"] == item.PriceType.ToString())["ID"];
                costs[gold] = (costs.ContainsKey(gold) ? costs[gold] : 0) + item.Price;
            }
            if (bought.Count == 0 || !Pay(account, costs))
            {
                answer.ErrorCode = bought.Count == 0 ? ContentsErrorCode.INVALID_BUILDING_STATE : ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            foreach (var item in bought)
            {
                int have;
                account.PlayerAssetMap.TryGetValue(item.ItemTableId, out have);
                account.PlayerAssetMap[item.ItemTableId] = have + item.ItemAmount;
                item.SoldOut = true;
            }
            var assets = costs.Keys.Concat(bought.Select(i => i.ItemTableId)).Distinct().ToArray();
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_BuyGoods, assets), answer };
        }

        /// <summary>
        /// Food or resources sold at the trader: at most its TRADE function's VALUE_01 (food) or
        /// VALUE_02 (resources) a sale, MARKET_TRADE_COUNT sales a day; the gold (RUBIT) is the
        /// amount at the quoted Trade_Rate (SharedCalculator.GetProductPrice, as the client shows it).
        /// </summary>
        List<PacketBase> SellProduct(Account account, CGSellProductReqPacket request)
        {
            var answer = new GCSellProductAnsPacket { ExpiredTime = DateTime.UtcNow, AdditionalBonusDataList = new List<AdditionalBonusData>() };
            var trader = account.TownData.BuildingMap.Values.FirstOrDefault(b => b.Category == BuildingCategory.TRADER && b.Level > 0);
            var goods = DesignTables.Rows("Item").FirstOrDefault(r => (string)r["CATEGORY"] == request.ItemCategory.ToString());
            var gold = DesignTables.Rows("Item").First(r => (string)r["CATEGORY"] == ItemCategory.RUBIT.ToString());
            var rate = DesignTables.Rows("Trade_Rate").First(r => (int)r["ID"] == TradeRateId());
            Dictionary<string, object> trade = null;
            if (trader != null)
            {
                var row = DesignTables.Rows("Building").First(r => (int)r["ID"] == trader.BuildingTableId);
                var level = BuildingLevel((string)row["NAME"], trader.Level);
                trade = DesignTables.Rows("Building_Function").FirstOrDefault(f => (string)f["FUNCTION"] == BuildingFunctionKind.TRADE.ToString()
                    && Enumerable.Range(1, 5).Any(i => Equals(level["FUNCTION_0" + i], f["NAME"])));
            }
            bool food = request.ItemCategory == ItemCategory.FOOD;
            if (trade == null || goods == null || RemainTrade(account) <= 0 || request.Amount <= 0 || request.Amount > (int)trade[food ? "VALUE_01" : "VALUE_02"])
            {
                answer.ErrorCode = ContentsErrorCode.INVALID_BUILDING_STATE;
                return new List<PacketBase> { answer };
            }
            if (!account.Spend((int)goods["ID"], request.Amount))
            {
                answer.ErrorCode = ContentsErrorCode.NOT_ENOUGH_ITEM;
                return new List<PacketBase> { answer };
            }
            int have;
            account.PlayerAssetMap.TryGetValue((int)gold["ID"], out have);
            account.PlayerAssetMap[(int)gold["ID"]] = have + SharedCalculator.GetProductPrice(request.Amount, (int)rate[food ? "FOOD" : "RESOURCES"]);
            account.TradeCount++;
            answer.RemainTrade = RemainTrade(account);
            return new List<PacketBase> { AssetNotice(account, AssetUpdateReason.Building_SellByTrader, (int)goods["ID"], (int)gold["ID"]), answer };
        }

        /// <summary>The trader's quotation: the Trade_Rate row (the table's one rate).</summary>
        int TradeRateId()
        {
            return (int)DesignTables.Rows("Trade_Rate").First()["ID"];
        }

        /// <summary>The sales left today (MARKET_TRADE_COUNT a day).</summary>
        static int RemainTrade(Account account)
        {
            return DesignTables.Int("SharedConfig", "NAME", "MARKET_TRADE_COUNT", "INTVALUE") - account.TradeCount;
        }

        /// <summary>The quotation holds until the next full hour.</summary>
        static DateTime NextQuotation()
        {
            var now = DateTime.UtcNow;
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, DateTimeKind.Utc).AddHours(1);
        }

        /// <summary>The Building_Level row of a building (its NAME) at a level, or null.</summary>
        Dictionary<string, object> BuildingLevel(string building, int level)
        {
            return DesignTables.Rows("Building_Level").FirstOrDefault(r => (string)r["BUILDING"] == building && (int)r["LEVEL"] == level);
        }

        /// <summary>
        /// The amounts of a row's cost columns, by the asset they are paid in: the item of the
        /// category that the column names after its SELL_ or RESTORE_COST_ (RUBIT, FOOD, RESOURCES).
        /// </summary>
        Dictionary<int, int> Costs(Dictionary<string, object> row, params string[] columns)
        {
            var costs = new Dictionary<int, int>();
            if (row == null)
                return costs;
            foreach (string column in columns)
            {
                string category = column.Replace("SELL_", "").Replace("RESTORE_COST_", "");
                var item = DesignTables.Rows("Item").FirstOrDefault(r => (string)r["CATEGORY"] == category);
                if ((int)row[column] > 0 && item != null)
                    costs[(int)item["ID"]] = (int)row[column];
            }
            return costs;
        }

        /// <summary>Pays the costs from the account's assets; false (nothing paid) when it holds less.</summary>
        static bool Pay(Account account, Dictionary<int, int> costs)
        {
            foreach (var cost in costs)
            {
                int have;
                account.PlayerAssetMap.TryGetValue(cost.Key, out have);
                if (have < cost.Value)
                    return false;
            }
            foreach (var cost in costs)
                account.Spend(cost.Key, cost.Value);
            return true;
        }
    }
}
