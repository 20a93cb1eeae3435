using System.Collections.Generic;
using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// From the world map by a player's taps: quests, achievements and the story; the
// shops (the cash shop's purchase stays unpaid), membership, events and guides.
[Collection("Client")]
public class ShopQuestJobTests
{
    readonly ClientFixture mClient;

    public ShopQuestJobTests(ClientFixture client)
    {
        mClient = client;
    }

    // The world boss info's achievements (the quest page's world boss tab); the town's
    // slide menu, the story page, the reward of the story quest whose objective is met (the story
    // moves on to the next quest, in the client and in the account); the missions' page; then the
    // quest page's achievement tab, the reward of the achievement whose step is done (it moves on
    // to its next step).
    [Fact]
    public void QuestRewardsTakenMoveTheStoryAndTheAchievementOn()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.Tap("PageWorldMap/WorldBossListener");
        mClient.TapWhenShown("PageWorldMapWorldBossInfo/AchievementListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Main);
        var questPage = M2.UI.GetCurrentAdditivePage<PageQuestMain>();
        Assert.Equal(QuestPageType.BOSS_ACHIEVEMENT_TAB, questPage.Type);
        Assert.Equal(new[] { 801 }, questPage.AchievementContent.AchievementList.Select(a => (int)a.AchievementTableId));
        mClient.ToWorldMap();

        mClient.ToTown();
        var account = mClient.Servers.Account;
        var first = account.StoryPcQuests[0];

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/StoryPcListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Story);
        Assert.Equal(first.Id, Player.Instance.GetCurrentStoryQuest(QuestType.STORY_PC).Id);
        mClient.TapWhenShown("PageQuestStory/StoryContent/RecyclingContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        Assert.Equal(account.StoryPcQuests[1].Id, Player.Instance.GetCurrentStoryQuest(QuestType.STORY_PC).Id);
        Assert.True(Player.Instance.GetStoryQuestData(QuestType.STORY_PC, first.Id).ReceiveReward);
        lock (account)
        {
            Assert.True(first.ReceiveReward);
            Assert.Same(account.StoryPcQuests[1], account.UserData.BasicInfo.CurrentStoryPcQuest);
        }
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.Back();

        // The missions: the account's first whose reward is not taken (the taken ones listed
        // last), open once its condition stage is cleared.
        mClient.TapWhenShown("SlideMenu/ScenarioListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Mission);
        var mission = ClientHost.Find("PageQuestMission/RecyclingContent/Slot0/BundleData").GetComponent<UIQuestMissionBundleData>();
        lock (account)
            Assert.Equal(account.QuestMissionDataMap.Values.First(m => !m.ReceiveReward).Id, mission.TableId);
        Assert.NotNull(ClientHost.Find("PageQuestMission/RecyclingContent/Slot0/BundleData/QuestConditionDescription"));
        mClient.Back();

        const int achievement = 800;
        Assert.True(Player.Instance.GetAchievementDataInfo(achievement).IsFinishCurrentStep());
        mClient.TapWhenShown("SlideMenu/QuestListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Main);
        mClient.Tap("PageQuestMain/AchievementTab/EventListener");
        mClient.TapWhenShown("PageQuestMain/AchievementContent/AchieveRecyclingContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        var info = Player.Instance.GetAchievementDataInfo(achievement);
        Assert.Equal(2, (int)info.CurrentStepCount);
        Assert.False(info.IsFinishCurrentStep());
        lock (account)
            Assert.Equal((int)info.CurrentAchieveQuestTableId, account.AchievementDataList.Single(a => a.Id == achievement).Step);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.ToWorldMap();
    }

    // Cash shop: the town's cash shop, its product, the buy page's buy button; the game
    // server makes an order and the billing stand-in answers unpaid: nothing is granted.
    [Fact]
    public void CashShopPurchaseStaysUnpaid()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        Dictionary<int, int> assets;
        lock (account)
            assets = new Dictionary<int, int>(account.PlayerAssetMap);
        int completions = Player.Instance.GetPcData().CashCompletionCount;

        mClient.Tap("PageTown/CashShopListener");
        mClient.WaitForTop(UIPageKind.Page_CashShop);
        mClient.TapWhenShown("PageCashShop/RecyclingContent/Slot0/BundleData/BundleData/Listener");
        mClient.WaitForTop(UIPageKind.Page_BuyShopItem);
        mClient.Tap("PageBuyShopItem/BuyButton/EventListener");
        mClient.RunUntil(() => ClientHost.Find("SystemDialog/PositiveListener") != null, "the purchase's failure dialog");

        string order;
        lock (account)
        {
            order = account.CashOrders.Last();
            Assert.Equal(assets, account.PlayerAssetMap);
        }
        Assert.Contains(order, RalleTixSDK.getInstance().PayOrders);
        Assert.False(SDKBinderManager.Instance.CurrentBinder.IsSucceedOrderNumber(order));
        Assert.Equal(completions, (int)Player.Instance.GetPcData().CashCompletionCount);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.Tap("SystemDialog/PositiveListener");
        mClient.ToWorldMap();
    }

    // Coin shop: from the cash shop to the coin shop, a product bought with gold; the gold
    // spent and the item given in the account and on the player.
    [Fact]
    public void CoinShopProductBoughtWithGold()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        mClient.Tap("PageTown/CashShopListener");
        mClient.WaitForTop(UIPageKind.Page_CashShop);
        mClient.Tap("PageCashShop/CoinShopListener");
        mClient.WaitForTop(UIPageKind.Page_CoinShop);
        mClient.TapWhenShown("PageCoinShop/RecyclingContent/Slot0/BundleData/BundleData/Listener");
        mClient.WaitForTop(UIPageKind.Page_BuyShopItem);

        AssertBought(() => mClient.Tap("PageBuyShopItem/BuyButton/EventListener"));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Gacha: the town's gacha shop, the draws of its hero tab bought with gold, the
    // multiple (the bundle's MultiBuy: 10 for 900) and the single (its Buy: 1 for 100), the heroes
    // drawn given in the account and on the player.
    [Fact]
    public void GachaDrawGivesItsHeroes()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        mClient.Tap("PageTown/GachaShopListener");
        mClient.WaitForTop(UIPageKind.Page_GachaShop);
        foreach (var (listener, cost, amount) in new[] { ("BuyListener", 900, 10), ("Buy/BuyListener", 100, 1) })
        {
            mClient.TapWhenShown("PageGachaShop/RubitGachaBundleData/" + listener);
            mClient.WaitForTop(UIPageKind.Page_BuyShopItem);

            var product = AssertBought(() => mClient.Tap("PageBuyShopItem/BuyButton/EventListener"));
            Assert.Equal((int)ShopCategoryType.GachaHero, (int)product["UICategory"]);
            Assert.Equal(new[] { cost, amount }, new[] { (int)product["CostAmount"], (int)product["RewardAmount"] });
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // The gacha's bonus boxes: a draw of its hero tab adds the points of its Shop_Bonus row
    // (SHOP_BONUS_POINT_HERO, one a hero drawn): the bar moves; the first box, open with its
    // points, gives its reward (OBJECT_BONUS_REWARD_1) for them, in the account too; the draws of
    // its equipment tab, multiple and single, give new equipment items and that tab's points
    // (Shop_Bonus 1); kept after a login.
    [Fact]
    public void GachaDrawsFillTheBonusBarAndItsBoxGivesItsReward()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var bonus = M2TableDB.Shop_Bonus.GetDataByID(2);
        int points = (int)M2TableDB.Item.GetDataByNAME(bonus.OBJECT_BONUS_POINT).ID;
        int reward = (int)M2TableDB.Item.GetDataByNAME(bonus.OBJECT_BONUS_REWARD_[0]).ID;
        int had = Player.Instance.GetAsset(points), items = Player.Instance.GetAsset(reward);
        mClient.ToTown();
        mClient.Tap("PageTown/GachaShopListener");
        mClient.WaitForTop(UIPageKind.Page_GachaShop);
        var page = M2.UI.GetCurrentAdditivePage<PageGachaShop>();
        mClient.TapWhenShown("PageGachaShop/RubitGachaBundleData/BuyListener");
        mClient.WaitForTop(UIPageKind.Page_BuyShopItem);
        int drawn = (int)AssertBought(() => mClient.Tap("PageBuyShopItem/BuyButton/EventListener"))["RewardAmount"];
        mClient.RunUntil(() => Player.Instance.GetAsset(points) == had + drawn, "the draw's bonus points");
        lock (account)
            Assert.Equal(had + drawn, account.PlayerAssetMap[points]);
        Assert.Equal((float)(had + drawn) / (int)bonus.OBJECT_BONUS_POINT_VALUE_[1], page.LuckyPointSlider.value, 3);

        // The first box (its points held: open), its reward's confirm: the points spent, the reward given.
        Assert.True(had + drawn >= (int)bonus.OBJECT_BONUS_POINT_VALUE_[0], "the first box closed");
        mClient.Tap("PageGachaShop/AccumulateRewards0/SlotPanel/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        int left = had + drawn - (int)bonus.OBJECT_BONUS_POINT_VALUE_[0], given = items + (int)bonus.OBJECT_BONUS_REWARD_VALUE_[0];
        mClient.RunUntil(() => Player.Instance.GetAsset(points) == left && Player.Instance.GetAsset(reward) == given, "the box's reward");
        lock (account)
        {
            Assert.Equal(left, account.PlayerAssetMap[points]);
            Assert.Equal(given, account.PlayerAssetMap[reward]);
        }
        mClient.RunUntil(() => System.Math.Abs(page.LuckyPointSlider.value - (float)left / (int)bonus.OBJECT_BONUS_POINT_VALUE_[1]) < 0.001f, "the bar after the box");

        // The equipment tab (Shop_Bonus 1): each draw, the multiple (10 for 900) and the single (1
        // for 100), gives its equipment for its price, new items of the account, and adds the row's
        // points, one an item drawn: its bar moves.
        var equipmentBonus = M2TableDB.Shop_Bonus.GetDataByID(1);
        int equipmentPoints = (int)M2TableDB.Item.GetDataByNAME(equipmentBonus.OBJECT_BONUS_POINT).ID;
        int hadEquipment = Player.Instance.GetAsset(equipmentPoints);
        long lastItem;
        lock (account)
            lastItem = account.EquipItemList.Max(i => i.ItemId);
        List<SytaVia.EquipItem> swords = new List<SytaVia.EquipItem>();
        mClient.Tap("PageGachaShop/EquipmentTab/EventListener");
        foreach (var (listener, cost, amount) in new[] { ("BuyListener", 900, 10), ("Buy/BuyListener", 100, 1) })
        {
            Dictionary<int, int> purchases, assets;
            lock (account)
            {
                purchases = new Dictionary<int, int>(account.Purchases);
                assets = new Dictionary<int, int>(account.PlayerAssetMap);
            }
            int before = swords.Count, costId;
            mClient.TapWhenShown("PageGachaShop/RubitGachaBundleData/" + listener);
            mClient.WaitForTop(UIPageKind.Page_BuyShopItem);
            mClient.Tap("PageBuyShopItem/BuyButton/EventListener");
            mClient.WaitForTop(UIPageKind.Page_RewardList);
            mClient.Tap("PageRewardList/ConfirmListener");
            lock (account)
            {
                var product = InfoServer.Product(ShopType.CoinShop, account.Purchases.Keys.Single(k => !purchases.ContainsKey(k) || purchases[k] != account.Purchases[k]));
                Assert.Equal((int)ShopCategoryType.GachaEquipment, (int)product["UICategory"]);
                Assert.Equal(new[] { cost, amount }, new[] { (int)product["CostAmount"], (int)product["RewardAmount"] });
                costId = (int)product["CostItemId"];
                Assert.Equal(assets[costId] - cost, account.PlayerAssetMap[costId]);
                swords = account.EquipItemList.Where(i => i.ItemId > lastItem).ToList();
                Assert.Equal(before + amount, swords.Count);
                Assert.All(swords, i => Assert.Equal((int)product["RewardId"], i.ItemTableId));
                Assert.Equal(hadEquipment + swords.Count, account.PlayerAssetMap[equipmentPoints]);
            }
            mClient.RunUntil(() => Player.Instance.GetAsset(equipmentPoints) == hadEquipment + swords.Count, "the equipment draw's bonus points");
            Assert.Equal(assets[costId] - cost, Player.Instance.GetAsset(costId));
            Assert.All(swords, i => Assert.NotNull(Player.Instance.GetEquipDataByEquipItemDbId(i.ItemId)));
            Assert.Equal((float)(hadEquipment + swords.Count) / (int)equipmentBonus.OBJECT_BONUS_POINT_VALUE_[1], page.LuckyPointSlider.value, 3);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        Assert.Equal(left, Player.Instance.GetAsset(points));
        Assert.Equal(given, Player.Instance.GetAsset(reward));
        Assert.Equal(hadEquipment + swords.Count, Player.Instance.GetAsset(equipmentPoints));
        Assert.All(swords, i => Assert.NotNull(Player.Instance.GetEquipDataByEquipItemDbId(i.ItemId)));

        // The account as the other tests know it: the drawn swords not held.
        lock (account)
            account.EquipItemList.RemoveAll(i => i.ItemId > lastItem);
        mClient.ToTheAccount(account);
    }

    // Membership: the town's goddess membership icon, the page showing the account's
    // membership time and the cards of the info server's package table; a card's purchase stays
    // unpaid and the membership unchanged.
    [Fact]
    public void GoddessMembershipShowsItsTimeAndItsCardStaysUnpaid()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;

        mClient.Tap("LobbyIconList/GoddessIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_GoddessMembership);
        System.DateTime expires;
        lock (account)
            expires = account.UserData.BasicInfo.GoddessExpireTime;
        Assert.Equal(expires, Player.Instance.GoddessExpireTime);
        var page = M2.UI.GetCurrentAdditivePage<PageGoddessMembership>();
        Assert.NotEmpty(page.WeekBuyButton.text);

        mClient.Tap("PageGoddessMembership/WeekBuyButtonListener");
        mClient.RunUntil(() => ClientHost.Find("SystemDialog/PositiveListener") != null, "the purchase's failure dialog");
        string order;
        lock (account)
        {
            order = account.CashOrders.Last();
            Assert.Equal(expires, account.UserData.BasicInfo.GoddessExpireTime);
        }
        Assert.Contains(order, RalleTixSDK.getInstance().PayOrders);
        Assert.False(SDKBinderManager.Instance.CurrentBinder.IsSucceedOrderNumber(order));
        Assert.Equal(expires, Player.Instance.GoddessExpireTime);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.Tap("SystemDialog/PositiveListener");
        mClient.ToWorldMap();
    }

    // Events: the slide menu's connection time reward, open from the info server's
    // connection time table; the reward the minutes connected reach taken, sent as the account's
    // reward mail, and the page shows it taken; the reward list closed, the mail is taken in the
    // mailbox's reward tab.
    [Fact]
    public void ConnectionTimeRewardTakenByMail()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int mails;
        lock (account)
            mails = account.MailList.Count;

        mClient.TapWhenShown("SlideMenu/EventOpenListener");
        mClient.TapWhenShown("SlideMenu/DailyTimeListener");
        mClient.WaitForTop(UIPageKind.Page_DailyTimeReward);
        mClient.TapWhenShown("PageDailyTimeReward/RecyclingContent/Slot0/RewardBundleData/SlotPos/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        // Its ribbon the reward's title, the mail's notice below it.
        Assert.Equal(M2Util.OutputString(M2StrID.PAGE_QUEST_TIME_TITLE, StringType.UI), M2.UI.GetCurrentAdditivePage<PageRewardList>().RibbonInfoLabel.text);

        MailData mail;
        lock (account)
        {
            Assert.Equal(1, account.ConnectRewardIndex);
            mail = account.MailList.Skip(mails).Single();
            Assert.Equal(MailPurpose.QusetConnectTimeReward, mail.Purpose);
            Assert.Equal(MailTabCategory.REWARD, mail.Category);
            Assert.Equal("ITEM_SOMETOOLS_800", M2TableDB.Item.GetDataByID(mail.ItemTableId).NAME);
        }
        Assert.Equal(1, (int)Player.Instance.TotalConnectLastRewardIndex);

        // The reward list closed unconfirmed: the mail waits in the mailbox's reward tab, where
        // its receive button takes it (its item given, in the account too; the mail out).
        int items = Player.Instance.GetAsset(mail.ItemTableId);
        mClient.Tap("PageRewardList/PAGE_WINDOW(Clone)/CloseListener");
        mClient.TapWhenShown("TopBar/MailListener");
        mClient.WaitForTop(UIPageKind.Page_MailBox_Main);
        mClient.TapWhenShown("PageMailBox/RewardTab/EventListener");
        mClient.RunUntil(() => Player.Instance.GetMailCategoryList(MailTabCategory.REWARD).Contains(mail.MailId), "the reward mail loaded");
        mClient.RunUntil(() => ClientHost.Find("Mail0/BundleData/ReceiveListener") != null, "the reward mail listed");
        mClient.Tap("Mail0/BundleData/ReceiveListener");
        mClient.RunUntil(() => Player.Instance.GetMailData(mail.MailId) == null, "the reward mail taken");
        Assert.Equal(items + mail.ItemAmount, Player.Instance.GetAsset(mail.ItemTableId));
        lock (account)
        {
            Assert.DoesNotContain(account.MailList, m => m.MailId == mail.MailId);
            Assert.Equal(items + mail.ItemAmount, account.PlayerAssetMap[mail.ItemTableId]);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    // Events paid for: the town's first payment icon shows the first purchase's rewards
    // and leads to the cash shop; the slide menu's 7-day cash charge shows the account's charges
    // (none: billing never pays), its day's reward button off: nothing given.
    [Fact]
    public void PaymentEventsShowTheirStateAndGiveNothingUnpaid()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        Dictionary<int, int> assets;
        int mails;
        lock (account)
        {
            assets = new Dictionary<int, int>(account.PlayerAssetMap);
            mails = account.MailList.Count;
        }

        mClient.Tap("LobbyIconList/FirstPaymentEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_FirstPaymentEvent);
        Assert.NotNull(ClientHost.Find("PageFirstPaymentEvent/RewardSlotsPos0/SLOT(Clone)"));
        mClient.Tap("PageFirstPaymentEvent/ChargeListener");
        mClient.WaitForTop(UIPageKind.Page_CashShop);
        mClient.Back();
        mClient.Back();

        mClient.TapWhenShown("SlideMenu/EventOpenListener");
        mClient.TapWhenShown("SlideMenu/Event7DayCashChargeListener");
        mClient.WaitForTop(UIPageKind.Page_Event7DayCashCharge);
        // Nothing charged: the day's receive button is off, a tap reaches nothing.
        mClient.RunUntil(() => ClientHost.Find("PageEvent7DayCashCharge/RewardContent/Slot0/BundleDatas0/ReceiveListener") != null, "the day's reward");
        Assert.False(ClientHost.Tap("PageEvent7DayCashCharge/RewardContent/Slot0/BundleDatas0/ReceiveListener"));
        EngineHost.RunFrames(1);

        Assert.Equal(UIPageKind.Page_Event7DayCashCharge, M2.UI.GetCurrentAdditivePageKind());
        lock (account)
        {
            Assert.Empty(account.Event7DayCashChargeMap);
            Assert.Equal(assets, account.PlayerAssetMap);
            Assert.Equal(mails, account.MailList.Count);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Random shop: the town's random shop icon (the account's goods until their end time,
    // the next RANDOM_SHOP_CYCLE hours), the page showing them; a good bought (its price in gold
    // spent, its item given, sold out after, in the account and on the player), then the shop reset
    // for its magic stones (RANDOM_SHOP_RESET_COST): new goods drawn.
    [Fact]
    public void RandomShopGoodBoughtThenReset()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;

        mClient.TapWhenShown("LobbyIconList/RandomShopIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_RandomShop);
        var page = M2.UI.GetCurrentAdditivePage<PageRandomShop>();
        RandomGoods goods;
        int gold, have, stones;
        lock (account)
        {
            Assert.Equal(account.RandomGoodsList.Select(g => g.Id), Player.Instance.RandomGoodsList.Select(g => g.Id));
            Assert.Equal(account.RandomGoodsEndUtcTime, Player.Instance.RandomGoodsEndTime);
            Assert.True(account.RandomGoodsEndUtcTime > System.DateTime.UtcNow);
            goods = account.RandomGoodsList.Single(g => g.Id == page.NormalGoodsList[0].Id);
            gold = account.PlayerAssetMap[800];
            account.PlayerAssetMap.TryGetValue(((RewardItem)goods.Reward).ItemTableId, out have);
            stones = account.PlayerAssetMap[7270];
        }
        var item = (RewardItem)goods.Reward;
        // The special good on sale: its sale mark the epic's (LEGEND's).
        Assert.Equal("BG_STORE_LEGEND", page.SaleMark.spriteName);

        mClient.TapWhenShown("PageRandomShop/RecyclingContent/Slot0/BundleDatas0/BuyListener");
        mClient.WaitForTop(UIPageKind.Page_Reward);
        mClient.Tap("PageReward/ItemInfo/BuyListener");
        mClient.RunUntil(() => Player.Instance.RandomGoodsList.Single(g => g.Id == goods.Id).Reward.SoldOut, "the good sold out");
        lock (account)
        {
            Assert.True(goods.Reward.SoldOut);
            Assert.Equal(gold - item.Price, account.PlayerAssetMap[800]);
            Assert.Equal(have + item.ItemAmount, account.PlayerAssetMap[item.ItemTableId]);
        }
        Assert.Equal(gold - item.Price, Player.Instance.GetAsset(800));
        Assert.Equal(have + item.ItemAmount, Player.Instance.GetAsset(item.ItemTableId));

        mClient.Tap("PageRandomShop/ResetListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueButtonOneGoodsPointButton/EventListener");
        mClient.RunUntil(() => Player.Instance.RandomGoodsList.All(g => g.Id > goods.Id), "the new goods");
        lock (account)
        {
            Assert.Equal(account.RandomGoodsList.Select(g => g.Id), Player.Instance.RandomGoodsList.Select(g => g.Id));
            Assert.Equal(stones - (int)M2SharedConfig.Instance.RANDOM_SHOP_RESET_COST, account.PlayerAssetMap[7270]);
        }
        Assert.Equal(stones - (int)M2SharedConfig.Instance.RANDOM_SHOP_RESET_COST, Player.Instance.GetAsset(7270));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Random shop: the second good of the list, on its own row, bought (its price in gold
    // spent, its item given, sold out, in the account and on the player).
    [Fact]
    public void RandomShopSecondGoodBought()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;

        mClient.TapWhenShown("LobbyIconList/RandomShopIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_RandomShop);
        var page = M2.UI.GetCurrentAdditivePage<PageRandomShop>();
        RandomGoods goods;
        int gold, have;
        lock (account)
        {
            goods = account.RandomGoodsList.Single(g => g.Id == page.NormalGoodsList[1].Id);
            gold = account.PlayerAssetMap[800];
            account.PlayerAssetMap.TryGetValue(((RewardItem)goods.Reward).ItemTableId, out have);
        }
        var item = (RewardItem)goods.Reward;

        mClient.TapWhenShown("PageRandomShop/RecyclingContent/Slot1/BundleDatas0/BuyListener");
        mClient.WaitForTop(UIPageKind.Page_Reward);
        mClient.Tap("PageReward/ItemInfo/BuyListener");
        mClient.RunUntil(() => Player.Instance.RandomGoodsList.Single(g => g.Id == goods.Id).Reward.SoldOut, "the good sold out");
        lock (account)
        {
            Assert.True(goods.Reward.SoldOut);
            Assert.Equal(gold - item.Price, account.PlayerAssetMap[800]);
            Assert.Equal(have + item.ItemAmount, account.PlayerAssetMap[item.ItemTableId]);
        }
        Assert.Equal(gold - item.Price, Player.Instance.GetAsset(800));
        Assert.Equal(have + item.ItemAmount, Player.Instance.GetAsset(item.ItemTableId));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Events: the first login of the day stamped the next day of the account's login bonus
    // (Login_Bonus row 800's first day, its reward given; the page opened on arrival in the town,
    // closed), and a day's reset since (a run across it) the next; the slide menu's monthly login
    // bonus shows the days stamped; a later login of the day stamps nothing (First false: nothing
    // to open).
    [Fact]
    public void LoginBonusStampedOnceADay()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var day = mClient.ToTheDaysStamp();
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int stamp, items;
        lock (account)
        {
            stamp = account.LoginBonusData.RewardId;
            items = account.PlayerAssetMap[801];
        }
        Assert.Null(Player.Instance.LoginBonusData);
        Assert.Equal(stamp, Player.Instance.LastLoginBonusData.RewardId);

        mClient.TapWhenShown("SlideMenu/EventOpenListener");
        mClient.TapWhenShown("SlideMenu/LoginMonthlyListener");
        mClient.WaitForTop(UIPageKind.Page_LoginBonus);
        var page = M2.UI.GetCurrentAdditivePage<PageLoginBonus>();
        lock (account)
        {
            Assert.Equal(account.LoginBonusData.Id, (int)page.TableId);
            Assert.Equal(account.LoginBonusData.RewardId - 1, (int)page.LastRewardIndex);
        }
        Assert.True(ClientHost.Find("PageLoginBonus/RecyclingContent/Slot0/BundleDatas0/ReceivedRoot") != null);
        mClient.ToWorldMap();

        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        lock (account)
        {
            Assert.Equal(stamp, account.LoginBonusData.RewardId);
            Assert.False(account.LoginBonusData.First);
            Assert.Equal(day, account.LoginBonusDay);
            Assert.Equal(items, account.PlayerAssetMap[801]);
        }
        Assert.Null(Player.Instance.LoginBonusData);
        Assert.Equal(stamp, Player.Instance.LastLoginBonusData.RewardId);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.ToWorldMap();
    }

    // Events: the first login of the day stamped the next day of the account's week login
    // bonus too (the info server's bonus of Login_Bonus_Week row 78000, day 1's reward given; its
    // page opened on arrival in the town, closed), and a day's reset since the next, as the
    // month's; the slide menu's weekly login bonus shows it.
    [Fact]
    public void LoginWeekBonusStampedWithTheDay()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTheDaysStamp();
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int stamp;
        lock (account)
        {
            Assert.Equal(78000, account.LoginBonusWeekData.Id);
            stamp = account.LoginBonusWeekData.RewardId;
            Assert.Equal((account.LoginBonusData.RewardId - 1) % 7 + 1, stamp);
            Assert.Equal(account.PlayerAssetMap[801], Player.Instance.GetAsset(801));
        }
        Assert.Null(Player.Instance.LoginBonusWeekData);
        Assert.Equal(stamp, Player.Instance.LastLoginBonusWeekData.RewardId);

        mClient.TapWhenShown("SlideMenu/EventOpenListener");
        mClient.TapWhenShown("SlideMenu/LoginWeeklyListener");
        mClient.WaitForTop(UIPageKind.Page_LoginWeekBonus);
        Assert.Equal("LOGIN_BONUS_WEEK_78000", ClientHost.Find("PageLoginWeekBonus/SubTitle").GetComponent<UILabel>().text);
        Assert.NotNull(ClientHost.Find("PageLoginWeekBonus/BonusBundles" + (stamp - 1) + "/ReceivedRoot"));
        Assert.Null(ClientHost.Find("PageLoginWeekBonus/BonusBundles" + stamp + "/ReceivedRoot"));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Guides: the town's contents guide, an open content's reward taken (gold, in the
    // account and on the player), and its button leads where the content is, the coin shop.
    [Fact]
    public void ContentsGuideRewardThenLeadsToItsContent()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        const int coinShopContent = 32;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[800];

        mClient.Tap("PageTown/ContentsMapListener");
        mClient.WaitForTop(UIPageKind.Page_ContentsGuide);
        mClient.TapWhenShown("PageContentsGuide/recyclingContents/Slot0/BundleData0/shortcutListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.ContentsGuide[coinShopContent].IsComplete);
            Assert.Equal(gold + 100, account.PlayerAssetMap[800]);
        }
        Assert.True(GContentLockHelper.IsContentsGuideReward(coinShopContent));
        Assert.Equal(gold + 100, Player.Instance.GetAsset(800));

        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.WaitForTop(UIPageKind.Page_CoinShop);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    /// <summary>
    /// The buy tap, then the reward list: the product bought once, its cost spent and its reward
    /// given, in the account and on the player.
    /// </summary>
    Dictionary<string, object> AssertBought(System.Action buy)
    {
        var account = mClient.Servers.Account;
        Dictionary<int, int> assets, purchases;
        lock (account)
        {
            assets = new Dictionary<int, int>(account.PlayerAssetMap);
            purchases = new Dictionary<int, int>(account.Purchases);
        }

        buy();
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");

        lock (account)
        {
            int id = account.Purchases.Keys.Single(k => !purchases.ContainsKey(k) || purchases[k] != account.Purchases[k]);
            var product = InfoServer.Product(ShopType.CoinShop, id);
            int cost = (int)product["CostItemId"], reward = (int)product["RewardId"];
            int had;
            assets.TryGetValue(reward, out had);
            Assert.Equal(assets[cost] - (int)product["CostAmount"], account.PlayerAssetMap[cost]);
            Assert.Equal(had + (int)product["RewardAmount"], account.PlayerAssetMap[reward]);
            Assert.Equal(account.PlayerAssetMap[cost], Player.Instance.GetAsset(cost));
            Assert.Equal(account.PlayerAssetMap[reward], Player.Instance.GetAsset(reward));
            return product;
        }
    }
}

// The rule the quest jobs rest on: a table's text names an enum member by any of the names that
// share its value (the story's STORY_PC is also MainStoryQuest, StoryMain, MAIN...), not only by
// the one its ToString gives.
public class EnumTextTests
{
    [Fact]
    public void EveryNameOfAMemberParses()
    {
        Assert.Equal(QuestType.STORY_PC, "STORY_PC".ToEnumFast(QuestType.END));
        Assert.Equal(QuestType.STORY_PC, "MAIN".ToEnumFast(QuestType.END));
        Assert.Equal(QuestType.STORY_TOWN, "STORY_TOWN".ToEnumFast(QuestType.END));
        Assert.Equal(QuestType.END, "NO_SUCH_TYPE".ToEnumFast(QuestType.END));
    }
}
