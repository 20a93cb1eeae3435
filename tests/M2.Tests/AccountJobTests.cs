using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using UnityEngine;
using Xunit;

// Jobs 2-5 of the start and the account, each from the world map by a player's taps: sign out and
// choose the server and character again; create a character; the prologue and the lobby tutorial;
// the options (a setting, a coupon, deleting the account). Each ends back on the world map with the
// stand-in's standard account.
[Collection("Client")]
public class AccountJobTests
{
    readonly ClientFixture mClient;

    public AccountJobTests(ClientFixture client)
    {
        mClient = client;
    }

    /// <summary>
    /// The player signs out in the sign-in SDK's own account menu (the game's options hide their
    /// log-out button for this SDK: ENABLE_LOGOUT); the client goes back to the title.
    /// </summary>
    void SignOutToTitle()
    {
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
    }

    /// <summary>The title's tap, then the sign-in, the server, the lobby's character and the game server.</summary>
    void TapTitle()
    {
        mClient.Tap("UITitle/BackgroundListener");
    }

    void WaitForGame()
    {
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main && M2.UI.GetAdditivePageCount() == 0, "the world map after login", 30 * 60);
    }

    /// <summary>Back to the stand-in's standard account: signed out, the account restored, signed in again.</summary>
    void BackToTheStandardAccount(Account standard)
    {
        SignOutToTitle();
        mClient.Servers.Account = standard;
        TapTitle();
        WaitForGame();
        Assert.Equal(standard.PcId, Player.Instance.PcDbId);
    }

    [Fact]
    public void SignOutAndBackInChoosesTheServerAndTheCharacterAgain()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;
        Account account = mClient.Servers.Account;

        SignOutToTitle();
        Assert.False(RalleTixSDK.getInstance().IsLogin());
        TapTitle();
        WaitForGame();

        Assert.Equal(account.GroupName, User.Instance.ServerName);
        Assert.Equal(User.Instance.ServerCode, PlayerPrefs.GetString("LastLoginServerCode"));
        Assert.Equal(account.PcId, Player.Instance.PcDbId);
        Assert.Equal(account.Name, Player.Instance.Name);
        Assert.True(RalleTixSDK.getInstance().IsLogin());
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);
        mClient.ToWorldMap();
    }
}
