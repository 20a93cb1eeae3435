using System.Linq;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The trips out of the town, each by a player's taps from the
// world map: a land's harvest (and at once for magic stones), an emptied land dismantled, a land's
// ask for its guild's help and a land given up, the account's land event from the friends' help
// list, a dispatch team back with its reward (an empty party refused, a team of heroes sent out,
// called back, sent again and back at once for magic stones), a visit to another player's town (its
// buildings) and the way home, the outpost's channel change and its quest NPC's page (the quest's
// reward, the faction board's, the paid reset). The outpost's way in is HubTests'
// OutpostListenerOpensTheOutpostsTownPage.
[Collection("Client")]
public class TownTripJobTests
{
    readonly ClientFixture mClient;

    public TownTripJobTests(ClientFixture client)
    {
        mClient = client;
    }

    /// <summary>Back from the lands, what is on top closed: the town's map, then the world map.</summary>
    void FromLands()
    {
        mClient.RunUntil(() =>
        {
            if (M2.UI.GetAdditivePageCount() > 0)
                mClient.Back();
            return M2.UI.GetAdditivePageCount() == 0 && WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot
                   && !WorldMapController.Instance.IsCameraMoving && !CutSceneMgr.Instance.IsShowCutScene;
        }, "the lands' view");
        mClient.Back();
        mClient.WaitForPage(UIPageKind.Page_TownMap_Main);
        mClient.ToWorldMap();
    }

    /// <summary>
    /// A tap on a land's isle as a player makes it: the isles share a path, so by the number that
    /// screen gives its isle (in the order the isles stand in the world map).
    /// </summary>
    void TapLand(int landIndex)
    {
        GameObject listener = null;
        mClient.RunUntil(() => WorldMapController.Instance.LandDic.ContainsKey(landIndex)
                               && (listener = WorldMapController.Instance.LandDic[landIndex].SkyIsleInfo.SubListener.gameObject).activeInHierarchy
                               && UICamera.Touchable(listener), "land " + landIndex + "'s isle");
        string path = Enumerable.Range(0, 8).Select(n => "SkyIsle_LandSkyIsle/SubListener #" + n).First(p => ClientHost.Find(p) == listener);
        mClient.Tap(path);
    }

