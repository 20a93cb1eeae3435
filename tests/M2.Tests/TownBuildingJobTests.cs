using System.Linq;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The town's buildings: each from the world map by a player's taps on the town map, to
// its result in the client and the server stand-in's account.
[Collection("Client")]
public class TownBuildingJobTests
{
    readonly ClientFixture mClient;

    public TownBuildingJobTests(ClientFixture client)
    {
        mClient = client;
    }

    /// <summary>From the town (PageTown/TownMapListener) onto the town map, its camera moved in.</summary>
    void ToTownMap()
    {
        mClient.ToTown();
        mClient.Tap("PageTown/TownMapListener");
        mClient.WaitForPage(UIPageKind.Page_TownMap_Main);
        mClient.RunUntil(() => !CutSceneMgr.Instance.IsShowCutScene, "the town map's camera");
    }

    /// <summary>From the town map back to the world map: the back key leads to the town (its camera moved out).</summary>
    void ToWorldMap()
    {
        mClient.RunUntil(() =>
        {
            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main && !CutSceneMgr.Instance.IsShowCutScene)
                mClient.Back();
            return M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && !CutSceneMgr.Instance.IsShowCutScene;
        }, "back in the town");
        mClient.ToWorldMap();
    }

    /// <summary>The back key until no page is on top of the town map.</summary>
    void CloseAdditivePages()
    {
        mClient.RunUntil(() =>
        {
            if (M2.UI.GetAdditivePageCount() > 0)
                mClient.Back();
            return M2.UI.GetAdditivePageCount() == 0;
        }, "the pages on top closed");
    }

    /// <summary>
    /// A tap on a site of the town map (its slot's icon, once shown) as a player makes it: the slots
    /// share a path, so by the slot's number, which screen shows (the town's sites in order: the
    /// account's sites 0-6, then the defence site 128 as #7).
    /// </summary>
    void TapSite(int site)
    {
        UISiteSlot slot = TownController.Instance.GetSiteSlots()[site];
        mClient.RunUntil(() => slot != null && slot.IconListener.gameObject.activeInHierarchy, "site " + site + "'s slot shown");
        string path = "SiteSlot(Clone)/IconListener #" + (site < 128 ? site : 7);
        Assert.Same(slot.IconListener.gameObject, ClientHost.Find(path));
        mClient.Tap(path);
    }

    /// <summary>
    /// The construct list's slot at the index as it shows the building's first level: its own cost
    /// and build time, and no requirement unmet.
    /// </summary>
    void AssertSlotShowsFirstLevel(int index, string building)
    {
        var slot = ClientHost.Find("Slot0/BuildingSlots" + index).GetComponent<UIBuildingSlot>();
        var level = GBuildingHelper.GetBuildingLevelTableData(building, 1);
        Assert.Equal((int)level.RUBIT, slot.Point_Rubit.GetValueAmount());
        Assert.Equal((int)level.FOOD, slot.Point_Food.GetValueAmount());
        Assert.Equal(System.TimeSpan.FromMinutes(level.TIME).ToString(@"hh\:mm\:ss"), slot.Timer.text);
        Assert.False(slot.RequireTownLevelRoot.activeSelf);
    }

    // An inn built on the empty site (the construct list's slot of the inn shows its cost and
    // time, the town level it asks met; started, then ended at once from its info page, a tap
    // on the site while it builds, for the magic stones its time left costs: level 1 on the map and
    // in the account; its first level's town exp given, which levels the town up, its cut scene
    // closed, on the town map's exp bar too), its info page's search (the inn's searches),
    // the market that a battle left restored.
    [Fact]
    public void BuildingIsBuiltOnItsSiteAndRestored()
    {
        var account = mClient.Servers.Account;
        int townExp = account.TownData.TownExp, stones = account.PlayerAssetMap[7270], shown = Player.Instance.GetAsset(ItemCategory.CASH);
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        TapSite(0);
        mClient.WaitForTop(UIPageKind.Page_BuildingConstruct);
        var page = M2.UI.GetCurrentAdditivePage<PageBuildingConstruct>();
        int inn = page.BuildingTableIdList.FindIndex(b => b.ID == 300);
        AssertSlotShowsFirstLevel(inn, "INN");
        mClient.Tap("Slot0/BuildingSlots" + inn);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/ConstructListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[0].Building.BuildingTableId == 300, "the inn started");
        Assert.Equal(BuildingState.BUILDING, account.TownData.BuildingMap[0].State);

        // Its build time left (Building_Level TIME) at BUILDING_TIME_COST minutes a magic stone.
        mClient.RunUntil(() => M2.UI.GetAdditivePageCount() == 0, "the inn's info closed");
        TapSite(0);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        int price = (int)M2.UI.GetCurrentAdditivePage<PageBuildingInfo>().InstantGoodsPointButton.Point.GetValueAmount();
        Assert.Equal((int)System.Math.Ceiling((double)GBuildingHelper.GetBuildingLevelTableData("INN", 1).TIME / (int)M2SharedConfig.Instance.BUILDING_TIME_COST), price);
        mClient.Tap("PageBuildingInfo/InstantGoodsPointButton/EventListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueButtonOneGoodsPointButton/EventListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[0].Building.Level == 1, "the inn built");
        Assert.Equal(stones - price, account.PlayerAssetMap[7270]);
        Assert.Equal(shown - price, Player.Instance.GetAsset(ItemCategory.CASH));
        Assert.Equal(1, account.TownData.BuildingMap[0].Level);
        Assert.Equal(BuildingState.NORMAL, account.TownData.BuildingMap[0].State);
        Assert.Equal(BuildingCategory.INN, TownController.Instance.GetSiteSlots()[0].BuildingCategory);
        // Its first level's town exp, which levels the town past level 1's REQUIRE_EXP (its
        // level-up cut scene, the level 2 row's).
        Assert.Equal(townExp + (int)GBuildingHelper.GetBuildingLevelTableData("INN", 1).TOWN_EXP_ACQUIRE - (int)M2TableDB.Town_Level.GetDataByLEVEL(1).REQUIRE_EXP, account.TownData.TownExp);
        Assert.Equal(2, account.TownData.TownLevel);
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.CutScene_TownLevelUp && M2.UI.GetCurrentAdditivePage<CutSceneTownLevelUp>().CanSkip, "the town's level-up");
        Assert.Equal(2, (int)Player.Instance.TownLevel);
        mClient.Back();
        mClient.RunUntil(() => (int)Player.Instance.TownExp == account.TownData.TownExp, "the town's exp");
        var townLevel = M2TableDB.Town_Level.GetDataByLEVEL(account.TownData.TownLevel);
        Assert.Equal((float)account.TownData.TownExp / (int)townLevel.REQUIRE_EXP, M2.UI.GetCurrentPage<PageTownMap>().MyTownExpBar.value);

        // The inn's info page, which opens once its level-up has played: its searches.
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/SearchListener");
        mClient.WaitForTop(UIPageKind.Page_Search);
        Assert.Equal(new[] { BuildingCategory.INN.ToString() }, M2.UI.GetCurrentAdditivePage<PageSearch>().SearchList.Select(r => r.BUILDING_CATEGORY).Distinct());
        CloseAdditivePages();
        mClient.RunUntil(() => !CutSceneMgr.Instance.IsShowCutScene, "the town map's camera back");

        // Its level-up, at town level 2: the level 2 row's gold paid and its build time started,
        // ended at once for the magic stones of that time; level 2 on the map and in the account.
        var second = GBuildingHelper.GetBuildingLevelTableData("INN", 2);
        int gold = account.PlayerAssetMap[800];
        TapSite(0);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/LevelUpListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[0].Building.State == BuildingState.BUILDING, "the inn's level-up started");
        Assert.Equal(gold - (int)second.RUBIT, account.PlayerAssetMap[800]);
        Assert.Equal(gold - (int)second.RUBIT, Player.Instance.GetAsset(800));
        Assert.Equal(BuildingState.BUILDING, account.TownData.BuildingMap[0].State);
        Assert.InRange((account.TownData.BuildingMap[0].StateEndTime - System.DateTime.UtcNow).TotalMinutes, second.TIME - 1, second.TIME);
        CloseAdditivePages();
        TapSite(0);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        Assert.Equal((int)System.Math.Ceiling((double)second.TIME / (int)M2SharedConfig.Instance.BUILDING_TIME_COST), (int)M2.UI.GetCurrentAdditivePage<PageBuildingInfo>().InstantGoodsPointButton.Point.GetValueAmount());
        mClient.Tap("PageBuildingInfo/InstantGoodsPointButton/EventListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueButtonOneGoodsPointButton/EventListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[0].Building.Level == 2, "the inn at level 2");
        Assert.Equal(2, account.TownData.BuildingMap[0].Level);
        Assert.Equal(BuildingState.NORMAL, account.TownData.BuildingMap[0].State);
        mClient.RunUntil(() => !CutSceneMgr.Instance.IsShowCutScene && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_BuildingInfo, "the inn's level-up played", 30 * 60);
        CloseAdditivePages();

        TapSite(2);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/RestoreListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[2].Building.State == BuildingState.NORMAL, "the market restored");
        Assert.Equal(BuildingState.NORMAL, account.TownData.BuildingMap[2].State);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    // The temple dyed from its info page: a roof colour of the first colour group chosen
    // and applied (its cost paid), the colour kept on the client's building and in the account.
    [Fact]
    public void BuildingIsDyedAndKeepsItsColour()
    {
        var account = mClient.Servers.Account;
        int rubit = account.PlayerAssetMap[800];
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        TapSite(1);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/DyeingListener");
        mClient.WaitForTop(UIPageKind.Page_BuildingDyeing);
        mClient.Tap("PageBuildingDyeing/RecyclingContent/Slot0/ColorItems0");
        mClient.Tap("PageBuildingDyeing/ApplyListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValuesBuyEventListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[1].Building.ColorTableIdA == 300, "the roof dyed");
        Assert.Equal(1, (int)Player.Instance.SiteDic[1].Building.ColorIndexA);
        Assert.Equal(300, account.TownData.BuildingMap[1].ColorTableIdA);
        Assert.Equal(1, account.TownData.BuildingMap[1].ColorIndexA);
        Assert.Equal(rubit - 10, account.PlayerAssetMap[800]);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    // A search of the shop started from its info page (its cost paid), ended by a tap on the
    // site once its time is up: the goods it found listed on the result page, and bought there.
    [Fact]
    public void ShopSearchFindsGoodsToBuy()
    {
        var account = mClient.Servers.Account;
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        TapSite(3);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/SearchListener");
        mClient.WaitForTop(UIPageKind.Page_Search);
        mClient.Tap("PageSearch/GoodsPointButton/EventListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[3].Building.State == BuildingState.SEARCHING, "the search started");
        Assert.Equal(BuildingState.SEARCHING, account.TownData.BuildingMap[3].State);

        CloseAdditivePages();
        mClient.RunUntil(() => TimeUtil.GetDiffRemainTime(Player.Instance.SiteDic[3].Building.StateEndTime) <= System.TimeSpan.Zero, "the search time up");
        TapSite(3);
        mClient.WaitForTop(UIPageKind.Page_SearchResult);
        Assert.True(Player.Instance.HasSearchResultList(BuildingCategory.SHOP));
        Assert.Equal(BuildingState.NORMAL, account.TownData.BuildingMap[3].State);
        Assert.Equal(801, ((RewardItem)M2.UI.GetCurrentAdditivePage<PageSearchResult>().SearchResultList[0].Value).ItemTableId);

        int tools;
        account.PlayerAssetMap.TryGetValue(801, out tools);
        mClient.Tap("PageSearchResult/RecyclingContent/Slot0/BundleData/Listener");
        mClient.WaitForTop(UIPageKind.Page_Reward);
        mClient.Tap("PageReward/ItemInfo/BuyListener");
        mClient.RunUntil(() => Player.Instance.GetSearchResult(BuildingCategory.SHOP, 0).SoldOut, "the goods bought");
        Assert.Equal(tools + 1, account.PlayerAssetMap[801]);
        Assert.Equal(tools + 1, Player.Instance.GetAsset(801));
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    // Trade: food sold at the trader from its info page: the quotation asked, an amount
    // typed and sold, the food gone and its gold (at the quoted rate) given, in the account too.
    [Fact]
    public void FoodIsSoldAtTheTraderForGold()
    {
        var account = mClient.Servers.Account;
        int food = account.PlayerAssetMap[300], gold = account.PlayerAssetMap[800];
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        TapSite(4);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/SellFoodListener");
        mClient.WaitForTop(UIPageKind.Page_Trader);
        mClient.Type("PageTownMapTrader/SellInput", "10");
        mClient.Tap("PageTownMapTrader/SellListener");
        mClient.RunUntil(() => Player.Instance.GetAsset(300) == food - 10, "the food sold");
        Assert.Equal(food - 10, account.PlayerAssetMap[300]);
        Assert.Equal(gold + 10 * 12, account.PlayerAssetMap[800]);
        Assert.Equal(gold + 10 * 12, Player.Instance.GetAsset(800));
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    /// <summary>A building moved from its info page (its move button) to another site by a tap on that site.</summary>
    void MoveBuilding(int from, int to)
    {
        TapSite(from);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/MoveListener");
        mClient.RunUntil(() => M2.UI.GetAdditivePageCount() == 0 && TownController.Instance.GetSiteSlots()[to].MovementArrow.activeSelf, "site " + to + " offered to move to");
        TapSite(to);
    }

    // Move: the temple moved from its info page to the first site (whatever stands there
    // takes its place), on the map and in the account; then moved back.
    [Fact]
    public void BuildingIsMovedToAnotherSite()
    {
        var account = mClient.Servers.Account;
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;
        var before = Player.Instance.SiteDic[0].Building.Category;

        MoveBuilding(1, 0);
        mClient.RunUntil(() => Player.Instance.SiteDic[0].Building.Category == BuildingCategory.TEMPLE, "the temple moved");
        Assert.Equal(before, Player.Instance.SiteDic[1].Building.Category);
        Assert.Equal(BuildingCategory.TEMPLE, TownController.Instance.GetSiteSlots()[0].BuildingCategory);
        Assert.Equal(BuildingCategory.TEMPLE, account.TownData.BuildingMap[0].Category);
        Assert.Equal(0, account.TownData.BuildingMap[0].SiteIndex);

        MoveBuilding(0, 1);
        mClient.RunUntil(() => Player.Instance.SiteDic[1].Building.Category == BuildingCategory.TEMPLE, "the temple moved back");
        Assert.Equal(before, Player.Instance.SiteDic[0].Building.Category);
        Assert.Equal(BuildingCategory.TEMPLE, account.TownData.BuildingMap[1].Category);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    // Harvest: the mine's pile of ore (its harvest icon up) harvested by a tap on its site:
    // the pile's goods given and its pile started again, in the account too.
    [Fact]
    public void MinesPileIsHarvested()
    {
        var account = mClient.Servers.Account;
        int food = account.PlayerAssetMap[300];
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.RunUntil(() => TownController.Instance.GetSiteSlots()[5].IsHarvest(), "the mine's harvest icon");
        var piled = Player.Instance.GetBuildingProduceTime(BuildingCategory.GetOre);
        TapSite(5);
        mClient.RunUntil(() => Player.Instance.GetBuildingProduceTime(BuildingCategory.GetOre) > piled, "the mine harvested");
        Assert.Equal(account.GenerateMap[BuildingCategory.GetOre], Player.Instance.GetBuildingProduceTime(BuildingCategory.GetOre));
        Assert.True(account.PlayerAssetMap[300] > food);
        Assert.Equal(account.PlayerAssetMap[300], Player.Instance.GetAsset(300));
        mClient.RunUntil(() => !TownController.Instance.GetSiteSlots()[5].IsHarvest(), "the harvest icon down");
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    // Storehouse: an item of the bag moved to the storehouse's depot from its info page
    // (the storage page), in the client and the account; then moved back to the bag.
    [Fact]
    public void GoodsAreMovedToTheDepot()
    {
        var account = mClient.Servers.Account;
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        TapSite(6);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/StorageListener");
        mClient.WaitForTop(UIPageKind.Page_Storage);
        var page = M2.UI.GetCurrentAdditivePage<PageTownMapStorage>();
        long item = page.CurrentShowInventoryList[0];
        mClient.Tap("InventoryRecyclingContent/Slot0/SLOT(Clone)");
        mClient.Tap("PageTownMapStorage/ToStorage");
        mClient.RunUntil(() => Player.Instance.GetEquipDataByEquipItemDbId(item).InvenType == ItemInventoryType.DEPOT, "the item in the depot");
        Assert.Equal((byte)ItemInventoryType.DEPOT, account.EquipItemList.First(i => i.ItemId == item).InvenType);
        Assert.Contains(item, page.CurrentShowStorageList.Select(i => (long)i));

        mClient.Tap("StorageRecyclingContent/Slot0/SLOT(Clone)");
        mClient.Tap("PageTownMapStorage/ToInventory");
        mClient.RunUntil(() => Player.Instance.GetEquipDataByEquipItemDbId(item).InvenType == ItemInventoryType.INVENTORY, "the item back in the bag");
        Assert.Equal((byte)ItemInventoryType.INVENTORY, account.EquipItemList.First(i => i.ItemId == item).InvenType);

        // The depot's extension: its first step (Storage_Cost STORAGE_600: 10 slots for 10 magic
        // stones), in the account too.
        int size = Player.Instance.GetStorageTotalSize(), stones = account.PlayerAssetMap[7270];
        short extended = account.UserData.BasicInfo.DepotExtendSize;
        mClient.Tap("PageTownMapStorage/StorageExtendListener");
        mClient.WaitForTop(UIPageKind.Page_InventoryExpand);
        mClient.Tap("ExpandListener");
        mClient.RunUntil(() => Player.Instance.GetStorageTotalSize() == size + 10, "the depot's extension");
        Assert.Equal(extended + 10, account.UserData.BasicInfo.DepotExtendSize);
        Assert.Equal(stones - 10, account.PlayerAssetMap[7270]);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    // Sell: the tower sold off its defence site from its info page (the sale's goods
    // confirmed): the site empty and the sale's gold and food given, in the account too; with it
    // empty, a regular site's construct list opens (site 0, empty until the inn's test, which runs
    // after this one, builds there) and the defence site's list holds the tower alone (its cost and
    // time, its storehouse met); then a tower built there again.
    [Fact]
    public void BuildingIsSoldOffItsSite()
    {
        var account = mClient.Servers.Account;
        int gold = account.PlayerAssetMap[800], food = account.PlayerAssetMap[300];
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        TapSite(128);
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/SellListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[128].Building.BuildingTableId == 0, "the tower sold");
        Assert.False(account.TownData.BuildingMap.ContainsKey(128));
        Assert.Equal(BuildingCategory.NONE, TownController.Instance.GetSiteSlots()[128].BuildingCategory);
        Assert.Equal(gold + 50, account.PlayerAssetMap[800]);
        Assert.Equal(food + 20, account.PlayerAssetMap[300]);
        Assert.Equal(gold + 50, Player.Instance.GetAsset(800));

        mClient.RunUntil(() => M2.UI.GetAdditivePageCount() == 0, "the pages closed");
        TapSite(0);
        mClient.WaitForTop(UIPageKind.Page_BuildingConstruct);
        AssertSlotShowsFirstLevel(M2.UI.GetCurrentAdditivePage<PageBuildingConstruct>().BuildingTableIdList.FindIndex(b => b.ID == 300), "INN");
        CloseAdditivePages();
        TapSite(128);
        mClient.WaitForTop(UIPageKind.Page_BuildingConstruct);
        Assert.Equal(new[] { 7202 }, M2.UI.GetCurrentAdditivePage<PageBuildingConstruct>().BuildingTableIdList.Select(b => (int)b.ID));
        AssertSlotShowsFirstLevel(0, "TOWER");
        mClient.Tap("Slot0/BuildingSlots0");
        mClient.WaitForTop(UIPageKind.Page_BuildingInfo);
        mClient.Tap("PageBuildingInfo/ConstructListener");
        mClient.RunUntil(() => Player.Instance.SiteDic[128].Building.BuildingTableId == 7202 && M2.UI.GetAdditivePageCount() == 0 && TimeUtil.GetDiffRemainTime(Player.Instance.SiteDic[128].Building.StateEndTime) <= System.TimeSpan.Zero, "the tower's build time up");
        TapSite(128);
        mClient.RunUntil(() => Player.Instance.SiteDic[128].Building.Level == 1, "the tower built");
        Assert.Equal(1, account.TownData.BuildingMap[128].Level);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }

    /// <summary>
    /// A town decoration applied from the town map's decoration list (its row at the index,
    /// confirmed): the town comes up again with it, on the town map.
    /// </summary>
    void ApplyDecoration(int row, int townSetId)
    {
        mClient.Tap("PageTownMap/DecorationListener");
        mClient.WaitForTop(UIPageKind.Page_Decoratoin);
        Assert.Equal(townSetId, (int)M2.UI.GetCurrentAdditivePage<PageDecoration>().TownSetItemList[row].ID);
        mClient.Tap("PageDecoration/RecyclingContent/Slot" + row + "/DecoItemListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener", 30);
        mClient.RunUntil(() => Player.Instance.TownSetId == townSetId, "town set " + townSetId + " applied");
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main && M2.UI.GetAdditivePageCount() == 0 && !CutSceneMgr.Instance.IsShowCutScene, "the town map again");
    }

    // Decoration: another town decoration the account holds applied from the town map's
    // decoration list: the town set in the client and the account, the town built again with it;
    // then the first one applied again.
    [Fact]
    public void TownDecorationIsApplied()
    {
        var account = mClient.Servers.Account;
        ToTownMap();
        int exceptions = EngineHost.Exceptions.Count;

        ApplyDecoration(1, 7200);
        Assert.Equal(7200, account.UserData.BasicInfo.TownSetId);
        Assert.Equal(BuildingCategory.TEMPLE, TownController.Instance.GetSiteSlots()[1].BuildingCategory);

        ApplyDecoration(0, 1);
        Assert.Equal(1, account.UserData.BasicInfo.TownSetId);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        ToWorldMap();
    }
}
