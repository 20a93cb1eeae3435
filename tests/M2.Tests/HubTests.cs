using M2UnityHost;
using UnityEngine;
using Xunit;

// The hubs from which every job starts, reached by a player's taps from the world map: a window
// page (the options, from the top bar), the town with its building sites placed, and the
// outpost's town page, each opened active with its buttons wired.
[Collection("Client")]
public class HubTests
{
    readonly ClientFixture mClient;

    public HubTests(ClientFixture client)
    {
        mClient = client;
    }

    [Fact]
    public void TopBarOpensTheOptionsWindowWithItsButtonsWired()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("TopBar/ConfigListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Config, "the options page");

        PageConfig page = M2.UI.GetCurrentAdditivePage<PageConfig>();
        Assert.True(page.gameObject.activeInHierarchy);
        Assert.NotNull(page.LeaveAccountListener.onClick);
        Assert.NotNull(page.CouponListener.onClick);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }

    [Fact]
    public void TownListenerOpensTheTownWithItsButtonsWiredAndItsSitesPlaced()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageWorldMap/TownListener");
        mClient.WaitForPage(UIPageKind.Page_Town_Main);
        mClient.RunUntil(() => TownController.Instance.GetSiteSlots() != null && TownController.Instance.GetSiteSlots().List.TrueForAll(slot => slot != null), "the town's building sites");

        PageTown page = M2.UI.GetCurrentPage<PageTown>();
        Assert.True(page.gameObject.activeInHierarchy);
        Assert.Equal(TownType.Town, WorldMgr.Instance.CurrentTownType);
        Assert.NotNull(page.TownMapListener.onClick);
        Assert.NotNull(page.CharacterListener.onClick);
        Assert.NotNull(page.TownListener.onClick);
        // Each site of the town (the main and the sub sites) has its spawn point, its building and
        // the building's site slot.
        Assert.Equal(Player.Instance.GetAllSiteCount(), TownController.Instance.GetSiteSlots().Count);
        foreach (M2Client.SiteData site in Player.Instance.SiteDic.List)
        {
            Assert.NotNull(WorldMgr.Instance.SpawnData.GetBuildingSpawPointByIndex(site.Index));
            Assert.IsType<M2TownBuilding>(TownController.Instance.GetSiteSlots()[site.Index].Target);
            // Placed and shown, though the stand-in's ground casts hit nothing.
            Assert.True(TownController.Instance.GetSiteSlots()[site.Index].Target.gameObject.activeSelf, "site " + site.Index + " shown");
        }
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }

    [Fact]
    public void OutpostListenerOpensTheOutpostsTownPage()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageWorldMap/OutpostListener");
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && WorldMgr.Instance.CurrentTownType == TownType.Outpost && WorldMgr.Instance.PlayerInstance != null, "the outpost");

        PageTown page = M2.UI.GetCurrentPage<PageTown>();
        Assert.True(page.gameObject.activeInHierarchy);
        Assert.NotNull(page.WorldListener.onClick);
        Assert.NotNull(page.TownListener.onClick);
        // The outpost's login went through: the player is online in the outpost, in the channel
        // that the server put the character in.
        Assert.Equal(OutpostController.LoginState.Online, OutpostController.Instance.CurrentLoginState);
        Assert.NotEqual(0, mClient.Servers.Account.OutpostChannel);
        Assert.Equal(mClient.Servers.Account.OutpostChannel, OutpostController.Instance.OutpostChannel);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }
}
