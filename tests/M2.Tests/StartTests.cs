using System;
using System.IO;
using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process: the tests of this assembly run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The client from its start, booted by the host's part against the server stand-ins on loopback:
// splash, tables, patch check, title, a tap on the title, the sign-in stand-in's token, lobby and
// game server, and the first game page after the login data; then a purchase, which stays unpaid.
public class StartTests
{
    const int MaxFrames = 30 * 180;

    // The inspect check fetches the host that PatchConfig.InspectUrl names: .ci/run points it at
    // this machine in the hosts file, and the info server answers there too.
    [Fact]
    public void StartReachesTheFirstGamePageWithTheServersAccount()
    {
        ServerHost servers = ServerHost.Start(webHosts: new[] { "patch.example" });
        try
        {
            ClientHost.Boot(servers.InfoServerUrl, Path.Combine(Path.GetTempPath(), "m2-start-" + Guid.NewGuid().ToString("N")));
            EngineHost.PaceToClock = true;

            // The player's taps: the first patch's download dialog, then the title.
            Assert.True(EngineHost.RunUntil(() =>
                {
                    ClientHost.Tap();
                    return User.Instance != null && User.Instance.HasServerData && IsGamePage(M2.UI.GetCurrentPageKind());
                }, MaxFrames),
                "no game page after login; page " + (GameManager.Instance != null ? M2.UI.GetCurrentPageKind() : UIPageKind.None)
                + "; exceptions: " + string.Join(" | ", EngineHost.Exceptions.Select(e => e.Message).Distinct()));

            RalleTixSDK sdk = RalleTixSDK.getInstance();
            Assert.False(string.IsNullOrEmpty(sdk.GetAccessToken()));
            Assert.Equal(sdk.GetAccessToken(), SDKBinderManager.Instance.LastId);
            Assert.Equal(servers.Account.UserId, (long)User.Instance.Id);
            Assert.Equal(servers.Account.PcId, Player.Instance.PcDbId);
            Assert.Equal(servers.Account.Name, Player.Instance.Name);

            // A purchase attempt: the billing stand-in reports it unpaid, and no order is left.
            SDKBinder binder = SDKBinderManager.Instance.CurrentBinder;
            Assert.NotEmpty(TableDataMgr.Instance.SaleCashTable);
            int productId = TableDataMgr.Instance.SaleCashTable.Values.First().Id;
            binder.TryBilling("order-1", ShopType.CashShop, productId);
            EngineHost.RunFrames(5);
            Assert.Contains("order-1", sdk.PayOrders);
            Assert.False(binder.IsSucceedOrderNumber("order-1"));
            Assert.False(binder.GetProperty(SDKBoolProperty.HAS_UNTREAT_ORDERNUMBER));
        }
        finally
        {
            EngineHost.PaceToClock = false;
            servers.Stop();
        }
    }

    static bool IsGamePage(UIPageKind kind)
    {
        return kind == UIPageKind.Page_Town_Main || kind == UIPageKind.Page_WorldMap_Main;
    }
}