    // The first land's ready batch harvested by a tap on its isle; its next batch, not
    // ready, harvested at once from the land's info for the magic stones it asks (the Land row's
    // MAGICSTONE_COST by the part of its COOL_TIME left), in the account too.
    [Fact]
    public void LandHarvestGivesOneBatchOfItsProduct()
    {
        mClient.ToLands();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var land = account.LandDataList.Single(l => l.LandIndex == 0);
        var row = M2TableDB.Land.GetDataByID(land.TableId);
        int item = M2TableDB.Item.GetDataByNAME(row.PRODUCE_ITEM1).ID, have = account.PlayerAssetMap[item], produce = land.CurrProduce;
        int stones = account.PlayerAssetMap[7270], shown = Player.Instance.GetAsset(ItemCategory.CASH);

        // The land's batch is ready: a tap harvests it.
        mClient.TapWhenShown("SkyIsle_LandSkyIsle/SubListener");
        mClient.RunUntil(() => Player.Instance.GetLandData(land.LandIndex).RemainProduce != produce, "the harvest");

        Assert.Equal(produce - row.PRODUCE_AMOUNT1, land.CurrProduce);
        Assert.Equal(land.CurrProduce, Player.Instance.GetLandData(land.LandIndex).RemainProduce);
        Assert.Equal(have + row.PRODUCE_AMOUNT1, account.PlayerAssetMap[item]);
        Assert.Equal(have + row.PRODUCE_AMOUNT1, Player.Instance.GetAsset(item));
        // The next batch isn't ready: a tap shows the land's info, its instant harvest's price the
        // whole MAGICSTONE_COST (the batch's COOL_TIME just begun).
        mClient.Tap("SkyIsle_LandSkyIsle/SubListener");
        mClient.WaitForTop(UIPageKind.Page_LandInfo);
        mClient.RunUntil(() => ClientHost.Find("PageLandInfo/GoodsPointButton/EventListener") is GameObject button && UICamera.Touchable(button), "the instant harvest offered");
        Assert.Equal((int)row.MAGICSTONE_COST, (int)M2.UI.GetCurrentAdditivePage<PageLandInfo>().GoodsPointButton.Point.GetValueAmount());
        mClient.Tap("PageLandInfo/GoodsPointButton/EventListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueButtonOneGoodsPointButton/EventListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        Assert.Equal(produce - 2 * row.PRODUCE_AMOUNT1, land.CurrProduce);
        Assert.Equal(land.CurrProduce, Player.Instance.GetLandData(land.LandIndex).RemainProduce);
        Assert.Equal(have + 2 * row.PRODUCE_AMOUNT1, account.PlayerAssetMap[item]);
        Assert.Equal(stones - (int)row.MAGICSTONE_COST, account.PlayerAssetMap[7270]);
        Assert.Equal(shown - (int)row.MAGICSTONE_COST, Player.Instance.GetAsset(ItemCategory.CASH));
        Assert.True(land.ProduceFinishTime > System.DateTime.UtcNow);
        mClient.Tap("PageRewardList/ConfirmListener");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        FromLands();
    }

    // Dismantle: the third land's last batch harvested by a tap on its isle: the land is
    // empty, and the dialog that offers to dismantle it, confirmed, dismantles it: its reward (the
    // item its Land row's DISASSEMBLE_REWARD_ICON shows) given, the land gone, in the account too;
    // its slot drawn empty.
    [Fact]
    public void EmptiedLandIsDismantledForItsReward()
    {
        mClient.ToLands();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var land = account.LandDataList.Single(l => l.LandIndex == 2);
        var row = M2TableDB.Land.GetDataByID(land.TableId);
        int reward = M2TableDB.Item.GetDataByNAME("MAGICSTONE_7270").ID, stones = account.PlayerAssetMap[reward], shown = Player.Instance.GetAsset(ItemCategory.CASH);
        Assert.Equal(row.DISASSEMBLE_REWARD_ICON, M2TableDB.Item.GetDataByID(reward).ICON);

        TapLand(2);
        mClient.RunUntil(() => Player.Instance.GetLandData(2).RemainProduce == 0, "the last batch harvested");
        Assert.Equal(0, land.CurrProduce);
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.WaitForTop(UIPageKind.Page_Reward);
        Assert.DoesNotContain(land, account.LandDataList);
        Assert.False(Player.Instance.HasLand(2));
        Assert.Equal(stones + 1, account.PlayerAssetMap[reward]);
        Assert.Equal(shown + 1, Player.Instance.GetAsset(ItemCategory.CASH));
        Assert.False(WorldMapController.Instance.LandDic[2].HasData());
        mClient.Tap("PageReward/ItemInfo/ConfirmListener");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        FromLands();
    }

    // Help, give up: the fourth land's info (its batch growing): its ask for the guild's
    // help, which the login offers for today, sent and kept (the land asks no more today); then the
    // land given up (confirmed): gone, in the account too, its slot drawn empty.
    [Fact]
    public void LandAsksForHelpAndIsGivenUp()
    {
        mClient.ToLands();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var land = account.LandDataList.Single(l => l.LandIndex == 3);

        TapLand(3);
        mClient.WaitForTop(UIPageKind.Page_LandInfo);
        Assert.True(Player.Instance.GetLandData(3).IsCanAskHelp);
        mClient.Tap("PageLandInfo/HelpRequestListener");
        mClient.RunUntil(() => !Player.Instance.GetLandData(3).IsCanAskHelp, "the help asked");
        Assert.True(account.LandHelpAskTimes.ContainsKey(3));

        mClient.Tap("PageLandInfo/GiveUpListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => !Player.Instance.HasLand(3), "the land given up");
        Assert.DoesNotContain(land, account.LandDataList);
        mClient.RunUntil(() => WorldMapController.Instance.LandDic.ContainsKey(3) && !WorldMapController.Instance.LandDic[3].HasData(), "the empty slot");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        FromLands();
    }

    // The friends' help list: the friend page's help tab lists the account's own land
    // event; its row's button loads it (with its owner, the character) to its party setting.
    [Fact]
    public void OwnLandEventIsFoughtFromTheFriendsHelpList()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var landEvent = account.LandEvent;

        mClient.Tap("PageTown/FriendListener");
        mClient.WaitForTop(UIPageKind.Page_Friend_Main);
        mClient.Tap("PageFriend/HelpTab/EventListener");
        mClient.TapWhenShown("HelpContent/Help0/BundleData/GoodsPoint/EventListener");
        var row = ClientHost.Find("HelpContent/Help0/BundleData").GetComponent<UILandEventHelpBundleData>();
        Assert.Equal(account.PcId, row.LandOwnerId);
        Assert.Equal(landEvent.Sequence, row.LandEventSequence);
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var page = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.LANDEVENT, page.mStageType);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2TableDB.Land.GetDataByID(landEvent.TableId).STAGE).ID, page.StageId);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    [Fact]
    public void DispatchTeamBackBringsItsRewardAndATeamOfHeroesIsSentOut()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var team = account.PlayerDispatchData.DispatchProgressInfoList.Single(t => t.Index == 0);
        var hero = account.NpcClassDataList.Single(n => n.Id == team.NpcDbIdList[0]);
        int gold = account.PlayerAssetMap[800], exp = hero.Exp;

        mClient.Tap("PageTown/DispatchListener");
        mClient.WaitForTop(UIPageKind.Page_Dispatch_Main);
        Assert.Contains(hero.Id, Player.Instance.GetFindTeamDispatchNpcList(0));
        // The team is back: its land offers the reward.
        mClient.TapWhenShown("LandRecycling/Land0/DispatchLandBundleData/GetDispatchListenter");
        mClient.WaitForTop(UIPageKind.Page_Dispatch_Reward);

        // The team is free, its hero back with the land's exp, the reward (RUBIT_01) given.
        Assert.Empty(Player.Instance.GetFindTeamDispatchNpcList(0));
        Assert.Contains(GDispatchHelper.DispatchCompleteList, npc => npc.Id == hero.Id);
        Assert.DoesNotContain(team, account.PlayerDispatchData.DispatchProgressInfoList);
        Assert.Equal(exp + (int)M2TableDB.Dispatch.GetDataByID(team.DispatchId).EXP_[0], hero.Exp);
        Assert.Equal(hero.Exp, (int)Player.Instance.GetNpcClassData(hero.Id).Exp);
        Assert.Equal(gold + 1, account.PlayerAssetMap[800]);
        Assert.Equal(gold + 1, Player.Instance.GetAsset(800));

        // The free team to be sent to the land again: its ready button, the party setting with the
        // dispatch's info slots (its heroes, its guild members' heroes, its reward); an empty party
        // is refused by the client's own check, nothing sent.
        mClient.Tap("PageDispatchReward/OKListener");
        mClient.WaitForTop(UIPageKind.Page_Dispatch_Main);
        mClient.TapWhenShown("LandRecycling/Land0/DispatchLandBundleData/ReadyDispatchListenter");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var partySetting = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.NotNull(partySetting.GetInfoSlot<UIPartySettingNpcDispatchInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH));
        Assert.NotNull(partySetting.GetInfoSlot<UIPartySettingGuildDispatchInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH));
        Assert.Equal(2, partySetting.GetInfoSlot<UIPartySettingDispatchRewardSlot>(PagePartySetting.INFO_SLOT_TYPE.DISPATCH_REWARD).DispatchRewardItemList.Count);
        mClient.Tap("PagePartySetting/DispatchStartListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        Assert.Equal(UIPageKind.Page_PartySetting, M2.UI.GetCurrentAdditivePageKind());
        Assert.Empty(account.PlayerDispatchData.DispatchProgressInfoList);
        Assert.Empty(Player.Instance.GetFindTeamDispatchNpcList(0));

        // The auto party (the account's heroes, one of each hero group), then the start: the team
        // out on the land until the Dispatch row's DISPATCH_TIME from now, in the account too; the
        // land's row shows it out (its cancel and instant completion).
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        var heroes = partySetting.GetInfoSlot<UIPartySettingNpcDispatchInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH).InfoSelectList.Where(id => id > 0).ToList();
        Assert.NotEmpty(heroes);
        Assert.Equal(heroes.Count, heroes.Select(id => M2TableDB.NPC_Class.GetDataByID(account.NpcClassDataList.Single(n => n.Id == id).ClassId).BREAK_LIMIT_GROUP).Distinct().Count());
        var sent = System.DateTime.UtcNow;
        mClient.Tap("PagePartySetting/DispatchStartListener");
        mClient.WaitForTop(UIPageKind.Page_Dispatch_Main);
        var sentTeam = account.PlayerDispatchData.DispatchProgressInfoList.Single();
        Assert.Equal(0, sentTeam.Index);
        Assert.Equal(team.DispatchId, sentTeam.DispatchId);
        Assert.Equal(heroes, sentTeam.NpcDbIdList);
        var time = System.TimeSpan.FromMinutes((int)M2TableDB.Dispatch.GetDataByID(team.DispatchId).DISPATCH_TIME);
        Assert.InRange(sentTeam.UtcEndTime, sent + time, System.DateTime.UtcNow + time);
        Assert.Equal(heroes.OrderBy(id => id), Player.Instance.GetFindTeamDispatchNpcList(0).OrderBy(id => id));
        mClient.TapWhenShown("LandRecycling/Land0/DispatchLandBundleData/CancelDispatchListenter");
        Assert.Null(ClientHost.Find("LandRecycling/Land0/DispatchLandBundleData/ReadyDispatchListenter"));

        // Called back (the land's cancel, confirmed): the team free, in the account too.
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => Player.Instance.GetFindTeamDispatchNpcList(0).Count == 0, "the team called back");
        Assert.Empty(account.PlayerDispatchData.DispatchProgressInfoList);

        // Sent again and back at once (the land's complete button, confirmed) for the magic
        // stones its time left asks (BUILDING_TIME_COST minutes a stone): its reward page, the team
        // free, in the account too.
        int stones = account.PlayerAssetMap[7270], shown = Player.Instance.GetAsset(ItemCategory.CASH);
        mClient.TapWhenShown("LandRecycling/Land0/DispatchLandBundleData/ReadyDispatchListenter");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/DispatchStartListener");
        mClient.WaitForTop(UIPageKind.Page_Dispatch_Main);
        Assert.Single(account.PlayerDispatchData.DispatchProgressInfoList);
        int price = (int)System.Math.Ceiling(time.TotalMinutes / (int)M2SharedConfig.Instance.BUILDING_TIME_COST);
        mClient.TapWhenShown("LandRecycling/Land0/DispatchLandBundleData/CompleteDispatchListenter");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueGoodsPointButton/EventListener");
        mClient.WaitForTop(UIPageKind.Page_Dispatch_Reward);
        Assert.Empty(account.PlayerDispatchData.DispatchProgressInfoList);
        Assert.Empty(Player.Instance.GetFindTeamDispatchNpcList(0));
        Assert.Equal(stones - price, account.PlayerAssetMap[7270]);
        Assert.Equal(shown - price, Player.Instance.GetAsset(ItemCategory.CASH));
        mClient.Tap("PageDispatchReward/OKListener");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Channels: in the outpost, its move page (the town page's outpost button) asks for a
    // channel that the stand-in doesn't run: refused (the client's dialog of the channels there
    // are), the character still online in its channel, in the account too.
    [Fact]
    public void OutpostChannelNotRunIsRefused()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        mClient.Tap("PageWorldMap/OutpostListener");
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && WorldMgr.Instance.CurrentTownType == TownType.Outpost
                               && OutpostController.Instance.CurrentLoginState == OutpostController.LoginState.Online, "online in the outpost");
        long channel = account.OutpostChannel;

        mClient.Tap("PageTown/MoveOutpostListener");
        mClient.WaitForTop(UIPageKind.Page_MoveOutpost);
        mClient.Type("PageMoveOutpost/ChannelInput", (channel + 1).ToString());
        mClient.Tap("PageMoveOutpost/ConfirmListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        Assert.Equal(channel, account.OutpostChannel);
        Assert.Equal(channel, OutpostController.Instance.OutpostChannel);
        Assert.Equal(OutpostController.LoginState.Online, OutpostController.Instance.CurrentLoginState);
        Assert.Equal(TownType.Outpost, WorldMgr.Instance.CurrentTownType);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // The quest NPC: in the outpost, beside its start, the outpost's quest NPC (NPC_Spawn's
    // QUEST_OUTPOST row) offers its quests: the page's quest tab lists the account's done outpost
    // quest, whose reward is taken (its Quest row's gold), counted on the faction's board, whose
    // first reward it reaches (Quest_Outpost_Group's); the paid reset gives the quests anew, none
    // done, for OUTPOST_QUEST_RESET_VALUE magic stones, one of its resets used; in the account too.
    [Fact]
    public void OutpostQuestNpcsQuestRewardedAndReset()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var quest = account.OutpostQuestList.Single();
        var row = M2TableDB.Quest.GetDataByID(quest.Id);
        int gold = account.PlayerAssetMap[800], stones = account.PlayerAssetMap[7270], resets = account.UserData.BasicInfo.ResetOutPostQuestCount;
        mClient.Tap("PageWorldMap/OutpostListener");
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && WorldMgr.Instance.CurrentTownType == TownType.Outpost
                               && OutpostController.Instance.CurrentLoginState == OutpostController.LoginState.Online, "online in the outpost");

        mClient.TapWhenShown("Interaction/InteractionRoot/Button0");
        mClient.WaitForPage(UIPageKind.Page_Outpost_Quest);
        mClient.Tap("PageOutpostReward/QuestTab/EventListener");
        mClient.TapWhenShown("QuestRecyclingContent/Slot0/BundleData/QuestReward");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        Assert.True(quest.ReceiveReward);
        Assert.Equal(gold + (int)row.REWARD_VALUE_[0], account.PlayerAssetMap[800]);
        Assert.True(Player.Instance.GetQuestDataByQuestType(QuestType.OUT_POST_QUEST, quest.Id).ReceiveReward);
        mClient.Tap("PageRewardList/ConfirmListener");

        var board = M2TableDB.Quest_Outpost_Group.GetDataByTYPE(Player.Instance.Faction.ToString());
        mClient.Tap("PageOutpostReward/RewardTab/EventListener");
        mClient.TapWhenShown("PageOutpostReward/Reward/RewardSlots0/RewardListener");
        mClient.WaitForTop(UIPageKind.Page_Reward);
        Assert.Equal(1, account.OutpostQuestAccumulate);
        Assert.Equal(new[] { 0 }, account.OutpostRewardRecvList);
        Assert.True(Player.Instance.IsAlreadyRewardOutpostQuest(0));
        // No tier left to claim: the reward tab's badge is off.
        Assert.False(M2.UI.GetCurrentPage<PageOutpostReward>().RewardTabIndicator.gameObject.activeSelf);
        Assert.Equal(gold + (int)row.REWARD_VALUE_[0] + (int)board.ACCUMULATE_REWARD_VALUE_[0], account.PlayerAssetMap[800]);
        mClient.Tap("PageReward/ItemInfo/ConfirmListener");
        mClient.Tap("PageOutpostReward/QuestTab/EventListener");

        mClient.TapWhenShown("PageOutpostReward/Quest/QuestReset/EventListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueButtonOneGoodsPointButton/EventListener");
        mClient.RunUntil(() => ClientHost.Find("QuestRecyclingContent/Slot0/BundleData/QuestQuickMove") != null, "the quest anew");
        Assert.Equal(0, account.OutpostQuestList.Single().Value2);
        Assert.Equal(stones - (int)M2SharedConfig.Instance.OUTPOST_QUEST_RESET_VALUE, account.PlayerAssetMap[7270]);
        Assert.Equal(resets + 1, account.UserData.BasicInfo.ResetOutPostQuestCount);
        Assert.False(Player.Instance.GetQuestDataByQuestType(QuestType.OUT_POST_QUEST, quest.Id).Complete);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        account.OutpostQuestList = M2Servers.GameServer.OutpostQuests(true);
        account.OutpostQuestAccumulate = 0;
        account.OutpostRewardRecvList.Clear();
        account.UserData.BasicInfo.ResetOutPostQuestCount = resets;
        mClient.ToWorldMap();
    }

    [Fact]
    public void VisitAFriendsTownAndReturnHome()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/FriendListener");
        mClient.WaitForTop(UIPageKind.Page_Friend_Main);
        mClient.RunUntil(() => ClientHost.Find("Friend0/BundleData/VisitListener") != null, "a friend to visit");
        long friendId = ClientHost.Find("Friend0/BundleData").GetComponent<UIFriendBundleData>().PcDbId;
        mClient.Tap("Friend0/BundleData/VisitListener");

        // The friend's town, built from the server's answer: its character, town and classes.
        mClient.RunUntil(() => User.Instance.IsVisit && HostPlayer.GetNullableHostPlayer() != null && M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main
                               && TownController.Instance != null && TownController.Instance.GetSiteSlots() != null, "the friend's town");
        var friend = mClient.Servers.Account.OtherUserDataMap[friendId];
        var host = HostPlayer.GetNullableHostPlayer();
        Assert.Equal(friend.PcData.Name, host.GetPcData().Name);
        Assert.Equal(friend.BasicInfo.TownName, host.GetPcData().TownName);
        Assert.Equal(friendId, mClient.Servers.Account.VisitPcId);
        mClient.RunUntil(() => host.GetPcClassDataByDbId(friend.DeckId.PcDbIdMain) != null, "the friend's character");
        // Its buildings (the regular sites' and the defence site's), each on its site.
        Assert.Contains(friend.TownData.BuildingMap.Keys, site => site < 128);
        Assert.Contains(friend.TownData.BuildingMap.Keys, site => site >= 128);
        mClient.RunUntil(() => TownController.Instance.GetSiteSlots().List.TrueForAll(slot => slot != null), "the friend's town's sites");
        foreach (var building in friend.TownData.BuildingMap.Values)
        {
            Assert.Equal(building.BuildingTableId, (int)host.SiteDic[building.SiteIndex].Building.BuildingTableId);
            Assert.Equal(building.Category, TownController.Instance.GetSiteSlots()[building.SiteIndex].BuildingCategory);
        }

        // Home: the back key asks, the player confirms, the own town comes back.
        mClient.Back();
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => !User.Instance.IsVisit && M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && TownController.Instance != null, "the way home");
        Assert.Null(HostPlayer.GetNullableHostPlayer());
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }
}
