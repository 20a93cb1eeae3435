using M2UnityHost;
using UnityEngine;
using Xunit;

// The hubs from which every job starts, reached by a player's taps from the world map: a window
// page (the options, from the top bar) and the town, each opened active with its buttons wired.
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
    public void TownAndBackToTheWorldMap()
    {
        Assert.True(mClient.Started, ClientFixture.State());

        mClient.Tap("PageWorldMap/TownListener");
        mClient.WaitForPage(UIPageKind.Page_Town_Main);
        PageTown town = M2.UI.GetCurrentPage<PageTown>();
        Assert.True(town.gameObject.activeInHierarchy);
        Assert.NotNull(town.CharacterListener.onClick);

        mClient.Tap("PageTown/WorldListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
    }
}
