using System.Collections.Generic;
using System.Linq;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// More quests and events from the world map by a player's taps: a mission's
// and a day's quest's rewards, a scenario mission played, the random quests' refresh, the bingo event's board, quest, lines and
// rewards, the 7-day event's quests and sale, the event keys' refill.
[Collection("Client")]
public class EventJobTests
{
    const int Gold = 800;

    readonly ClientFixture mClient;

    public EventJobTests(ClientFixture client)
    {
        mClient = client;
    }

    // Missions: the town's slide menu, the missions' page, the reward of the account's done
    // mission taken (its Quest_Mission row's gold), in the account and on the player; the mission
    // shows it taken.
    [Fact]
    public void MissionRewardTaken()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[Gold];

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/ScenarioListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Mission);
        mClient.TapWhenShown("PageQuestMission/RecyclingContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.QuestMissionDataMap[1].ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.True(Player.Instance.GetQuestMissionData(1).ReceiveReward);
        mClient.Tap("PageRewardList/ConfirmListener");
        // Taken, it is listed last.
        mClient.RunUntil(() => ClientHost.Find("PageQuestMission/RecyclingContent/Slot" + M2.UI.GetCurrentAdditivePage<PageQuestMission>().List.FindIndex(m => m.Id == 1) + "/BundleData/Complete") != null, "the mission shown taken");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // The scenario mission (Quest_Mission 79000): its condition stage (STAGE_1_1) won from
    // the stage isle, then on the missions' page the mission started (CGStartScenarioQuestReqPacket),
    // its scenario played (Page_Scenario) to its end (CGCompleteScenarioQuestReqPacket: the mission
    // done, in the account too; its result page, which leads back to the missions), its reward
    // taken (its Quest_Mission row's gold), in the account and on the player.
    [Fact]
    public void ScenarioMissionPlayedAndRewarded()
    {
        const int mission = 79000;
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        int stageId = (int)M2TableDB.Stage.GetDataByNAME("STAGE_1_1").ID;
        int gold;
        long lastItem;
        System.DateTime apTime;
        lock (account)
        {
            gold = account.PlayerAssetMap[Gold];
            lastItem = account.EquipItemList.Max(i => i.ItemId);
            apTime = account.ApStandardTime;
        }

        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.Tap("PageWorldMap/SpotRootListener");
        mClient.TapWhenShown("SkyIsle_SpotSkyIsle/NamePanelListener");
        mClient.TapWhenShown("PageWorldMapNormalSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.TapWhenShown("PagePartySetting/AutoPartySetListener");
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result);
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/StageSelectListener") != null, "the result's buttons");
        mClient.ToWorldMap();
        Assert.True(Player.Instance.IsClearStage(stageId));

        mClient.ToTown();
        int clientGold = Player.Instance.GetAsset(Gold);
        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/ScenarioListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Mission);
        int row = M2.UI.GetCurrentAdditivePage<PageQuestMission>().List.FindIndex(m => m.Id == mission);
        mClient.TapWhenShown("PageQuestMission/RecyclingContent/Slot" + row + "/BundleData/ProgressListener");
        mClient.WaitForTop(UIPageKind.Page_Scenario);
        mClient.WaitForTop(UIPageKind.Page_BattleZone_Scenario_Result);
        lock (account)
            Assert.True(account.QuestMissionDataMap[mission].Complete);
        Assert.True(Player.Instance.GetQuestMissionData(mission).Complete);
        mClient.WaitForTop(UIPageKind.Page_Quest_Mission);
        row = M2.UI.GetCurrentAdditivePage<PageQuestMission>().List.FindIndex(m => m.Id == mission);
        mClient.TapWhenShown("PageQuestMission/RecyclingContent/Slot" + row + "/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        lock (account)
            Assert.True(account.QuestMissionDataMap[mission].ReceiveReward);
        Assert.True(Player.Instance.GetQuestMissionData(mission).ReceiveReward);
        Assert.Equal(clientGold + 100, Player.Instance.GetAsset(Gold));
        mClient.Tap("PageRewardList/ConfirmListener");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it: the stage uncleared, its first clear's sword not
        // won, the mission not played, the gold and AP as they were.
        lock (account)
        {
            account.StageHistoryList.RemoveAll(h => h.StageId == stageId);
            account.EquipItemList.RemoveAll(i => i.ItemId > lastItem);
            account.QuestMissionDataMap[mission].Complete = account.QuestMissionDataMap[mission].ReceiveReward = false;
            account.PlayerAssetMap[Gold] = gold;
            account.ApStandardTime = apTime;
        }
        mClient.ToTheAccount(account);
    }

    // The day's quests: the second done quest of the day (Quest 71000, on its own row: the
    // second while the first's reward waits) rewarded (its Quest row's gold), in the account and
    // on the player.
    [Fact]
    public void SecondDailyQuestRewardTaken()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[Gold];

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/QuestListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Main);
        int row = M2.UI.GetCurrentAdditivePage<PageQuestMain>().DailyContent.DailyQuestList.FindIndex(q => q.Id == 71000);
        mClient.TapWhenShown("PageQuestMain/DailyContent/RecyclingContent/Slot" + row + "/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.DailyQuestList.Single(q => q.Id == 71000).ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.True(Player.Instance.GetDailyQuestData(QuestType.DAILY_PC, 71000).ReceiveReward);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.ToWorldMap();
    }

    // The day's quests: the town's slide menu, the quest page's daily tab (the day's quests
    // asked for), the reward of the day's quest whose objective is met taken (its Quest row's gold),
    // in the account and on the player; the quest shows it taken.
    [Fact]
    public void DailyQuestRewardTaken()
    {
        mClient.ToTheDaysStamp();
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[Gold];
        // The town's quest tracker lists it, its reward waiting.
        mClient.RunUntil(() => M2.UI.GetCurrentPage<PageTown>().MiniQuestInfo.MiniQuestDataList.Exists(q => q.Id == 851), "the day's quest in the town's tracker");

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/QuestListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Main);
        mClient.TapWhenShown("PageQuestMain/DailyContent/RecyclingContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.DailyQuestList.Single(q => q.Id == 851).ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.True(Player.Instance.GetDailyQuestData(QuestType.DAILY_PC, 851).ReceiveReward);
        mClient.Tap("PageRewardList/ConfirmListener");

        // The random tab: the account's random quests listed; the done one's reward taken (its
        // Quest row's gold), the quest gone, in the account and on the player; a free refresh
        // counts one of the day's (QUEST_RANDOM_RENEW) and draws others in place of those not
        // done, in the account and on the player.
        int renew = M2SharedConfig.Instance.QUEST_RANDOM_RENEW, refreshed;
        List<int> held;
        lock (account)
        {
            refreshed = account.UserData.BasicInfo.RandomQuestRefreshCount;
            gold = account.PlayerAssetMap[Gold];
            held = account.RandomQuestList.Select(q => q.Id).ToList();
        }
        mClient.TapWhenShown("PageQuestMain/RandomTab/EventListener");
        var random = M2.UI.GetCurrentAdditivePage<PageQuestMain>().RandomContent;
        mClient.RunUntil(() => random.RandomQuestTableIdList.Count == held.Count, "the random quests listed");
        Assert.Equal(held, random.RandomQuestTableIdList.Select(q => q.Id));
        mClient.TapWhenShown("PageQuestMain/RandomContent/RecyclingContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        lock (account)
        {
            Assert.Equal(held.Skip(1), account.RandomQuestList.Select(q => q.Id));
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Null(Player.Instance.GetRandomQuestData(held[0]));
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        mClient.Tap("PageRewardList/ConfirmListener");

        mClient.TapWhenShown("PageQuestMain/RandomContent/FreeEventListener");
        mClient.RunUntil(() => Player.Instance.RandomQuestRefreshCount == refreshed + 1, "the free refresh counted");
        lock (account)
        {
            Assert.Equal(refreshed + 1, account.UserData.BasicInfo.RandomQuestRefreshCount);
            Assert.Empty(account.RandomQuestList.Select(q => q.Id).Intersect(held.Skip(1)));
            Assert.Equal(account.RandomQuestList.Select(q => q.Id), random.RandomQuestTableIdList.Select(q => q.Id));
        }
        Assert.Equal(string.Format("{0}/{1}", renew - refreshed - 1, renew), random.FreeRefresh.text);

        // The paid refresh's price: QUEST_RANDOM_MAX_RANK_COST magic stones (CASH), white where the
        // stones held are enough. Spent down to fewer (a player's who spent them), at a login: the
        // price red, the paid refresh refused by the client itself (no price page), nothing sent.
        const int Stone = 7270;
        int price = (int)M2SharedConfig.Instance.QUEST_RANDOM_MAX_RANK_COST, stones;
        Assert.Equal(price, (int)random.CostRefresh.GetValueAmount());
        Assert.Equal(Player.Instance.GetAsset(ItemCategory.CASH) >= price ? Color.white : Color.red, random.CostRefresh.GetValueLabel().color);
        lock (account)
        {
            stones = account.PlayerAssetMap[Stone];
            account.PlayerAssetMap[Stone] = price - 1;
            held = account.RandomQuestList.Select(q => q.Id).ToList();
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        mClient.ToTown();
        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/QuestListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Main);
        mClient.TapWhenShown("PageQuestMain/RandomTab/EventListener");
        random = M2.UI.GetCurrentAdditivePage<PageQuestMain>().RandomContent;
        mClient.RunUntil(() => random.RandomQuestTableIdList.Count == held.Count, "the random quests listed");
        Assert.Equal(Color.red, random.CostRefresh.GetValueLabel().color);
        mClient.Tap("PageQuestMain/RandomContent/CostEventListener");
        EngineHost.RunFrames(30);
        Assert.Equal(UIPageKind.Page_Quest_Main, M2.UI.GetCurrentAdditivePageKind());
        lock (account)
        {
            Assert.Equal(held, account.RandomQuestList.Select(q => q.Id));
            Assert.Equal(price - 1, account.PlayerAssetMap[Stone]);
            // The stones as they were, at a login.
            account.PlayerAssetMap[Stone] = stones;
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // The accumulate box: the random tab's bar counts the random quests done (the
    // account's box of Quest_Accumulate row 78000, RANDOM; its first box at one); the box received:
    // its reward sent as a reward mail, the box kept as received, in the account and on the player;
    // the reward list's confirmation reads the mail.
    [Fact]
    public void QuestAccumulateBoxReceivedByMail()
    {
        const int Box = 78000;
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        long lastMail;
        lock (account)
        {
            Assert.Equal(1, account.QuestAccumulateDataMap[Box].ObjectiveCount);
            Assert.Equal(0, account.QuestAccumulateDataMap[Box].LastReceivedCount);
            lastMail = account.MailList.Max(m => m.MailId);
        }

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/QuestListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Main);
        mClient.TapWhenShown("PageQuestMain/RandomTab/EventListener");
        mClient.TapWhenShown("PageQuestMain/RandomContent/QuestAccumulateInfo/QuestAccumulateRewards0/SlotPanel/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        MailData mail;
        lock (account)
        {
            Assert.Equal(1, account.QuestAccumulateDataMap[Box].LastReceivedCount);
            mail = account.MailList.Single(m => m.MailId > lastMail);
            Assert.Equal(MailTabCategory.REWARD, mail.Category);
            Assert.Equal(Gold, mail.ItemTableId);
            Assert.Equal(100, mail.ItemAmount);
        }
        Assert.Equal(1, (int)Player.Instance.GetQuestAccumulateData(QuestType.RANDOM, QuestSubType.NONE).LastReceivedIndex);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.RunUntil(() => { lock (account) return !account.MailList.Contains(mail); }, "the reward mail read");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        // The box not received, as the account started.
        lock (account)
            account.QuestAccumulateDataMap[Box].LastReceivedCount = 0;
        mClient.ToWorldMap();
    }

    // Bingo event: the town's bingo icon (the info server's bingo table runs an event), the
    // page showing the account's board and the event's period; its quest tab, the reward of the
    // quest whose objective is met taken (gold, in the account and on the player).
    [Fact]
    public void BingoEventShowsItsBoardAndGivesItsQuestReward()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[Gold];

        mClient.TapWhenShown("LobbyIconList/BingoEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_BingoEvent);
        mClient.RunUntil(() => Player.Instance.BingoDataList.Count > 0 && Player.Instance.GetDailyQuestCount(QuestType.BINGO) > 0, "the bingo board and quests");
        lock (account)
            Assert.Equal(account.BinogDataList.Select(b => b.Value), Player.Instance.BingoDataList.Select(b => b.Value));
        Assert.Equal(InfoServerBingoId(), Player.Instance.BingoEventId);
        var page = M2.UI.GetCurrentAdditivePage<PageBingoEvent>();
        Assert.NotEmpty(page.BingoEventPeriodLabel.text);

        mClient.Tap("PageBingoEvent/Tabs1/EventListener");
        mClient.TapWhenShown("PageBingoEvent/BingoQuest/RecyclingContent/Slot0/BundleData/RecieveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.BingoQuestList.Single(q => q.Id == 850).ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.ToWorldMap();
    }

    // Bingo marking: on the bingo page, the pick button (the account's pick tickets, one
    // pick's worth) turns the board to picking, and the number tapped on it, the last of the first
    // row, is marked, the tickets spent, in the account and on the player: the row is a line done.
    // Its line reward (the event's LineRewardItem ROW1) and the accumulated reward of one line (its
    // BingoRewardItem 1) are taken, kept; a random ticket marks a number of those left.
    [Fact]
    public void BingoNumberPickedCompletesALineAndItsRewards()
    {
        const int PickTicket = 851, RandomTicket = 850;
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        var bingo = M2Servers.InfoServer.BingoEvents[0];

        mClient.TapWhenShown("LobbyIconList/BingoEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_BingoEvent);
        mClient.RunUntil(() => Player.Instance.BingoDataList.Count == 9 && Player.Instance.GetAsset(PickTicket) == 5, "the board and the pick tickets");
        var table = M2.UI.GetCurrentAdditivePage<PageBingoEvent>().BingoTable;
        mClient.Tap("PageBingoEvent/BingoPickButton/EventListener");
        Assert.Equal(UIBingoEventTable.TableMode.PICK, table.CurrentTableMode);
        int value = table.Table[2].Value;
        mClient.Tap("PageBingoEvent/BingoTable/Cell2/BingoPickListener");
        mClient.RunUntil(() => table.Table[2].CurrentCellMode == UIBingoEventCellBundleData.Mode.LINE && !NotifyMgr.Instance.IsShow(NotifyType.CUTSCENE), "the number marked, its line done");

        lock (account)
        {
            Assert.True(account.BinogDataList.Single(b => b.Value == value).Check);
            Assert.Equal(0, account.PlayerAssetMap[PickTicket]);
        }
        Assert.True(Player.Instance.BingoDataList.Single(b => b.Value == value).Check);
        Assert.Equal(0, Player.Instance.GetAsset(PickTicket));
        Assert.Equal(new[] { BingoLineType.ROW1 }, Player.Instance.CompleteBingoLineSet);

        // The line's reward, then the accumulated one: each given (gold, tools) and kept taken.
        int gold = Player.Instance.GetAsset(Gold), tools = Player.Instance.GetAsset(801);
        mClient.TapWhenShown("PageBingoEvent/BingoTable/RowRewards0/EventListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.TapWhenShown("PageBingoEvent/BingoAccReward/SlotLayout/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        Assert.Contains(BingoLineType.ROW1, Player.Instance.BingoLineRewardCompleteSet);
        Assert.Contains(1, Player.Instance.BingoAccumulateRewardCompleteSet);
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.Equal(tools + 1, Player.Instance.GetAsset(801));
        lock (account)
        {
            Assert.Contains(new KeyValuePair<BingoRewardType, int>(BingoRewardType.LINE, (int)BingoLineType.ROW1), account.CompleteBingoRewardSet);
            Assert.Contains(new KeyValuePair<BingoRewardType, int>(BingoRewardType.ACCUMULATE, 1), account.CompleteBingoRewardSet);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
            Assert.Equal(tools + 1, account.PlayerAssetMap[801]);
        }

        // The random ticket: a number not marked yet marked, the ticket spent.
        var open = Player.Instance.BingoDataList.Where(b => !b.Check).Select(b => b.Value).ToList();
        mClient.TapWhenShown("PageBingoEvent/BingoRandomButton/EventListener");
        mClient.RunUntil(() => Player.Instance.BingoDataList.Count(b => b.Check) == 4 && !NotifyMgr.Instance.IsShow(NotifyType.CUTSCENE), "a random number marked");
        int random = Player.Instance.BingoDataList.Single(b => b.Check && open.Contains(b.Value)).Value;
        lock (account)
        {
            Assert.True(account.BinogDataList.Single(b => b.Value == random).Check);
            Assert.Equal(0, account.PlayerAssetMap[RandomTicket]);
        }
        Assert.Equal(0, Player.Instance.GetAsset(RandomTicket));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        // The board marked and the tickets as the account starts, for the other tests.
        foreach (int marked in new[] { value, random })
        {
            lock (account)
                account.BinogDataList.Single(b => b.Value == marked).Check = false;
            Player.Instance.BingoDataList.Single(b => b.Value == marked).Check = false;
        }
        lock (account)
        {
            account.PlayerAssetMap[PickTicket] = 5;
            account.PlayerAssetMap[RandomTicket] = 1;
        }
        Player.Instance.SetAsset(PickTicket, 5);
        Player.Instance.SetAsset(RandomTicket, 1);
        Player.Instance.SetBingoLineCompleteList(new HashSet<BingoLineType>());
        mClient.ToWorldMap();
    }

    // The 7-day event (its town icon): day 1's tab (the page opens on the character's
    // day), its quest done, its reward taken (its Quest row's gold) and kept; the day's sale tab
    // (the account's goods of the day), its good bought for its magic stones (CASH): the item
    // given, sold out, in the account and on the player; day 2's tab, its quest (the account's,
    // not done).
    [Fact]
    public void Event7DayQuestRewardAndSaleBought()
    {
        const int Stone = 7270, SkillStone = 650, DayTwoQuest = 55112;
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold, stones, skillStones;
        lock (account)
        {
            gold = account.PlayerAssetMap[Gold];
            stones = account.PlayerAssetMap[Stone];
            skillStones = account.PlayerAssetMap[SkillStone];
        }

        mClient.TapWhenShown("LobbyIconList/Quest7DayEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_Quest7DayEvent);
        mClient.TapWhenShown("PageQuest7DayEvent/DayTabs0/EventListener");
        mClient.TapWhenShown("PageQuest7DayEvent/QuestInfo/QuestContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        lock (account)
        {
            Assert.True(account.EventQuestMap[9800].ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.True(Player.Instance.GetQuestEventData(9800).ReceiveReward);
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        mClient.Tap("PageRewardList/ConfirmListener");

        mClient.TapWhenShown("PageQuest7DayEvent/SaleItemTab/EventListener");
        mClient.TapWhenShown("PageQuest7DayEvent/SaleItemInfo/BuyListener");
        mClient.WaitForTop(UIPageKind.Page_Reward);
        mClient.Tap("PageReward/ItemInfo/BuyListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        Event7DaysShopItem goods;
        lock (account)
        {
            goods = account.ShopItemList.Single(g => g.Day == 1);
            Assert.True(goods.Reward.SoldOut);
            Assert.Equal(stones - goods.Reward.Price, account.PlayerAssetMap[Stone]);
            Assert.Equal(skillStones + ((RewardItem)goods.Reward).ItemAmount, account.PlayerAssetMap[SkillStone]);
        }
        Assert.True(Player.Instance.Quest7DayEventShopItemList.Single(g => g.Day == 1).Reward.SoldOut);
        Assert.Equal(stones - goods.Reward.Price, Player.Instance.GetAsset(Stone));
        Assert.Equal(skillStones + ((RewardItem)goods.Reward).ItemAmount, Player.Instance.GetAsset(SkillStone));
        mClient.Tap("PageRewardList/ConfirmListener");

        mClient.TapWhenShown("PageQuest7DayEvent/DayTabs1/EventListener");
        mClient.TapWhenShown("PageQuest7DayEvent/QuestTab1/EventListener");
        var quest = ClientHost.Find("PageQuest7DayEvent/QuestInfo/QuestContent/Slot0/BundleData").GetComponent<UIQuest7DayEventBundleData>();
        mClient.RunUntil(() => quest.QuestData.Id == DayTwoQuest, "day 2's quest");
        Assert.False(quest.QuestData.Complete);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Event keys: the epic hero stage's party setting shows its key on the top bar (one left
    // since last week, of Event_Key MAX_COUNT 3); past the week's refill (EVENT_KEY_WEEK_REFILL) its
    // regen label asks for the reset time: the keys refilled and the next week's reset time kept, in
    // the account (UTC) and on the player (the server's local time, GMT+9, as the label reads it):
    // Monday 03:00 of the server's day. With one key left again, the label tells the time to it.
    [Fact]
    public void EventKeysRefilledPastTheirReset()
    {
        const int Key = 452;
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;

        mClient.TapWhenShown("LobbyIconList/EpicHeroEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_EpicHeroEvent);
        mClient.TapWhenShown("PageEpicHeroEvent/EnterStageListener");
        mClient.RunUntil(() => M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_EpicHeroSpotInfo), "the epic hero spot's info");
        mClient.TapWhenShown("PageWorldMapEpicHeroSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.RunUntil(() => Player.Instance.GetEventKeyData(Key).CurrentCount == 3, "the keys refilled");
        var local = System.DateTime.UtcNow.AddHours(9);
        var refill = local.Date.AddHours(3);
        while (refill <= local || refill.DayOfWeek != System.DayOfWeek.Monday)
            refill = refill.AddDays(1);
        lock (account)
        {
            Assert.Equal(3, account.RechargeAssetMap[Key].Amount);
            Assert.Equal(refill.AddHours(-9), account.ResetTimeMap[ResetTimeCountType.EVENT_KEY_WEEK_REFILL]);
            Assert.Equal(refill, Player.Instance.GetResetTimeCount(ResetTimeCountType.EVENT_KEY_WEEK_REFILL));
        }
        Assert.Equal(3, Player.Instance.GetEventKeyData(Key).CurrentMaxCount);

        // The keys put back as the account started (one left), the party setting again: its top
        // bar's label counts down to the refill (no request for it before).
        lock (account)
            account.RechargeAssetMap[Key].Amount = 1;
        Player.Instance.UpdateEventKeyInfo(Key, new RechargeAsset { Amount = 1, UtcTime = System.DateTime.UtcNow });
        mClient.Back();
        mClient.TapWhenShown("PageWorldMapEpicHeroSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.RunUntil(() =>
        {
            var left = refill - System.DateTime.UtcNow.AddHours(9);
            return PageSystem.Instance.TopBar.CostInfo.UserAPRegenLeftTimeLabel.text == (left.Days > 0 ? string.Format("[b]{0}:{1:00}:{2:00}[/b]", left.Days, left.Hours, left.Minutes)
                : left.Hours > 0 ? string.Format("[b]{0}:{1:00}:{2:00}[/b]", left.Hours, left.Minutes, left.Seconds) : string.Format("[b]{0}:{1:00}[/b]", left.Minutes, left.Seconds));
        }, "the time to the refill");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    static int InfoServerBingoId()
    {
        return (int)M2Servers.InfoServer.BingoEvents[0]["Id"];
    }
}
