using M2Android;
using M2Servers;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Jobs 2-5 of the start and the account, each from the world map by a player's taps: sign out and
// choose the server and character again; a new account's prologue and character creation; the
// lobby tutorial; the options (settings, a coupon, deleting the account). Each ends back on the
// world map with the stand-in's standard account.
[Collection("Client")]
public class AccountJobTests
{
    readonly ClientFixture mClient;

    public AccountJobTests(ClientFixture client)
    {
        mClient = client;
    }

    /// <summary>
    /// The player signs out in the sign-in SDK's own account menu (the options hide their log-out
    /// button for this SDK: ENABLE_LOGOUT); the client goes back to the title.
    /// </summary>
    void SignOutToTitle()
    {
        RalleTixSDK.getInstance().SignOut();
        WaitForTitle();
    }

    void WaitForTitle()
    {
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
    }

    /// <summary>The title's tap: the sign-in, the server, the lobby's character and the game server.</summary>
    void TapTitle()
    {
        mClient.Tap("UITitle/BackgroundListener");
    }

    void WaitForWorldMap()
    {
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
    }

    /// <summary>
    /// At the title, the stand-in's account becomes one of the same sign-in without a character;
    /// the title's tap then meets the login's Account_not_found, which starts the prologue.
    /// </summary>
    Account ToANewAccount()
    {
        Account standard = mClient.Servers.Account;
        SignOutToTitle();
        mClient.Servers.Account = new Account(false);
        TapTitle();
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_StoryDialog, "the prologue's narrator", 30 * 60);
        return standard;
    }

    /// <summary>The creation page's taps: the celestial faction, the looks, the class, the name, create and yes.</summary>
    void CreateCharacter(string name)
    {
        mClient.WaitForPage(UIPageKind.Page_CreatePc_Main);
        mClient.Tap("PageCreatePc/FactionSelect_Celestial");
        mClient.TapWhenShown("PageCreatePc/NextListener");
        mClient.Tap("PageCreatePc/NextListener");
        mClient.Tap("PageCreatePc/NextListener");
        mClient.Type("PageCreatePc/NameInput", name);
        mClient.Tap("PageCreatePc/CreatePcListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => User.Instance.HasServerData && Player.Instance.Name == name, "the new character's login");
    }

    /// <summary>Back to the stand-in's standard account: signed out, the account restored, signed in again.</summary>
    void BackToTheStandardAccount(Account standard)
    {
        if (M2.UI.GetCurrentPageKind() != UIPageKind.Main_Title)
            SignOutToTitle();
        mClient.Servers.Account = standard;
        TapTitle();
        WaitForWorldMap();
        Assert.Equal(standard.PcId, Player.Instance.PcDbId);
        mClient.ToWorldMap();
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
        WaitForWorldMap();

        Assert.Equal(account.GroupName, User.Instance.ServerName);
        Assert.Equal(User.Instance.ServerCode, PlayerPrefs.GetString("LastLoginServerCode"));
        Assert.Equal(account.PcId, Player.Instance.PcDbId);
        Assert.Equal(account.Name, Player.Instance.Name);
        Assert.True(RalleTixSDK.getInstance().IsLogin());
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);
        mClient.ToWorldMap();
    }

    [Fact]
    public void ANewAccountCreatesItsCharacter()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;

        Account standard = ToANewAccount();
        CreateCharacter("Newcomer");

        Account account = mClient.Servers.Account;
        Assert.Equal("Newcomer", Player.Instance.Name);
        Assert.Equal(Account.CreatedPcId, Player.Instance.PcDbId);
        Assert.Equal("Newcomer", account.Name);
        Assert.Equal(1, account.PcClass.ClassId);
        Assert.True(Player.Instance.HasPcClassByClassId(1));
        Assert.Equal(Faction.CELESTIAL, account.UserData.PcData.Faction);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        BackToTheStandardAccount(standard);
    }
}
