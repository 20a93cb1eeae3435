using System.Linq;
using M2Android;
using M2UnityHost;
using M2Client;
using SytaVia;
using UnityEngine;
using Xunit;

// Characters and items, each run by a player's taps from the world map through the
// town's character and inventory buttons, against the server stand-ins.
[Collection("Client")]
public class CharacterJobTests
{
    readonly ClientFixture mClient;

    public CharacterJobTests(ClientFixture client)
    {
        mClient = client;
    }

    void ToTown()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        mClient.Tap("TownListener");
        mClient.WaitForPage(UIPageKind.Page_Town_Main);
        // The town's own answers (its sync) come in before the job starts.
        EngineHost.RunFrames(10);
    }

    void OnTop(UIPageKind kind)
    {
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == kind, kind.ToString());
    }

    static void NoNewExceptions(int before)
    {
        Assert.True(EngineHost.Exceptions.Count == before, "exceptions on the job's path; " + string.Join(" | ", EngineHost.Exceptions.Skip(before).Select(e => e.GetType().Name + ": " + e.Message + " " + e.StackTrace)));
    }

    // The tap path of the first slot of a list whose item the player picks.
    static string SlotOf(Component list, string path, System.Func<long, bool> pick)
    {
        UISlot slot = list.GetComponentsInChildren<UISlot>().First(s => s.Key != 0 && pick(s.Key));
        return path + "/" + slot.transform.parent.name + "/SLOT(Clone) #" + System.Array.IndexOf(slot.transform.parent.GetComponentsInChildren<UISlot>(), slot);
    }

    // From the town to the level-up tab of the item develop page, for the inventory's first
    // equipment item of grade 1 (or the one picked), and a level-up fed with another of grade 1 of
    // the bag; the result page on top (where paid).
    long LevelUpAnItem(out M2Client.EquipItem before, out long feed, System.Func<M2Client.EquipItem, bool> pick = null, bool paid = true)
    {
        OpenBag();
        mClient.Tap(BagSlotOf(pick ?? (item => (int)item.Grade == 1)));
        mClient.Tap("EquipInfo/DevelopListener");
        OnTop(UIPageKind.Page_Item_Develop);
        PageItemDevelop develop = M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
        long target = develop.DevelopInfo.TargetSlot.Key;
        before = (M2Client.EquipItem)Player.Instance.GetEquipDataByEquipItemDbId(target).Clone();
        string feedPath = SlotOf(develop.ItemDevelopInventoryScrollView, "ItemDevelopInventoryScrollView/RecyclingContent",
            key => Player.Instance.GetEquipDataByEquipItemDbId(key) is M2Client.EquipItem item && item.InvenType == ItemInventoryType.INVENTORY && (int)item.Grade == 1);
        mClient.Tap(feedPath);
        feed = (long)develop.ItemDevelopInventoryScrollView.SelectItemList[0].Key;
        mClient.Tap("PageItemDevelop/DevelopInfo/TwoBtnGoodsPoint/EventListener");
        if (paid)
            OnTop(UIPageKind.CutScene_ItemDevelopResult);
        return target;
    }

    [Fact]
    public void HeroFedToAnotherGainsItsExp()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        PageCharacterSelect roster = M2.UI.GetCurrentAdditivePage<PageCharacterSelect>();
        Assert.Equal(Player.Instance.NpcDic.Count, roster.CurrentCharacterLongList.Count);

        // The roster's extension on the heroes' tab, then the heroes' storage's on the storage's
        // tab: each its first step (Storage_Cost NPC_INVENTORY_600, NPC_STORAGE_600: 10 slots for
        // 10 magic stones), in the account too.
        var info = mClient.Servers.Account.UserData.BasicInfo;
        int roster0 = Player.Instance.GetNpcInventoryTotalSize(), storage0 = Player.Instance.GetNpcStorageTotalSize(), stones = Player.Instance.GetAsset(ItemCategory.CASH);
        short rosterExtended = info.NpcInvenExtendSize, storageExtended = info.NpcStorageExtendSize;
        mClient.Tap("PageCharacterSelect/StorageExpandListener");
        OnTop(UIPageKind.Page_InventoryExpand);
        mClient.Tap("ExpandListener");
        mClient.RunUntil(() => Player.Instance.GetNpcInventoryTotalSize() == roster0 + 10, "the roster's extension");
        Assert.Equal(rosterExtended + 10, info.NpcInvenExtendSize);
        mClient.Tap("NpcStorageTab/EventListener");
        mClient.Tap("PageCharacterSelect/StorageExpandListener");
        OnTop(UIPageKind.Page_InventoryExpand);
        mClient.Tap("ExpandListener");
        mClient.RunUntil(() => Player.Instance.GetNpcStorageTotalSize() == storage0 + 10, "the heroes' storage's extension");
        Assert.Equal(storageExtended + 10, info.NpcStorageExtendSize);
        mClient.RunUntil(() => Player.Instance.GetAsset(ItemCategory.CASH) == stones - 20, "the magic stones spent");
        mClient.Tap("NpcTab/EventListener");

        // A hero of the roster, its growth page (level up), a hero of the feed list (the level 1
        // one outside the deck), the level-up button and the check page's confirmation.
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("NpcDevelopListener");
        OnTop(UIPageKind.Page_Class_Develop);
        PageClassDevelop develop = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
        Assert.True(develop.IsTargetEquipItemFill());
        long target = develop.DevelopInfo.TargetSlot.Key;
        mClient.Tap(SlotOf(develop.ClassDevelopInventoryScrollView, "ClassDevelopInventoryScrollView/RecyclingContent", key => key == 3004));
        Assert.Equal(3004L, (long)develop.ClassDevelopInventoryScrollView.SelectClassList[0].Key);
        mClient.Tap("TwoBtnGoodsPoint/EventListener");
        // The check page asks first when the roster would keep five heroes or fewer.
        EngineHost.RunFrames(5);
        if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Npc_CheckCondition)
            mClient.Tap("PageNpcCheckCondition/ConfirmListener");
        mClient.RunUntil(() => !Player.Instance.NpcDic.ContainsKey(3004), "the fed hero's removal");

        // A level 1 hero of grade 1 gives FEED_EXP_G1 50, at 100% of its class and 150% for the
        // same attribute.
        Assert.Equal(75, (int)Player.Instance.GetNpcClassData(target).Exp);
        Assert.Equal(75, mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == target).Exp);
        Assert.DoesNotContain(mClient.Servers.Account.NpcClassDataList, n => n.Id == 3004);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void CharacterTakesAHonorTitle()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The roster's player-character tab, the character, its title button, the title it holds
        // (shown first), use.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("PcClassTab/EventListener");
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("HonorTitleListener");
        OnTop(UIPageKind.Page_HonorTitle);
        Assert.Equal(600, M2.UI.GetCurrentAdditivePage<PageHonorTitle>().SelectHonorTitleItemId);
        mClient.Tap("PageHonorTitle/HonorTitleUse");
        mClient.RunUntil(() => Player.Instance.IsUseHonorTitleItemTableId(600), "the title in use");

        Assert.Equal("HONOR_TITLE_600", Player.Instance.UseHonorTitle);
        Assert.Equal(600, mClient.Servers.Account.UserData.PcData.SelectHonorTitle);
        // The character's page opened again: its name shows the title.
        mClient.Back();
        mClient.Back();
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.TapWhenShown("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        Assert.True(ClientHost.Find("CharacterViewInfo/CharacterName/HonorTitle") != null, ClientFixture.State());
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void ClassManageAcquiresAClass()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The roster's player-character tab, its class manage page, the second class's acquire
        // button (its class book held, the character's class at its required grade), buy.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("PcClassTab/EventListener");
        mClient.Tap("ClassManagerListener");
        OnTop(UIPageKind.Page_Class_Manage);
        // Its class books, by the acquire rows' GRADE: the second class's.
        Assert.Equal(7900L, ClientHost.Find("PageClassManage/ItemInfo/MANAGE_ITEM_INFO_BUNDLE(Clone)/Grid/SLOT(Clone)").GetComponent<UISlot>().Key);
        mClient.Tap("ClassContent/Slot1/AcquireListener");
        OnTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueGoodsPointButton/EventListener");
        mClient.RunUntil(() => Player.Instance.HasPcClassByClassId(7900), "the class acquired");
        Assert.Equal(0, Player.Instance.GetAsset(7900));

        var account = mClient.Servers.Account;
        // The client's auto deck puts the new class in the deck's free character slot: kept.
        long acquired = Player.Instance.GetPcClassDataByClassId(7900).DbId;
        mClient.RunUntil(() => account.DeckId.PcDbIdSub0 == acquired, "the deck with the new class");

        // The world boss's party (three class slots, the second open at the character's level):
        // the auto party puts both classes in (started once the map behind it is still); once its
        // battle is under way, the second class's icon switches the controlled class to it (the
        // first icon shows it). Left as the world boss tests leave it.
        var stage = M2TableDB.Stage.GetDataByNAME(M2TableDB.World_Boss.GetDataByID((int)M2Servers.InfoServer.WorldBossEvent["WorldBossId"]).RAID_STAGE);
        var key = account.RechargeAssetMap[(int)M2TableDB.Item.GetDataByNAME(stage.COST_NAME).ID];
        int keyAmount;
        System.DateTime keyTime;
        lock (account)
        {
            keyAmount = key.Amount;
            keyTime = key.UtcTime;
        }
        mClient.ToWorldMap();
        mClient.StartTheWorldBoss();
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(2, GBattleZoneHelper.PcClassResultDataList.Count);
        Assert.Contains(7900, GBattleZoneHelper.PcClassResultDataList);
        mClient.RunUntil(() => LevelController.Instance.ElapasedTime > 0f, "the battle under way");
        mClient.Tap($"PageBattleZoneBattle/PlayerClassIcons{GBattleZoneHelper.PcClassResultDataList.IndexOf(7900)}");
        Assert.Equal(7900, M2.Player.Instance.ObjectKey.TableId);
        Assert.Equal(7900, (int)M2.UI.GetCurrentPage<PageBattleZoneBattle>().PlayerClassIcons[0].ClassId);
        mClient.GiveUpTheWorldBoss();
        lock (account)
        {
            Assert.Contains(account.UserData.BasicInfo.PcClassData, c => c.ClassId == 7900);
            Assert.Equal(0, account.PlayerAssetMap[7900]);
            // Restored for the other tests: the class gone (out of the deck too), the book and the rubits back, the boss's key.
            key.Amount = keyAmount;
            key.UtcTime = keyTime;
            account.UserData.BasicInfo.PcClassData.RemoveAll(c => c.ClassId == 7900);
            account.DeckId.PcDbIdSub0 = 0;
            account.PlayerAssetMap[7900] = 1;
            account.PlayerAssetMap[800] += 100;
        }
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void InventoryExpandAddsSlots()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int before = Player.Instance.GetInventoryTotalSize();
        int stones = Player.Instance.GetAsset(ItemCategory.CASH);
        int kept = mClient.Servers.Account.PlayerAssetMap[7270];

        mClient.Tap("ExpendableListener");
        OnTop(UIPageKind.Page_ItemInventory);
        mClient.Tap("EquipItemTab/EventListener");
        mClient.Tap("EquipItemInventoryExtendListener");
        OnTop(UIPageKind.Page_InventoryExpand);
        mClient.Tap("ExpandListener");
        mClient.RunUntil(() => Player.Instance.GetInventoryTotalSize() > before, "the inventory's extension");

        Assert.Equal(10, (int)Player.Instance.GetPcData().InventoryExtendSize);
        Assert.Equal(10, mClient.Servers.Account.UserData.BasicInfo.InventoryExtendSize);
        // The step's cost (Storage_Cost INVENTORY_600): 10 magic stones (of category CASH).
        Assert.Equal(stones - 10, Player.Instance.GetAsset(ItemCategory.CASH));
        Assert.Equal(kept - 10, mClient.Servers.Account.PlayerAssetMap[7270]);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }
    // From the town to the info page of the roster's player character.
    void OpenCharacterInfo()
    {
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("PcClassTab/EventListener");
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
    }

    [Fact]
    public void LeveledItemIsEquippedFromItsResult()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The character's info page seen first keeps its preset of the items worn then.
        OpenCharacterInfo();
        mClient.ToWorldMap();
        ToTown();

        // The level-up's result page offers the item to the deck's character: equip.
        long item = LevelUpAnItem(out _, out _);
        mClient.TapWhenShown("CutSceneItemDevelopResult/Info/EquipListener");
        OnTop(UIPageKind.Page_Item_Develop);

        M2Client.EquipItem worn = Player.Instance.GetEquipDataByEquipItemDbId(item);
        Assert.Equal(mClient.Servers.Account.PcId, (long)worn.EquipOwner);
        Assert.Equal(EquipOwnerType.PLAYER, worn.OwnerType);
        SytaVia.EquipItem kept = mClient.Servers.Account.EquipItemList.Single(i => i.ItemId == item);
        Assert.Equal(mClient.Servers.Account.PcId, kept.EquipOwner);
        Assert.Equal((byte)ItemInventoryType.PC_EQUIPED, kept.InvenType);

        // A second sword, stronger (ITEM_SWORD_700 with a sub stat, its power), equipped
        // the same way: worn in the first's slot, the first back in the bag, in the account too.
        mClient.ToWorldMap();
        ToTown();
        long second = LevelUpAnItem(out _, out _, i => (long)i.EquipItemDbId == 4006);
        mClient.TapWhenShown("CutSceneItemDevelopResult/Info/EquipListener");
        OnTop(UIPageKind.Page_Item_Develop);
        Assert.Equal(mClient.Servers.Account.PcId, (long)Player.Instance.GetEquipDataByEquipItemDbId(second).EquipOwner);
        Assert.Equal(ItemInventoryType.BAG, Player.Instance.GetEquipDataByEquipItemDbId(item).InvenType);
        Assert.Equal((byte)ItemInventoryType.INVENTORY, kept.InvenType);
        Assert.Equal(0L, kept.EquipOwner);
        kept = mClient.Servers.Account.EquipItemList.Single(i => i.ItemId == second);
        Assert.Equal((byte)ItemInventoryType.PC_EQUIPED, kept.InvenType);
        Assert.Equal((byte)ClassEquipSlot.MAIN, kept.EquipSlot);

        // The info page again: its preset learnt the item worn (a worn item under the first
        // commit's PC_EQUIPED), so the item stays worn, in the account too.
        mClient.ToWorldMap();
        ToTown();
        OpenCharacterInfo();
        EngineHost.RunFrames(30);
        Assert.Equal(ItemInventoryType.PC_EQUIPED, Player.Instance.GetEquipDataByEquipItemDbId(second).InvenType);
        Assert.Contains(Player.Instance.GetPcClassEquipDbIds(mClient.Servers.Account.PcId), id => (long)id == second);
        Assert.Equal((byte)ItemInventoryType.PC_EQUIPED, kept.InvenType);
        Assert.Equal(mClient.Servers.Account.PcId, kept.EquipOwner);
        NoNewExceptions(exceptions);

        // The account as the other tests know it: nothing worn, the preset without the item, at a login.
        lock (mClient.Servers.Account)
            (kept.EquipOwner, kept.OwnerType, kept.EquipSlot, kept.InvenType) = (0L, (byte)EquipOwnerType.NONE, 0, (byte)ItemInventoryType.INVENTORY);
        Player.Instance.RemovePcClassPresetEquipmentByDbId(mClient.Servers.Account.PcId, false, second);
        mClient.ToTheAccount(mClient.Servers.Account);
    }

    [Fact]
    public void ItemSoldFromTheBag()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The bag's first equipment item of grade 1, its info's sell button, the sale's confirmation.
        OpenBag();
        mClient.Tap(BagSlotOf(i => (int)i.Grade == 1));
        long item = (long)M2.UI.GetCurrentAdditivePage<PageItemInventory>().EquipArrowInfo.EquipInfo.EquipItemDbId;
        int gold = Player.Instance.GetAsset(800), kept = mClient.Servers.Account.PlayerAssetMap[800];
        mClient.Tap("EquipInfo/SellListener");
        OnTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.RunUntil(() => Player.Instance.GetEquipDataByEquipItemDbId(item) == null, "the item's sale");

        Assert.DoesNotContain(mClient.Servers.Account.EquipItemList, i => i.ItemId == item);
        // Its price, as the sale's page shows it: a grade 1 item of common rarity, Price EQUIPMENT's
        // SELL_PRICE_G1 (100 gold) at SELL_RATE_ITEM_RARITY_0 (100%).
        Assert.Equal(gold + 100, Player.Instance.GetAsset(800));
        Assert.Equal(kept + 100, mClient.Servers.Account.PlayerAssetMap[800]);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void CubeOpenedForThePickedSword()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int cubes = mClient.Servers.Account.PlayerAssetMap[74004];

        // The bag's normal items, the cube (its Cube row SELECT_ONLY_ITEM): its pick page, the
        // second sword of its TYPE_ picked, summon; the sword's reward page.
        mClient.Tap("ExpendableListener");
        OnTop(UIPageKind.Page_ItemInventory);
        mClient.Tap("NormalItemTab/EventListener");
        int at = M2.UI.GetCurrentAdditivePage<PageItemInventory>().NormalItemTableIdList.FindIndex(p => (int)p.Key == 74004);
        mClient.Tap("ItemRecyclingContent/Slot" + at / 4 + "/SLOT(Clone) #" + at % 4);
        OnTop(UIPageKind.Page_SelectArtifactInfo);
        mClient.Tap("PageSelectArtifactInfo/RecyclingContent/Slot1/BundleData");
        mClient.Tap("PageSelectArtifactInfo/SummonListener");
        OnTop(UIPageKind.Page_Reward);

        // A new ITEM_SWORD_700 at level 1, in the bag and the account; the cube spent.
        SytaVia.EquipItem given = mClient.Servers.Account.EquipItemList.Last();
        Assert.Equal(700, given.ItemTableId);
        Assert.Equal(1, given.Level);
        Assert.NotNull(Player.Instance.GetEquipDataByEquipItemDbId(given.ItemId));
        Assert.Equal(cubes - 1, mClient.Servers.Account.PlayerAssetMap[74004]);
        Assert.Equal(cubes - 1, Player.Instance.GetAsset(74004));
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void ItemsSoldByTheBulkSell()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;

        // The bag's bulk sell, the tabs of the grade and rarity of most of the bag's items (not
        // worn, of no preset): those items, their price; a sale of an item of
        // CHECK_SELL_EQUIPMENT_MIN_GRADE or _MIN_LEVEL, or powered up, asks first; then its list.
        OpenBag();
        mClient.Tap("EquipItemClearListener");
        OnTop(UIPageKind.Page_Item_Select_Sell);
        var items = Player.Instance.Equips.Values.Where(i => i.InvenType == ItemInventoryType.INVENTORY && !i.Lock && !Player.Instance.IsPresetEquipmentPcClassData(i.EquipItemDbId))
            .GroupBy(i => new { i.Grade, i.Rarity }).OrderByDescending(g => g.Count()).First().ToList();
        Assert.True(items.Count >= 2);
        mClient.Tap("PageItemSelectSell/GradeTabList" + ((int)items[0].Grade - 1));
        mClient.Tap("PageItemSelectSell/RairityTabList" + (int)items[0].Rarity);
        int price = items.Sum(i => GItemHelper.GetEquipSellPrice(i));
        Assert.Equal(price, M2.UI.GetCurrentAdditivePage<PageItemSelectSell>().SellPrice.GetValueAmount());
        int gold = Player.Instance.GetAsset(800), kept = account.PlayerAssetMap[800];
        var sold = account.EquipItemList.Where(i => items.Any(item => (long)item.EquipItemDbId == i.ItemId)).ToList();
        var at = sold.Select(i => account.EquipItemList.IndexOf(i)).ToList();
        mClient.Tap("PageItemSelectSell/SellListener");
        if (items.Any(i => (int)i.Grade >= M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_GRADE || (int)i.Level >= M2SharedConfig.Instance.CHECK_SELL_EQUIPMENT_MIN_LEVEL
            || i.ItemSubStatInfoList.Exists(s => s.PowerUpSubStatTableId > 0)))
        {
            OnTop(UIPageKind.Page_Item_CheckCondition);
            mClient.Tap("PageItemCheckCondition/ConfirmListener");
        }
        OnTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.RunUntil(() => items.All(i => Player.Instance.GetEquipDataByEquipItemDbId(i.EquipItemDbId) == null), "the items' sale");
        Assert.DoesNotContain(account.EquipItemList, i => sold.Contains(i));
        Assert.Equal(gold + price, Player.Instance.GetAsset(800));
        Assert.Equal(kept + price, account.PlayerAssetMap[800]);
        NoNewExceptions(exceptions);
        mClient.ToWorldMap();

        // The items and the gold back in the account, which the client takes at a new login.
        for (int i = 0; i < sold.Count; i++)
            account.EquipItemList.Insert(at[i], sold[i]);
        account.PlayerAssetMap[800] = kept;
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        mClient.ToWorldMap();
    }

    [Fact]
    public void ItemFedToAnotherLevelsUp()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        M2Client.EquipItem before;
        long feed;
        int gold = mClient.Servers.Account.PlayerAssetMap[800];
        long item = LevelUpAnItem(out before, out feed);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");
        OnTop(UIPageKind.Page_Item_Develop);
        // Its price, as the develop page showed it: its grade's LEVEL_UP_COST in gold for the feed.
        Assert.Equal(gold - (int)M2TableDB.Item_Grade_Current.GetDataByGRADE((int)before.Grade).LEVEL_UP_COST, mClient.Servers.Account.PlayerAssetMap[800]);

        // A level 1 item of grade 1 gives FEED_EXP 10 and its level's REQUIRE_EXP 100 at 100%:
        // one level (100) and 10 exp.
        M2Client.EquipItem after = Player.Instance.GetEquipDataByEquipItemDbId(item);
        Assert.Equal((int)before.Level + 1, (int)after.Level);
        Assert.Equal((int)before.Exp + 10, (int)after.Exp);
        Assert.Null(Player.Instance.GetEquipDataByEquipItemDbId(feed));
        SytaVia.EquipItem kept = mClient.Servers.Account.EquipItemList.Single(i => i.ItemId == item);
        Assert.Equal((int)after.Level, kept.Level);
        Assert.Equal((int)after.Exp, kept.Exp);
        Assert.DoesNotContain(mClient.Servers.Account.EquipItemList, i => i.ItemId == feed);

        // The gold spent down to less than the price (a player's who spent it), at a login: the
        // level-up refused by the client itself (its dialog of the gold), nothing sent.
        var account = mClient.Servers.Account;
        lock (account)
            account.PlayerAssetMap[800] = (int)M2TableDB.Item_Grade_Current.GetDataByGRADE(1).LEVEL_UP_COST - 1;
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        ToTown();
        item = LevelUpAnItem(out before, out feed, paid: false);
        mClient.RunUntil(() => (ClientHost.Find("SystemDialog/FixedSizeContent")?.GetComponent<UILabel>().text ?? "").Contains("MESSAGE_NOT_ENOUGH_GOODS"), "the client's dialog of too little gold");
        mClient.Tap("SystemDialog/NegativeListener");
        Assert.Equal(UIPageKind.Page_Item_Develop, M2.UI.GetCurrentAdditivePageKind());
        Assert.Equal((int)before.Level, Kept(item).Level);
        Assert.Contains(account.EquipItemList, i => i.ItemId == feed);
        // The gold as it was, at a login.
        lock (account)
            account.PlayerAssetMap[800] = gold;
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    // From the town to the bag's equipment tab.
    void OpenBag()
    {
        mClient.Tap("ExpendableListener");
        OnTop(UIPageKind.Page_ItemInventory);
        mClient.Tap("EquipItemTab/EventListener");
    }

    // The tap path of the bag's first equipment item that the player picks (the bag's slots hold
    // its list in order).
    static string BagSlotOf(System.Func<M2Client.EquipItem, bool> pick)
    {
        var list = M2.UI.GetCurrentAdditivePage<PageItemInventory>().EquipItemDbIdList;
        int at = list.FindIndex(id => pick(Player.Instance.GetEquipDataByEquipItemDbId(id)));
        Assert.True(at >= 0, "no such item in the bag");
        return "ItemRecyclingContent/Slot" + at / 4 + "/SLOT(Clone) #" + at % 4;
    }

    // From the town to the item develop page of an item of the bag, on one of its tabs (null: the
    // level-up it opens on).
    PageItemDevelop DevelopItem(long item, string tab)
    {
        OpenBag();
        mClient.Tap(BagSlotOf(i => (long)i.EquipItemDbId == item));
        mClient.Tap("EquipInfo/DevelopListener");
        OnTop(UIPageKind.Page_Item_Develop);
        if (tab != null)
            mClient.Tap("PageItemDevelop/" + tab + "/EventListener");
        return M2.UI.GetCurrentAdditivePage<PageItemDevelop>();
    }

    // The develop page's list slot of an item (an equipment item's id or a material's table id).
    static string DevelopSlotOf(PageItemDevelop develop, long key)
    {
        return SlotOf(develop.ItemDevelopInventoryScrollView, "ItemDevelopInventoryScrollView/RecyclingContent", k => k == key);
    }

    SytaVia.EquipItem Kept(long item)
    {
        return mClient.Servers.Account.EquipItemList.Single(i => i.ItemId == item);
    }

    [Fact]
    public void BreakLimitRaisedForItsFeed()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int points = mClient.Servers.Account.PlayerAssetMap[804];

        // The grade 3 sword of MAGIC rarity, its break limit tab, a sword of its break limit group
        // to feed, break, the check page of a feed of that grade, the result.
        PageItemDevelop develop = DevelopItem(9301, "BreakLimit");
        int before = (int)Player.Instance.GetEquipDataByEquipItemDbId(9301).BreakLimitCount;
        mClient.Tap(DevelopSlotOf(develop, 9302));
        mClient.Tap("PageItemDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        mClient.TapWhenShown("PageNpcCheckCondition/ConfirmListener");
        OnTop(UIPageKind.CutScene_ItemDevelopResult);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");
        OnTop(UIPageKind.Page_Item_Develop);

        // Its limit one up, the feed gone, for its base grade's BREAK_LIMIT_COST (grade 3: 30 points).
        Assert.Equal(before + 1, (int)Player.Instance.GetEquipDataByEquipItemDbId(9301).BreakLimitCount);
        Assert.Null(Player.Instance.GetEquipDataByEquipItemDbId(9302));
        Assert.Equal(before + 1, Kept(9301).BreakLimitCount);
        Assert.DoesNotContain(mClient.Servers.Account.EquipItemList, i => i.ItemId == 9302);
        Assert.Equal(points - 30, mClient.Servers.Account.PlayerAssetMap[804]);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void RarityChangeKeptByTheConfirm()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int tickets = Player.Instance.GetAsset(9310);

        // The sword's rarity change tab, the ticket (its Item_Rarity_Change row: a rarity up), change,
        // the result page (the new rarity and sub stats), keep.
        PageItemDevelop develop = DevelopItem(9301, "ChangeRarity");
        ItemRarity before = Player.Instance.GetEquipDataByEquipItemDbId(9301).Rarity;
        mClient.Tap(DevelopSlotOf(develop, 9310));
        mClient.Tap("PageItemDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        OnTop(UIPageKind.Page_Item_PowerUp_Result);
        Assert.Equal(tickets - 1, Player.Instance.GetAsset(9310));
        mClient.Tap("PageItemPowerUpResult/Confirm");
        OnTop(UIPageKind.CutScene_ItemDevelopResult);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");

        // One rarity step a sub stat, in the order of its Item_Stat_Group.
        M2Client.EquipItem after = Player.Instance.GetEquipDataByEquipItemDbId(9301);
        Assert.Equal(before + 1, after.Rarity);
        Assert.Equal(new[] { 9301, 9302, 9303, 9304 }.Take((int)after.Rarity), after.ItemSubStatInfoList.Select(s => s.SubStatTableId));
        Assert.Equal(after.Rarity, Kept(9301).Rarity);
        Assert.Equal(after.ItemSubStatInfoList.Select(s => s.SubStatTableId), Kept(9301).ItemSubStatInfoList.Select(s => s.SubStatTableId));
        Assert.Equal(tickets - 1, mClient.Servers.Account.PlayerAssetMap[9310]);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void SetChangeGivenUpByTheCancel()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int tickets = Player.Instance.GetAsset(9311);

        // The sword's set change tab, the ticket (RANDOM: the row's next set), change, the result
        // page (its set and the new one), give up.
        PageItemDevelop develop = DevelopItem(9301, "ChangeSetEffect");
        int set = (int)Player.Instance.GetEquipDataByEquipItemDbId(9301).ItemSetTableId;
        mClient.Tap(DevelopSlotOf(develop, 9311));
        mClient.Tap("PageItemDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        OnTop(UIPageKind.Page_Item_Change_SetEffect_Result);
        PageItemChangeSetEffectResult result = M2.UI.GetCurrentAdditivePage<PageItemChangeSetEffectResult>();
        Assert.Equal(set, (int)result.TargetSetEffect.SetDataTableId);
        Assert.Equal(set == 9302 ? 9300 : set + 1, (int)result.ResultSetEffect.SetDataTableId);
        // The random change's explanation (keep or give up).
        Assert.Equal(M2Util.OutputString(M2StrID.ITEM_DEVELOP_RESULT_CHANGE_SET_RANDOM_DESC), result.Desc.text);
        mClient.Tap("PageItemChangeSetEffectResult/Cancel");
        OnTop(UIPageKind.Page_Item_Develop);

        // The set as it was, the ticket spent.
        Assert.Equal(set, (int)Player.Instance.GetEquipDataByEquipItemDbId(9301).ItemSetTableId);
        Assert.Equal(set, Kept(9301).ItemSetTableId);
        Assert.Empty(mClient.Servers.Account.ItemResults);
        Assert.Equal(tickets - 1, Player.Instance.GetAsset(9311));
        Assert.Equal(tickets - 1, mClient.Servers.Account.PlayerAssetMap[9311]);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void SetPickedKeptByTheConfirm()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int tickets = Player.Instance.GetAsset(74001);

        // The sword's set change tab, the pick ticket (its Item_Set_Change row not RANDOM): the set
        // page, a set other than the sword's picked; change, the result page, keep.
        PageItemDevelop develop = DevelopItem(9301, "ChangeSetEffect");
        int set = (int)Player.Instance.GetEquipDataByEquipItemDbId(9301).ItemSetTableId;
        mClient.Tap(DevelopSlotOf(develop, 74001));
        OnTop(UIPageKind.Page_Item_Select_Change_Set);
        var picked = M2.UI.GetCurrentAdditivePage<PageItemSelectChangeSetEffect>().GetComponentsInChildren<UIItemSelectChangeSetEffectBundleData>().First(b => (int)b.SetDataTableId > 0 && (int)b.SetDataTableId != set);
        int pick = (int)picked.SetDataTableId;
        string path = "";
        for (Transform t = picked.EventListener.transform; t.name != "PageItemSelectChangeSetEffect"; t = t.parent)
            path = "/" + t.name + path;
        mClient.Tap("PageItemSelectChangeSetEffect" + path);
        mClient.Tap("PageItemSelectChangeSetEffect/Confrim");
        OnTop(UIPageKind.Page_Item_Develop);
        mClient.Tap("PageItemDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        OnTop(UIPageKind.Page_Item_Change_SetEffect_Result);
        Assert.Equal(pick, (int)M2.UI.GetCurrentAdditivePage<PageItemChangeSetEffectResult>().ResultSetEffect.SetDataTableId);
        // The picked change's explanation, not the random one's.
        Assert.Equal(M2Util.OutputString(M2StrID.ITEM_DEVELOP_RESULT_CHANGE_SET_DESC), M2.UI.GetCurrentAdditivePage<PageItemChangeSetEffectResult>().Desc.text);
        mClient.Tap("PageItemChangeSetEffectResult/Confirm");
        OnTop(UIPageKind.CutScene_ItemDevelopResult);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");

        // The picked set, the ticket spent.
        Assert.Equal(pick, (int)Player.Instance.GetEquipDataByEquipItemDbId(9301).ItemSetTableId);
        Assert.Equal(pick, Kept(9301).ItemSetTableId);
        Assert.Equal(tickets - 1, Player.Instance.GetAsset(74001));
        Assert.Equal(tickets - 1, mClient.Servers.Account.PlayerAssetMap[74001]);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void PowerUpSparesTheLockedSubStat()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int gold = mClient.Servers.Account.PlayerAssetMap[800];
        int stones = mClient.Servers.Account.PlayerAssetMap[9312], lockStones = mClient.Servers.Account.PlayerAssetMap[9313];

        // The sword's power-up tab, the sub stat lock page, its first sub stat locked for a lock
        // stone; power up, the result page, keep.
        DevelopItem(9301, "PowerUp");
        var before = Player.Instance.GetEquipDataByEquipItemDbId(9301).ItemSubStatInfoList.Select(s => (ItemSubStatInfo)s.Clone()).ToList();
        Assert.Equal(0, before[0].IsLock);
        mClient.Tap("PageItemDevelop/DevelopInfo/StatLockBtn");
        OnTop(UIPageKind.Page_Item_Sub_Stat_Lock);
        mClient.Tap("PageItemSubStatLock/SubStatLock0");
        mClient.Tap("PageItemSubStatLock/Confrim");
        OnTop(UIPageKind.Page_Item_Develop);
        Assert.Equal(1, Player.Instance.GetEquipDataByEquipItemDbId(9301).ItemSubStatInfoList[0].IsLock);
        mClient.Tap("PageItemDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        OnTop(UIPageKind.Page_Item_PowerUp_Result);
        mClient.Tap("PageItemPowerUpResult/Confirm");
        OnTop(UIPageKind.CutScene_ItemDevelopResult);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");

        // The locked one as it was, each other a step of its Item_Stat_Up rows up (ITEM_STAT_n_1,
        // then ITEM_STAT_n_2: 9321 and 9322 for the stat 9301, two ids a stat); grade 3's
        // STAT_UP_COST (300 gold) and STAT_UP_COST_POWERSTONE (a stone) spent.
        var after = Player.Instance.GetEquipDataByEquipItemDbId(9301).ItemSubStatInfoList;
        Assert.Equal(before[0].PowerUpSubStatTableId, after[0].PowerUpSubStatTableId);
        for (int i = 1; i < after.Count; i++)
        {
            int firstStep = 9321 + 2 * (after[i].SubStatTableId - 9301);
            Assert.Equal(before[i].PowerUpSubStatTableId == 0 ? firstStep : firstStep + 1, after[i].PowerUpSubStatTableId);
        }
        SytaVia.EquipItem kept = Kept(9301);
        Assert.Equal(1, kept.ItemSubStatInfoList[0].IsLock);
        Assert.Equal(after.Select(s => s.PowerUpSubStatTableId), kept.ItemSubStatInfoList.Select(s => s.PowerUpSubStatTableId));
        Assert.Equal(gold - 300, mClient.Servers.Account.PlayerAssetMap[800]);
        Assert.Equal(stones - 1, mClient.Servers.Account.PlayerAssetMap[9312]);
        Assert.Equal(lockStones - 1, mClient.Servers.Account.PlayerAssetMap[9313]);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void TopLevelItemGradedUpForItsStone()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int gold = mClient.Servers.Account.PlayerAssetMap[800], stones = mClient.Servers.Account.PlayerAssetMap[9702];

        // The grade 3 sword at its MAX_LEVEL, its grade-up tab (its Item_Grade_Up stone held), the
        // grade-up, its cut scene to the result.
        PageItemDevelop develop = DevelopItem(74020, "GradeUp");
        // Its button shows the price the grade-up takes.
        Assert.Equal(300, develop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount());
        mClient.Tap("PageItemDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        OnTop(UIPageKind.CutScene_ItemDevelopResult);

        // A grade up at level 1, for WEAPON_SWORD's GRADE_UP_STONE_COUNT_G3 (a stone) and
        // GRADE_UP_COST_G3 (300 gold).
        Assert.Equal(4, (int)Player.Instance.GetEquipDataByEquipItemDbId(74020).Grade);
        Assert.Equal(4, Kept(74020).Grade);
        Assert.Equal(1, Kept(74020).Level);
        Assert.Equal(stones - 1, mClient.Servers.Account.PlayerAssetMap[9702]);
        Assert.Equal(gold - 300, mClient.Servers.Account.PlayerAssetMap[800]);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void FixedLevelStoneThenCompose()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int gold = mClient.Servers.Account.PlayerAssetMap[800];

        // A grade 3 sword at level 1, its level-up tab, the fixed-level stone (to level 30), the
        // fixed level's button, the result.
        PageItemDevelop develop = DevelopItem(9303, null);
        // The auto pick of grade 1 (its exp stone tab starts ticked) takes the stone, of the
        // client's EXP_STONE (its Item CATEGORY ITEM_CATEGORY_ITEM_UPGRADE_EXP), as the feed.
        mClient.Tap("PageItemDevelop/DevelopInfo/AutoSelect");
        mClient.Tap("PageItemSelectAuto/GradeTabList0");
        mClient.Tap("PageItemSelectAuto/AutoListener");
        Assert.Equal(new[] { 9314L }, develop.ItemDevelopInventoryScrollView.SelectItemList.Select(i => (long)i.Key));
        mClient.Tap(DevelopSlotOf(develop, 9314));
        mClient.Tap("PageItemDevelop/DevelopInfo/TwoBtnGoodsPoint/EventListener");
        OnTop(UIPageKind.CutScene_ItemDevelopResult);
        Assert.Equal(30, (int)Player.Instance.GetEquipDataByEquipItemDbId(9303).Level);
        Assert.Equal(30, Kept(9303).Level);
        Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[9314]);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");
        OnTop(UIPageKind.Page_Item_Develop);

        // At its grade's MAX_LEVEL it composes: the compose tab, the other sword of its grade at
        // that level, compose (its cut scene plays out to the result).
        mClient.Tap("PageItemDevelop/Compose/EventListener");
        mClient.Tap(DevelopSlotOf(develop, 9304));
        mClient.Tap("PageItemDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        OnTop(UIPageKind.CutScene_ItemDevelopResult);

        // A grade up at level 1, the feed gone, for grade 3's COMPOSE_COST (300 gold).
        M2Client.EquipItem composed = Player.Instance.GetEquipDataByEquipItemDbId(9303);
        Assert.Equal(4, (int)composed.Grade);
        Assert.Equal(1, (int)composed.Level);
        Assert.Null(Player.Instance.GetEquipDataByEquipItemDbId(9304));
        Assert.Equal(4, Kept(9303).Grade);
        Assert.DoesNotContain(mClient.Servers.Account.EquipItemList, i => i.ItemId == 9304);
        Assert.Equal(gold - 300, mClient.Servers.Account.PlayerAssetMap[800]);
        mClient.Tap("CutSceneItemDevelopResult/Info/ConfirmListener");
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void CollectionBookRatesAHero()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The roster's book: its "all" filter lists every book hero (REGISTER_ALBUM), four a row;
        // hero 600 (no attribute, a dealer), past the book's first, its evaluation tab, the rating
        // page, four stars, confirm.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("BookListener");
        OnTop(UIPageKind.Page_Illustrations);
        PageIllustrations book = M2.UI.GetCurrentAdditivePage<PageIllustrations>();
        var heroes = book.Inventory.IllustrationList;
        Assert.Equal(M2TableDB.NPC_Class.SelectByREGISTER_ALBUM("TRUE").Select(n => (long)n.ID).OrderBy(id => id), heroes.OrderBy(id => id));
        int at = heroes.IndexOf(600);
        Assert.True(at > 0 && book.SelectNpcData.ClassId != 600);
        string heroSlot = "CheckerBoardRecyclingContent/Slot" + at / 4 + "/SLOT(Clone) #" + at % 4;
        mClient.Tap(heroSlot);
        Assert.Equal(600, book.SelectNpcData.ClassId);
        mClient.Tap("PageIllustrations/EvaluationTab/EventListener");
        mClient.Tap("EvaluationEvaluateListener");
        OnTop(UIPageKind.Page_Npc_Evaluation);
        mClient.Tap("ScoreFourTab/EventListener");
        mClient.Tap("PageNpcEvaluation/ConfirmListener");
        OnTop(UIPageKind.Page_Illustrations);
        mClient.TapWhenShown("SystemDialog/PositiveListener");

        NpcIllustrateData hero = Player.Instance.GetNpcIllustrateData(600);
        Assert.True(hero.IsAccessed(IllustratedNpcAccessMask.VOTE));
        Assert.Equal(4, hero.TotalScore);
        IllustratedNpcVotedInfo votes = mClient.Servers.Account.IllustratedNpcVotedInfoList.Single(v => v.Id == 600);
        Assert.Equal(4, votes.TotalScore);
        Assert.Equal(1, votes.TotalCount);

        // A comment on the hero (the comment button's input page), kept in the account.
        var account = mClient.Servers.Account;
        mClient.Tap("EvaluationCommentListener");
        OnTop(UIPageKind.Page_Input);
        mClient.Type("PageInput/MessageInput", "GOODHERO");
        mClient.Tap("PageInput/SendListener");
        OnTop(UIPageKind.Page_Illustrations);
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        IllustratedNpcCommentInfo mine = account.IllustratedNpcCommentInfoList.Single(c => c.NpcTableId == 600 && c.PcId == account.PcId);
        Assert.Equal("GOODHERO", mine.commnet);

        // The book again a moment later (the page lists the comments written before the hero is
        // shown): the hero's comments read back, most recommended first (the rival's, then the
        // character's own), the character's own as its own; the rival's recommended.
        mClient.RunUntil(() => TimeUtil.GetCurrentDateTime() > mine.IssueUtcTime.AddSeconds(1), "a moment later", 30 * 600);
        mClient.Back();
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("BookListener");
        OnTop(UIPageKind.Page_Illustrations);
        book = M2.UI.GetCurrentAdditivePage<PageIllustrations>();
        mClient.Tap(heroSlot);
        mClient.Tap("PageIllustrations/EvaluationTab/EventListener");
        mClient.RunUntil(() => book.SelectNpcData.RecommendOrderCommentList.CommentList.Count == 2 && book.SelectNpcData.MyComment != null, "the comments read back");
        var comments = book.SelectNpcData.RecommendOrderCommentList.CommentList;
        Assert.Equal(new[] { 2702L, account.PcId }, comments.Select(c => c.PcId));
        Assert.Equal("GOODHERO", book.SelectNpcData.MyComment.Comment);
        Assert.Equal("StandinRival", book.EvaluationBundleData[0].PosterName.text);
        Assert.Equal("GOODHERO", book.EvaluationBundleData[1].EvaluationComment.text);
        mClient.Tap("EvaluationBundleData0/RecommendListener");
        mClient.RunUntil(() => comments[0].RecomendCount == 3, "the rival's comment recommended");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        IllustratedNpcCommentInfo rivals = account.IllustratedNpcCommentInfoList.Single(c => c.NpcTableId == 600 && c.PcId == 2702);
        Assert.Equal(3, rivals.RecomendCount);
        Assert.True(hero.IsAccessed(IllustratedNpcAccessMask.NPC_COMMENT_RECOMMEND));

        // The book's equipment side: the selected class's registered items (Item REGISTER_ALBUM,
        // by ALBUM_INDEX, four a row), the fifth's info; the filter page's grade 1 tab off,
        // confirmed: the list narrowed to the items of the other grades.
        mClient.Tap("PageIllustrations/ToggleButton");
        var registered = M2TableDB.Item.SelectByREGISTER_ALBUM("TRUE").OrderBy(i => (int)i.ALBUM_INDEX).ToList();
        Assert.Equal(registered.Select(i => (long)i.ID), book.Inventory.IllustrationList);
        Assert.All(book.Inventory.IllustrationList, id => Assert.True(GIllustratedHelper.IsClassEquipable((int)book.IconList.GetFirstSelectedKey(), (int)id)));
        mClient.Tap("CheckerBoardRecyclingContent/Slot1/SLOT(Clone)");
        Assert.True(book.ItemInfo.gameObject.activeSelf);
        Assert.Equal((long)registered[4].ID, book.ItemInfo.Slot.Key);
        // A weapon counts toward the stats: its rarity the epic's, LEGEND, as its list slot shows it.
        Assert.True(book.ItemInfo.RarityIcon.gameObject.activeSelf);
        Assert.Equal("ICON_BG_LEGEND_01", book.ItemInfo.Slot.Background.spriteName);
        mClient.Tap("PageIllustrations/FilterListener");
        OnTop(UIPageKind.Page_Illustrations_Filter);
        mClient.Tap("PageIllustrationsFilter/GradeTabList0");
        mClient.Tap("PageIllustrationsFilter/ConfirmListener");
        OnTop(UIPageKind.Page_Illustrations);
        Assert.Equal(registered.Where(i => (int)i.GRADE != 1).Select(i => (long)i.ID), book.Inventory.IllustrationList);
        NoNewExceptions(exceptions);

        // The comments as before, as the other tests know the account.
        account.IllustratedNpcCommentInfoList.Remove(mine);
        rivals.RecomendCount = 2;
        account.IllustratedNpcAccessInfoList.Single(a => a.NpcTableId == 600).AccessMask &= unchecked((byte)~IllustratedNpcAccessMask.NPC_COMMENT_RECOMMEND);
        mClient.ToWorldMap();
    }
}
