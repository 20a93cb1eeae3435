using System.Linq;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// From the world map by a player's taps: the town battle's tutorial (the account hasn't
// cleared it) from the rankings' town battle page: its target search (the preview page of the
// tutorial's town), its start: the battle in that town (its player start, its boss on its goal
// point); given up: the end request goes out, the client back on the world map's town battle
// page, the tutorial still to clear. Started again and fought to its time: the result page, the
// tutorial cleared (the client's and the account's). Then from that result (its search again): a
// target searched (another player's town, its combat power; the search's magic stones paid, and
// the preview's research's), attacked (the town battle's key spent), the battle in its town with
// its character, fought to its time: the result page (the server's points and stars), left for
// the world map. Then the practice on the account's own town, from the defence deck page (two
// heroes placed, saved), fought to its time: the client's own result page; the deck and the
// stones left shown again after a login.
[Collection("Client")]
public class TownBattleJobTests
{
    readonly ClientFixture mClient;

    public TownBattleJobTests(ClientFixture client)
    {
        mClient = client;
    }

    [Fact]
    public void TownBattleTutorialATargetsTownAndThePracticeFoughtToTheirResults()
    {
        var account = mClient.Servers.Account;
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count, stones, cost = (int)M2SharedConfig.Instance.TOWNBATTLE_SEARCH_COST;
        lock (account)
            stones = account.PlayerAssetMap[7270];
        ToTheTownBattleTab();
        mClient.TapWhenShown("PageRank/RankRewardSideListener_1");
        mClient.WaitForTop(UIPageKind.Page_TownBattle);
        if (!StartTheTutorial())
            return;

        // Given up (the pause menu's quit, confirmed): back on the world map's town battle page.
        mClient.Tap("PageBattleZoneBattle/PauseListener");
        mClient.TapWhenShown("PageBattleZoneOption/QuitListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.WaitForTop(UIPageKind.Page_TownBattle);
        Assert.Equal(UIPageKind.Page_WorldMap_Main, M2.UI.GetCurrentPageKind());
        Assert.False(GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial());

        // Again, fought to its time: lost, its result, the tutorial cleared.
        Assert.True(StartTheTutorial());
        FightToTheResult();
        Assert.Equal(StageFinishReason.DEFEAT, GBattleZoneHelper.BattleResultData.FinishReason);
        Assert.True(GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial());
        int tutorial = (int)M2TableDB.Tutorial.GetDataByNAME(M2SharedConfig.Instance.CHECK_CLEAR_TUTORIAL_01).ID;
        lock (account)
            Assert.True(account.UserData.BasicInfo.TutorialIdMap[tutorial]);

        // A target's town from the result (its search again): searched, attacked, fought to its time.
        int keyId = (int)M2TableDB.Item.GetDataByNAME(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE).ID;
        int keys;
        lock (account)
            keys = account.RechargeAssetMap[keyId].Amount;
        mClient.TapWhenShown("PageBattleZoneTownBattleResult/ResultBottons/ResearchListener", 30 * 30);
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_TownBattle_Preview);
        Assert.Equal(TownBattleType.NORMAL, GBattleZoneHelper.CurrentTownBattleType);
        lock (account)
            Assert.Equal(account.OtherPcList[0].Name, GBattleZoneHelper.TownBattleTarget.Name);
        Assert.Equal((int)GBattleZoneHelper.TownBattleTarget.CombatPower, GBattleZoneHelper.TownBattleTargetAverageCombatPower);
        Assert.True(GBattleZoneHelper.TownBattleTargetAverageCombatPower > 0);
        // The search's price, TOWNBATTLE_SEARCH_COST magic stones (the tutorial's were free), and
        // the preview's research's, shown and in the account.
        Assert.Equal(stones - cost, Player.Instance.GetAsset(ItemCategory.CASH));
        mClient.TapWhenShown("PageTownBattlePreview/ResearchListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_Loading_Default, "the research's loading");
        mClient.WaitForPage(UIPageKind.Page_TownBattle_Preview);
        Assert.Equal(stones - 2 * cost, Player.Instance.GetAsset(ItemCategory.CASH));
        lock (account)
            Assert.Equal(stones - 2 * cost, account.PlayerAssetMap[7270]);
        // The town's buildings in the preview's lists.
        lock (account)
            Assert.Equal(account.OtherUserDataMap[account.OtherPcList[0].Id].TownData.BuildingMap.Count, GBattleZoneHelper.TownBattleMainBuildings.Count + GBattleZoneHelper.TownBattleSubBuildings.Count);
        mClient.TapWhenShown("PageTownBattlePreview/BattleStartListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        mClient.RunUntil(() => Object.FindObjectsOfType<M2EnemyPlayer>().Length > 0, "the target's character", 30 * 60);
        // The town's tower on its defence site: the battle's guard tower.
        Assert.Single(Object.FindObjectsOfType<M2CombatGuardTower>());
        lock (account)
            Assert.Equal(keys - (int)M2SharedConfig.Instance.TOWNBATTLE_COST_NUM, account.RechargeAssetMap[keyId].Amount);
        FightToTheResult();
        Assert.Equal(StageFinishReason.DEFEAT, GBattleZoneHelper.BattleResultData.FinishReason);
        lock (account)
            Assert.Equal(account.TownBattlePoint, GBattleZoneHelper.BattleResultData.MyTownBattlePoint);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("PageBattleZoneTownBattleResult/ResultBottons/WorldMapListener", 30 * 30);
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();

        // The practice (the tutorial cleared): the town battle tab's defence deck page, two
        // heroes of two groups placed (the first listed and the first of another group), its
        // practice (the deck saved): the account's own town searched (the preview: its character,
        // the enemies' combat power as the rankings give it), started for no key, fought to its
        // time: the client's own result page.
        var deck = ToTheDefenceDeck();
        mClient.TapWhenShown("PageDefenseDeck/RecyclingContent/Slot0/SLOT(Clone)");
        int other = deck.NpcList.FindIndex(id => GClassHelper.GetNpcBreakGroupName(id) != GClassHelper.GetNpcBreakGroupName(deck.NpcList[0]));
        mClient.Tap("PageDefenseDeck/RecyclingContent/Slot" + other / 4 + "/SLOT(Clone) #" + other % 4);
        var defenders = new[] { deck.NpcList[0], deck.NpcList[other] };
        mClient.TapWhenShown("PageDefenseDeck/TownBattlePracticeListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/StartLabelListener");
        mClient.WaitForPage(UIPageKind.Page_TownBattle_Preview);
        Assert.Equal(TownBattleType.PRACTICE, GBattleZoneHelper.CurrentTownBattleType);
        Assert.Equal(Player.Instance.PcDbId, (long)GBattleZoneHelper.TownBattleTarget.Id);
        Assert.Equal(Player.Instance.GetDeckMainPcClassData().GetCombatPower(), GBattleZoneHelper.TownBattleTargetAverageCombatPower);
        lock (account)
            keys = account.RechargeAssetMap[keyId].Amount;
        mClient.TapWhenShown("PageTownBattlePreview/BattleStartListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        mClient.RunUntil(() => Object.FindObjectsOfType<M2EnemyPlayer>().Length > 0, "the town's character", 30 * 60);
        lock (account)
        {
            Assert.Equal(keys, account.RechargeAssetMap[keyId].Amount);
            Assert.Equal(stones - 2 * cost, account.PlayerAssetMap[7270]);
        }
        FightToTheResult();
        Assert.Equal(StageFinishReason.DEFEAT, GBattleZoneHelper.BattleResultData.FinishReason);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The deck after a login (GCTownBattleDefenseDeckNotify): the page's first slots hold the
        // two heroes, the stones as the searches left them; no defence deck again after and the
        // stones as they were, as the other tests know the account.
        mClient.ToTheAccount(account);
        Assert.Equal(stones - 2 * cost, Player.Instance.GetAsset(ItemCategory.CASH));
        deck = ToTheDefenceDeck();
        Assert.Equal(defenders, deck.Slots.Select(slot => slot.Key).Where(id => id > 0));
        lock (account)
        {
            Assert.Equal(defenders, account.TownBattleDefenseDeck);
            account.TownBattleDefenseDeck.Clear();
            account.PlayerAssetMap[7270] = stones;
        }
        Player.Instance.TownBattleDefenseDeck.Clear();
        Player.Instance.SetAsset(7270, stones);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    /// <summary>From the town to the rankings' town battle tab.</summary>
    void ToTheTownBattleTab()
    {
        mClient.TapWhenShown("PageTown/RankingListener");
        mClient.WaitForTop(UIPageKind.Page_Rank);
        // The page opens on the rank rob tab: its list first (its answer, come after the tab
        // change, would fill the town battle tab with its rows), none in its settlement hour.
        var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        mClient.RankRobListOpen(rank);
        mClient.TapWhenShown("RankTabTypeRecyclingContent/Tab2/BundleData/EventListener");
        mClient.RunUntil(() => rank.RankTabType == RankTabType.TOWN_BATTLE, "the town battle tab");
    }

    /// <summary>From the world map to the town battle tab's defence deck page (the rankings' second side button).</summary>
    PageDefenseDeck ToTheDefenceDeck()
    {
        mClient.ToTown();
        ToTheTownBattleTab();
        mClient.TapWhenShown("PageRank/RankRewardSideListener_2");
        mClient.WaitForTop(UIPageKind.Page_TownBattleDefenseDeck);
        return M2.UI.GetCurrentAdditivePage<PageDefenseDeck>();
    }

    /// <summary>
    /// From the town battle page: its search (the tutorial's town) and the battle there; false
    /// where the ranking's settlement hour refuses its ready (TapRankedEntry).
    /// </summary>
    bool StartTheTutorial()
    {
        if (!mClient.TapRankedEntry("PageTownBattle/TownBattleReady"))
            return false;
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_TownBattle_Preview);
        Assert.Equal(TownBattleType.TUTORIAL, GBattleZoneHelper.CurrentTownBattleType);
        mClient.TapWhenShown("PageTownBattlePreview/BattleStartListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.True(WorldMgr.Instance.IsTownBattle);
        Assert.Equal(StageType.TOWN_BATTLE, Player.Instance.CurrentStageType);
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        // Its boss (TownBattle_NPC's BOSS_MONSTER) on the goal point.
        mClient.RunUntil(() => Object.FindObjectsOfType<M2Monster>().Length > 0, "the boss", 30 * 60);
        return true;
    }

    /// <summary>
    /// The battle runs to its time (TOWNBATTLE_TIME), the frames unpaced (no server is waited on
    /// meanwhile): the end request, the result page.
    /// </summary>
    void FightToTheResult()
    {
        EngineHost.PaceToClock = false;
        try
        {
            mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_TownBattle_Result, "the result page", 30 * ((int)M2SharedConfig.Instance.TOWNBATTLE_TIME + 30));
        }
        finally
        {
            EngineHost.PaceToClock = true;
        }
    }
}
