using System.Linq;
using M2Android;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The async PvP matches from the world map to their result:
// the async arena and the rank rob (started on the server, a key spent, fought against the other
// player's class until the stage's time is up, ended on the server) and the practice match against
// a friend (fought and ended in the client).
[Collection("Client")]
public class PvpMatchJobTests
{
    readonly ClientFixture mClient;

    public PvpMatchJobTests(ClientFixture client)
    {
        mClient = client;
    }

    /// <summary>
    /// The battle of an async match: both players on its PvP spawn points, the opponent under AI,
    /// each character with its class's stats at its level as the client builds its own from the
    /// tables (PC_Class_Stat), its HP full; until the stage's timer (Stage REWARD_TIMER) ends it:
    /// the result page.
    /// </summary>
    void FightUntilTheResult()
    {
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        var players = GPvpBattleHelper.GetClientBattlePlayerList();
        Assert.Equal(2, players.Count);
        Assert.True(players.Single(p => !p.IsMine()).EnableAI);
        mClient.RunUntil(() => Object.FindObjectsOfType<M2RemotePlayer>().Length > 0, "the opponent's character");
        var opponent = players.Single(p => !p.IsMine()).SimplePcData;
        int level = opponent.RepresentClassLevel;
        var row = M2TableDB.PC_Class_Stat.SelectByCLASS(M2TableDB.PC_Class.GetDataByID(opponent.RepresentClassId).CLASS).Find(r => r.LEVEL_MIN <= level && level <= r.LEVEL_MAX);
        var enemy = Object.FindObjectsOfType<M2RemotePlayer>().Single();
        Assert.Equal(row.MAX_HP + row.MAX_HP_LV * (level - row.LEVEL_MIN), (int)enemy.Stat.MAX_HP);
        Assert.Equal((int)enemy.Stat.MAX_HP, (int)enemy.Stat.CUR_HP);
        var player = WorldMgr.Instance.PlayerInstance;
        Assert.Equal((int)new PcClassStatCharacter(Player.Instance.GetDeckMainPcClassData().DbId).GetCharacterBaseStat().MAX_HP, (int)player.Stat.MAX_HP);
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_RealTime_Result, "the result page", 30 * 60);
    }

    /// <summary>
    /// The player logs in again (the sign-in SDK's account menu, the title's tap): the client
    /// takes the account's state at login (its stage history among it).
    /// </summary>
    void LogInAgain()
    {
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
    }

    /// <summary>The result page's world map button: back on the world map.</summary>
    void LeaveTheResult()
    {
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();
    }

    // The async arena's isle in the world view: its party setting, its start (the
    // server's match: the party against the other player nearest in level), its battle, its end
    // on the server (the client's result): the result page.
    [Fact]
    public void AsyncArenaFoughtToItsResult()
    {
        // The arena opens once the stage it asks for (its Stage row's REQUIRE_STAGE) is cleared.
        var account = mClient.Servers.Account;
        var stage = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_1VS1_PVP);
        int require = (int)M2TableDB.Stage.GetDataByNAME(stage.REQUIRE_STAGE).ID;
        bool added = mClient.GiveTheClearOf(require);
        int exceptions = EngineHost.Exceptions.Count;
        int keyId = (int)M2TableDB.Item.GetDataByNAME(stage.COST_NAME).ID;
        int keys;
        lock (account)
            keys = account.RechargeAssetMap[keyId].Amount;
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.Tap("PageWorldMap/WorldListener");
        mClient.RunUntil(() => WorldMapController.Instance.TargetType == WorldMapTargetType.Main && !WorldMapController.Instance.IsCameraMoving, "the world view");
        mClient.TapWhenShown("SkyIsle_RealTimePvpRootSkyIsle/NamePanelListener");
        mClient.RunUntil(() => WorldMapController.Instance.TargetType == WorldMapTargetType.RealTimePvpRoot && !WorldMapController.Instance.IsCameraMoving, "the PvP isles");
        mClient.TapWhenShown("SkyIsle_AsyncPvpSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        Assert.Equal((int)stage.ID, M2.UI.GetCurrentAdditivePage<PagePartySetting>().StageId);
        mClient.Tap("PagePartySetting/StartPvPAsyncGoodsPoint/EventListener");

        FightUntilTheResult();
        Assert.Equal(GBattleZoneHelper.GetCurrentBattleResult(), GBattleZoneHelper.BattleResultData.AsyncBattleResult);
        lock (account)
        {
            Assert.Equal(account.OtherPcList[0].Name, GPvpBattleHelper.GetEnemyPlayerInfoList().Single().SimplePcData.Name);
            Assert.Equal(keys - (int)stage.COST_NUM, account.RechargeAssetMap[keyId].Amount);
            account.RechargeAssetMap[keyId].Amount = keys;
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        LeaveTheResult();

        // The account as the other tests know it: the stage uncleared again, taken at a login.
        if (added)
        {
            lock (account)
                account.StageHistoryList.RemoveAll(h => h.StageId == require);
            LogInAgain();
        }
    }

    // Another player's rank rob: the list ranks the account among the other players by
    // combat power, a row above it robbed: its start (the party, the deck's heroes too, kept as the
    // deck, a rank rob key spent), its battle, its end on the server: the result page with the
    // server's ranks (the target's taken on a win, kept in the account) and their change shown,
    // the key spent in the account (both given back after).
    [Fact]
    public void RankRobFoughtToItsResult()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var stage = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);
        int keyId = (int)M2TableDB.Item.GetDataByNAME(stage.COST_NAME).ID;
        int keys, taken;
        System.Collections.Generic.List<long> deck;
        lock (account)
        {
            keys = account.RechargeAssetMap[keyId].Amount;
            taken = account.RankRobRank;
            deck = account.DeckId.NpcIdList.ToList();
        }
        Assert.NotEmpty(deck);

        // The quick-PvP button, its list of the Quick_Matching rows, the revenge row: the ranking
        // page on its rank rob tab, the rank rob list (the account's character among the other
        // players), the second of the list (another player, ranked above the account): its rank
        // rob's party setting.
        mClient.OpenQuickPvp();
        var select = M2.UI.GetCurrentAdditivePage<PageQuickPVPSelect>();
        Assert.Equal(new[] { "STAGE_ARENA", "STAGE_REVENGE", "STAGE_BATTLEFIELD" }, select.MatchingDataList.Select(d => d.STAGE_TYPE));
        if (!mClient.TapRankedEntry("PageQuickPVPSelect/RecyclingContent/Slot1/ShortcutListener"))
            return;
        mClient.WaitForTop(UIPageKind.Page_Rank);
        var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        Assert.Equal(RankTabType.RANK_ROB, rank.RankTabType);
        Assert.Equal(RankSubTabType.RANK_ROB_BATTLE, rank.RankSubTabType);
        // In the settlement hour no list and no rob: nothing spent, the page left.
        if (!mClient.RankRobListOpen(rank))
        {
            lock (account)
                Assert.Equal(keys, account.RechargeAssetMap[keyId].Amount);
            Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
            mClient.ToWorldMap();
            return;
        }
        mClient.RunUntil(() => rank.RankDic.Count > 0, "the rank rob list");
        lock (account)
            Assert.Equal(1 + account.OtherPcList.Count, rank.RankDic.Count);
        int before = rank.MyRankCount;
        var mine = (M2Client.RankRobTarget)rank.RankDic[before];
        Assert.Equal(Player.Instance.PcDbId, (long)mine.PcData.Id);
        Assert.Equal(Player.Instance.GetDeckMainPcClassData().GetCombatPower(), (int)mine.PcData.CombatPower);
        // UIRankBundleData enables the rank rob only on the rows ranked above the account's.
        var row = ClientHost.Find("PageRank/RankContent/Rank1/BundleData").GetComponent<UIRankBundleData>();
        Assert.True(row.Rank < before, ClientFixture.State());
        Assert.True(ClientHost.Find("PageRank/RankContent/Rank1/BundleData/ButtonListener_1").GetComponent<BoxCollider>().enabled);
        int target = row.Rank;
        mClient.TapWhenShown("PageRank/RankContent/Rank1/BundleData/ButtonListener_1");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.RANK_ROB, party.mStageType);
        Assert.Equal((int)stage.ID, party.StageId);
        // The party is the deck: its heroes in the stage's hero slots.
        Assert.Equal(deck, party.GetInfoSlot<UIPartySettingNpcInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.NPC).InfoSelectList.Where(id => id > 0));
        mClient.Tap("PagePartySetting/StartGoodsPointButton/EventListener");

        FightUntilTheResult();
        var result = GBattleZoneHelper.BattleResultData;
        Assert.Equal(GBattleZoneHelper.GetCurrentBattleResult(), result.AsyncBattleResult);
        int after = result.AsyncBattleResult == BattleResult.WIN ? target : before;
        Assert.Equal(before, result.RankRobBeforeRank);
        Assert.Equal(after, result.RankRobAfterRank);
        // The result page takes the rank rob's stage type as it opens: on a win its rank change
        // plays, the character at its rank before, then at the target's.
        var page = M2.UI.GetCurrentPage<PageBattleZoneRealTimeResult>();
        Assert.Equal(StageType.RANK_ROB, page.ResultStageType);
        Assert.Equal(BattleResult.WIN, result.AsyncBattleResult);
        mClient.RunUntil(() => page.ResultRankChange.gameObject.activeSelf, "the rank change");
        Assert.Contains(before.ToString(), page.ResultRankChange.MyRank.MyRankCount.text);
        mClient.RunUntil(() => !page.ResultRankChange.gameObject.activeSelf, "the ranks changed");
        Assert.Contains(after.ToString(), page.ResultRankChange.MyRank.MyRankCount.text);
        lock (account)
        {
            Assert.Equal(after < before ? after : taken, account.RankRobRank);
            Assert.Equal(keys - (int)stage.COST_NUM, account.RechargeAssetMap[keyId].Amount);
            // The deck sent with the party kept its heroes (the defence deck's).
            Assert.Equal(deck, account.DeckId.NpcIdList);
            Assert.Equal(deck, Player.Instance.GetNpcDbIdDeckList());
            account.RechargeAssetMap[keyId].Amount = keys;
            account.RankRobRank = taken;
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        LeaveTheResult();
    }

    // The rank rob's settlements: at 23:30 of the server's day, a Saturday's (the daily one) and a
    // Sunday's (the weekly one), the stand-in's clock moved there, the stage the rank rob asks for
    // cleared: the town's ranking page opens on the rank rob tab without a list, its refresh off,
    // its time label (the day's; on Sunday the week's) telling of the settlement. All back after.
    [Fact]
    public void RankRobListClosedInItsDailyAndWeeklySettlement()
    {
        var account = mClient.Servers.Account;
        int require = (int)M2TableDB.Stage.GetDataByNAME(M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB).REQUIRE_STAGE).ID;
        bool added = mClient.GiveTheClearOf(require);
        int exceptions = EngineHost.Exceptions.Count;
        foreach (var day in new[] { System.DayOfWeek.Saturday, System.DayOfWeek.Sunday })
        {
            var now = TimeUtil.GetCurrentServerLocalDateTime();
            var at = now.Date.AddDays(((int)day - (int)now.DayOfWeek + 7) % 7).AddMinutes(23 * 60 + 30);
            mClient.ToTheClock(mClient.Servers.Game.ClockAhead + (at - now));
            mClient.ToTown();
            mClient.Tap("PageTown/RankingListener");
            mClient.WaitForTop(UIPageKind.Page_Rank);
            var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
            mClient.RunUntil(() => rank.RankTabTypeList.Count > 0, "the ranking tabs");
            Assert.False(mClient.RankRobListOpen(rank));
            var note = day == System.DayOfWeek.Sunday ? rank.AccountTimeLabel_Center : rank.AccountTimeLabel_Bottom;
            mClient.RunUntil(() => note.text == M2Util.OutputString(M2StrID.PAGE_RANKING_ACCOUNT), "the settlement's note on " + day);
            mClient.ToWorldMap();
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        if (added)
            lock (account)
                account.StageHistoryList.RemoveAll(h => h.StageId == require);
        mClient.ToTheClock(System.TimeSpan.Zero);
    }

    // The rankings' competition tab, its 3vs3 sub tab: its reward info lists the 3vs3 ranking's
    // rewards (Ranking_Reward_PvP_3vs3), not the 1vs1's (PvP_Winning_Rate_1vs1_Reward_Weekly).
    [Fact]
    public void CompetitionRanking3vs3RewardInfoListsItsOwnRewards()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        mClient.TapWhenShown("PageTown/RankingListener");
        mClient.WaitForTop(UIPageKind.Page_Rank);
        var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        mClient.RankRobListOpen(rank);
        mClient.TapWhenShown("RankTabTypeRecyclingContent/Tab1/BundleData/EventListener");
        mClient.RunUntil(() => rank.RankTabType == RankTabType.COMPETITION, "the competition tab");
        mClient.TapWhenShown("PageRank/RankSubTabs1/EventListener");
        mClient.RunUntil(() => rank.RankSubTabType == RankSubTabType.PVP_3VS3, "the 3vs3 sub tab");
        mClient.TapWhenShown("PageRank/RankRewardListener");
        mClient.WaitForTop(UIPageKind.Page_PvpRankRewardInfo);
        // Each row as its rank and rewards; the page left before the checks.
        var shown = M2.UI.GetCurrentAdditivePage<PagePvpRankRewardInfo>().RewardSlotList
            .Select(s => s.Rank + ":" + string.Join(",", s.RewardItemList) + "/" + string.Join(",", s.RewardCountList.Select(c => (int)c))).ToList();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
        Assert.Equal(M2TableDB.Ranking_Reward_PvP_3vs3.rowsByID.Values.OrderBy(r => (int)r.RANK)
            .Select(r => (int)r.RANK + ":" + string.Join(",", r.REWARD) + "/" + string.Join(",", r.REWARD_COUNT.Select(c => (int)c))), shown);
    }

    // A practice match against a friend: its battle, fought in the client against the
    // friend's class, and its result page (the client's own, nothing sent).
    [Fact]
    public void PracticeMatchFoughtToItsResult()
    {
        mClient.ToTown();
        int town = EngineHost.Exceptions.Count;
        mClient.TapWhenShown("PageTown/FriendListener");
        mClient.WaitForTop(UIPageKind.Page_Friend_Main);
        mClient.Tap("PageFriend/PracticeTab/EventListener");
        var practice = ClientHost.Find("PageFriend/PracticeRoot").GetComponent<UIFriendPractice>();
        lock (mClient.Servers.Account)
            Assert.Equal(mClient.Servers.Account.FriendDataMap.Keys, practice.FriendList.Select(f => (long)f.Id));
        // Each friend with its combat power, as the rankings give it.
        Assert.All(practice.FriendList, f => Assert.True(f.CombatPower > 0));
        // A friend's PvP practice: the server's answer (the request's stage, the friend as the
        // opponent) opens the practice party setting.
        mClient.TapWhenShown("PracticeRoot/RecyclingContent/Slot0/BundleData/PvPPracticeListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.PRACTICE_PVP, party.mStageType);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.PRACTICE_PVP_STAGE).ID, party.StageId);
        mClient.Tap("PagePartySetting/StartLabelListener");

        FightUntilTheResult();
        Assert.Equal(StageType.PRACTICE_PVP, GBattleZoneHelper.StageType);
        Assert.Equal(GBattleZoneHelper.GetCurrentBattleWinTeam(), GBattleZoneHelper.BattleResultData.RealTimeBattleResult);
        Assert.True(town == EngineHost.Exceptions.Count, ClientFixture.State());
        LeaveTheResult();
    }
}
