using System;
using System.Linq;
using M2Android;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The start, booted by the shared fixture: splash, tables, patch check, title, a tap on the title,
// the sign-in stand-in's token, lobby and game server, and the first game page after the login
// data (the world map with its isles, with no exception on the way); then a purchase, which stays
// unpaid.
[Collection("Client")]
public class StartTests
{
    readonly ClientFixture mClient;

    public StartTests(ClientFixture client)
    {
        mClient = client;
    }

    [Fact]
    public void StartReachesTheFirstGamePageWithTheServersAccount()
    {
        Assert.True(mClient.Started, "no game page after login; " + ClientFixture.State());

        RalleTixSDK sdk = RalleTixSDK.getInstance();
        Assert.False(string.IsNullOrEmpty(sdk.GetAccessToken()));
        Assert.Equal(sdk.GetAccessToken(), SDKBinderManager.Instance.LastId);
        Assert.Equal(mClient.Servers.Account.UserId, (long)User.Instance.Id);
        Assert.Equal(mClient.Servers.Account.PcId, Player.Instance.PcDbId);
        Assert.Equal(mClient.Servers.Account.Name, Player.Instance.Name);
        Assert.Empty(mClient.StartExceptions);

        // The world map holds the start's open stage isle, which a tap reaches.
        mClient.RunUntil(() => ClientHost.Find("SkyIsle_SpotSkyIsle/NamePanelListener") != null, "the stage isle shown");
        GameObject stageIsle = ClientHost.Find("SkyIsle_SpotSkyIsle/NamePanelListener");
        Assert.NotNull(stageIsle.GetComponent<UIEventListener>().onClick);
        UISkyIsleInfo isleInfo = stageIsle.transform.parent.GetComponent<UISkyIsleInfo>();
        Assert.Equal((int)Player.Instance.GetHighestNormalSpot().SPOT_INDEX, ((M2SpotSkyIsle)isleInfo.SkyIsle).SpotIndex);

        // A purchase attempt: the billing stand-in reports it unpaid, and no order is left.
        SDKBinder binder = SDKBinderManager.Instance.CurrentBinder;
        Assert.NotEmpty(TableDataMgr.Instance.SaleCashTable);
        int productId = TableDataMgr.Instance.SaleCashTable.Values.First().Id;
        binder.TryBilling("order-1", ShopType.CashShop, productId);
        EngineHost.RunFrames(5);
        Assert.Contains("order-1", sdk.PayOrders);
        Assert.False(binder.IsSucceedOrderNumber("order-1"));
        Assert.False(binder.GetProperty(SDKBoolProperty.HAS_UNTREAT_ORDERNUMBER));

        // The player closes the failure's dialog (until then it holds back what the next test queues).
        mClient.TapWhenShown("SystemDialog/PositiveListener");
    }

    [Fact]
    public void StartLeavesNoWarmUpEffectInTheScene()
    {
        Assert.True(mClient.Started, ClientFixture.State());

        // The start's pre-JIT plays a hit effect once to warm it up, then destroys its object.
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<GameObject>(true), go => go.name == "ETC_FX@HIT_Strike_G2_red02(Clone)");
    }
}
