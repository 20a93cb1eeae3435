using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Job 21 from the world map by a player's taps: the town battle's tutorial (the account hasn't
// cleared it) from the rankings' town battle page: its target search (the preview page of the
// tutorial's town), its start: the battle in that town (its player start, its boss's goal point);
// the player gives it up: the end request goes out, the client back on the world map's town
// battle page, the tutorial still to clear.
[Collection("Client")]
public class TownBattleJobTests
{
    readonly ClientFixture mClient;

    public TownBattleJobTests(ClientFixture client)
    {
        mClient = client;
    }

    [Fact]
    public void TownBattleTutorialStartsItsBattleInTheTargetsTownAndIsGivenUp()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        mClient.TapWhenShown("PageTown/RankingListener");
        mClient.WaitForTop(UIPageKind.Page_Rank);
        // The page opens on the rank rob tab: its list first (its answer, come after the tab
        // change, would fill the town battle tab with its rows).
        mClient.RunUntil(() => ClientHost.Find("PageRank/RankContent/Rank0") != null, "the rank rob list");
        mClient.TapWhenShown("RankTabTypeRecyclingContent/Tab2/BundleData/EventListener");
        var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        mClient.RunUntil(() => rank.RankTabType == RankTabType.TOWN_BATTLE, "the town battle tab");
        mClient.TapWhenShown("PageRank/RankRewardSideListener_1");
        mClient.WaitForTop(UIPageKind.Page_TownBattle);
        mClient.TapWhenShown("PageTownBattle/TownBattleReady");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_TownBattle_Preview);
        Assert.Equal(TownBattleType.TUTORIAL, GBattleZoneHelper.CurrentTownBattleType);

        // The start: the battle in the tutorial's town, the player on its start point.
        mClient.TapWhenShown("PageTownBattlePreview/BattleStartListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.True(WorldMgr.Instance.IsTownBattle);
        Assert.Equal(StageType.TOWN_BATTLE, Player.Instance.CurrentStageType);
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");

        // Given up (the pause menu's quit, confirmed): back on the world map's town battle page.
        mClient.Tap("PageBattleZoneBattle/PauseListener");
        mClient.TapWhenShown("PageBattleZoneOption/QuitListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.WaitForTop(UIPageKind.Page_TownBattle);
        Assert.Equal(UIPageKind.Page_WorldMap_Main, M2.UI.GetCurrentPageKind());
        Assert.False(GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial());
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }
}
