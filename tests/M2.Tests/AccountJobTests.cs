using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The start and the account, each from the world map by a player's taps: sign out and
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
    /// the title's tap then meets the login's Account_not_found, which starts the prologue
    /// (GameManager.InitTutorialGame, the TRIGGER_PROLOG trigger), which leads to the creation page.
    /// </summary>
    Account ToANewAccount()
    {
        Account standard = mClient.Servers.Account;
        SignOutToTitle();
        mClient.Servers.Account = new Account(false);
        TapTitle();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_CreatePc_Main, "the prologue's creation page", 30 * 60);
        return standard;
    }

    /// <summary>
    /// A new character's lobby tutorial (Tutorial 200, 201): each step's narrator line, tapped away,
    /// and the tooltip of its trigger group (TUTORIAL_TOOLTIP), confirmed.
    /// </summary>
    void PlayTheLobbyTutorial(System.Action<int> started = null, System.Action<int> finished = null, System.Action<PageTutorialToolTip> tooltip = null)
    {
        TutorialSystem tutorials = GameManager.Instance.TutorialSystem;
        foreach (int step in new[] { 200, 201 })
        {
            mClient.RunUntil(() => tutorials.IsPlayingTutorial() && tutorials.GetCurrentTutorialInfo().Id == step
                && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_StoryDialog, "tutorial step " + step);
            started?.Invoke(step);
            mClient.Tap("PageStoryDialog/InputAreaListener");
            mClient.RunUntil(() => tutorials.IsClearTutorial(step) || M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Tutorial_ToolTip, "tutorial step " + step + "'s next trigger");
            if (!tutorials.IsClearTutorial(step))
            {
                tooltip?.Invoke(M2.UI.GetCurrentAdditivePage<PageTutorialToolTip>());
                mClient.Tap("PageTutorialToolTip/Confirm");
            }
            mClient.RunUntil(() => tutorials.IsClearTutorial(step), "tutorial step " + step + " finished");
            finished?.Invoke(step);
        }
        mClient.RunUntil(() => !tutorials.IsPlayingTutorial() && M2.UI.GetAdditivePageCount() == 0, "the tutorial's end");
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

    /// <summary>
    /// Waits for the system dialog that shows the text and taps its positive button; a dialog left
    /// by an earlier job (an unpaid purchase's notice) is tapped away first, as the player would.
    /// </summary>
    void TapDialog(string text)
    {
        mClient.RunUntil(() =>
        {
            GameObject content = ClientHost.Find("SystemDialog/FixedSizeContent");
            if (content == null || content.GetComponent<UILabel>().text == text)
                return content != null;
            ClientHost.Tap("SystemDialog/PositiveListener");
            return false;
        }, "the dialog " + text);
        mClient.Tap("SystemDialog/PositiveListener");
    }

    /// <summary>The options page from the top bar.</summary>
    void OpenOptions()
    {
        mClient.Tap("TopBar/ConfigListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Config, "the options page");
    }

    [Fact]
    public void SignOutAndBackInChoosesTheServerAndTheCharacterAgain()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;
        Account account = mClient.Servers.Account;

        // Signed out while the character's titles page is open, which asks the server once more
        // as it closes.
        OpenTitles();
        SignOutToTitle();
        Assert.False(RalleTixSDK.getInstance().IsLogin());
        TapTitle();
        WaitForWorldMap();

        Assert.Equal(account.GroupName, User.Instance.ServerName);
        Assert.Equal(User.Instance.ServerCode, PlayerPrefs.GetString("LastLoginServerCode"));
        Assert.Equal(account.PcId, Player.Instance.PcDbId);
        Assert.Equal(account.Name, Player.Instance.Name);
        Assert.True(RalleTixSDK.getInstance().IsLogin());

        // A page's request reaches the server after the new login: the title (600) put on or off,
        // in the account too, and back as it was.
        OpenTitles();
        int title = account.UserData.PcData.SelectHonorTitle;
        foreach (int next in new[] { title == 0 ? 600 : 0, title })
        {
            mClient.Tap(next == 0 ? "PageHonorTitle/HonorTitleNotUse" : "PageHonorTitle/HonorTitleUse");
            mClient.RunUntil(() => account.UserData.PcData.SelectHonorTitle == next && Player.Instance.IsUseHonorTitleItemTableId(600) == (next != 0), "the title " + next);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    /// <summary>The town's roster, its player-character tab, the character's info page, its titles.</summary>
    void OpenTitles()
    {
        mClient.ToTown();
        mClient.Tap("CharacterListener");
        mClient.WaitForTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("PcClassTab/EventListener");
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("HonorTitleListener");
        mClient.WaitForTop(UIPageKind.Page_HonorTitle);
    }

    [Fact]
    public void ANewAccountCreatesItsCharacter()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;

        Account standard = ToANewAccount();
        mClient.CreateCharacter("Newcomer");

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

    [Fact]
    public void ANewCharacterPlaysThePrologueAndTheLobbyTutorialStepByStep()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;

        // The prologue: a stand-in player for the tutorial game, then TRIGGER_PROLOG's step to the
        // creation page, which marks the prologue done.
        Account standard = ToANewAccount();
        Assert.True(User.Instance.IsClearTutorialStage);
        mClient.CreateCharacter("Learner");
        WaitForWorldMap();

        // The lobby tutorial's steps, each a narrator's line the player taps away, each started
        // and finished on the server (CGStartTutorialReq, CGFinishTutorialReq).
        var done = mClient.Servers.Account.UserData.BasicInfo.TutorialIdMap;
        PlayTheLobbyTutorial(step => Assert.False(done[step]), step => Assert.True(done[step]));

        // The new character, of no guild, chats: from the world map's mini chat a message on the
        // normal tab goes to the chat server and back.
        mClient.Tap("MiniChat/DefaultIconRoot/ChatMiniListener");
        mClient.WaitForTop(UIPageKind.Page_NewChatting);
        mClient.Tap("PageNewChatting/NormalTab/EventListener");
        int before = ChattingMgr.Instance.GetChatHistory(ChatChannelType.NORMAL).Count;
        mClient.Type("PageNewChatting/ChatInput", "HELLO");
        mClient.Tap("PageNewChatting/ChatInputListener");
        mClient.RunUntil(() => ChattingMgr.Instance.GetChatHistory(ChatChannelType.NORMAL).Count == before + 1, "the message back from the chat server");
        Assert.Equal(Account.CreatedPcId, ((ChatUserData)ChattingMgr.Instance.GetChatHistory(ChatChannelType.NORMAL).Last()).PcDbId);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);
        mClient.ToWorldMap();

        BackToTheStandardAccount(standard);
    }

    // The tutorial's tooltip: the lobby tutorial's second step, its narrator line tapped
    // away, shows its trigger group's tooltip (the Trigger row's STRINGVALUE title and STRINGVALUE2
    // text), which pauses the step until confirmed; the step then finished on the server.
    [Fact]
    public void TheLobbyTutorialShowsItsTooltip()
    {
        int exceptions = EngineHost.Exceptions.Count;
        Account standard = ToANewAccount();
        mClient.CreateCharacter("Pupil");
        WaitForWorldMap();

        var row = M2TableDB.Trigger.Rows.Single(t => t.TRIGGERKIND == "TUTORIAL_TOOLTIP");
        var done = mClient.Servers.Account.UserData.BasicInfo.TutorialIdMap;
        int shown = 0;
        PlayTheLobbyTutorial(tooltip: page =>
        {
            Assert.Equal(row.TRIGGERGROUPNAME, GameManager.Instance.TutorialSystem.GetCurrentTutorialInfo().StartTriggerName);
            Assert.Equal(M2Util.OutputString(row.STRINGVALUE, StringType.NORMAL, true), page.Title.text);
            Assert.Equal(M2Util.OutputString(row.STRINGVALUE2, StringType.NORMAL, true), page.Desc.text);
            Assert.False(done[201]);
            shown++;
        });
        Assert.Equal(1, shown);
        Assert.True(done[201]);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);
        mClient.ToWorldMap();

        BackToTheStandardAccount(standard);
    }

    [Fact]
    public void OptionsChangeSettingsRegisterACouponAndDeleteTheAccount()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;
        OpenOptions();

        // The graphic tab: effects off and on again; the sound tab: the music off and on again.
        mClient.Tap("PageConfig/GraphicTab/EventListener");
        mClient.Tap("PageConfig/EffectTab1/EventListener");
        Assert.False(OptionData.Instance.DisplayEffect);
        Assert.True(FxHelper.DisableVfx);
        mClient.Tap("PageConfig/EffectTab0/EventListener");
        Assert.True(OptionData.Instance.DisplayEffect);
        Assert.False(FxHelper.DisableVfx);
        mClient.Tap("PageConfig/GameTab/EventListener");
        bool music = OptionData.Instance.Bgm;
        mClient.Tap("PageConfig/BGMToggle/EventListener");
        Assert.Equal(!music, OptionData.Instance.Bgm);
        mClient.Tap("PageConfig/BGMToggle/EventListener");
        Assert.Equal(music, OptionData.Instance.Bgm);

        // A coupon that the account holds, registered (CGUseCouponReq): the reward notice, and used.
        mClient.Tap("PageConfig/CouponListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CouponRegister, "the coupon page");
        mClient.Type("PageCouponRegister/InputCode", "standincoupon01");
        mClient.Tap("PageCouponRegister/ConfirmListener");
        TapDialog(M2Util.OutputString(M2StrID.MESSAGE_RECEIVED_COUPON_REWARD));
        Assert.True(mClient.Servers.Account.Coupons["STANDINCOUPON01"]);
        mClient.Tap("PageCouponRegister/CancelListener");

        // The guild master may not delete the account: error 64, and no deletion page.
        mClient.Tap("PageConfig/LeaveAccountListener");
        Assert.NotEqual(UIPageKind.Page_ConfigLeaveAccount, M2.UI.GetCurrentAdditivePageKind());
        TapDialog(M2Util.OuputShareErrorString((ContentsErrorCode)64));
        mClient.ToWorldMap();

        // The coupon's reward, a reward mail: the mailbox's reward tab, its newest mail
        // taken (the coupon's gold shown on the reward page, given, in the account too; put back after).
        var account = mClient.Servers.Account;
        var mail = account.MailList.Single(m => m.Purpose == MailPurpose.Coupon);
        int gold = account.PlayerAssetMap[mail.ItemTableId];
        mClient.Tap("TopBar/MailListener");
        mClient.WaitForTop(UIPageKind.Page_MailBox_Main);
        mClient.TapWhenShown("PageMailBox/RewardTab/EventListener");
        mClient.RunUntil(() => Player.Instance.GetMailCategoryList(MailTabCategory.REWARD).Contains(mail.MailId), "the coupon's mail loaded");
        mClient.TapWhenShown("Mail0/BundleData/ReceiveListener");
        mClient.RunUntil(() => Player.Instance.GetMailData(mail.MailId) == null, "the coupon's reward taken");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        var shown = Assert.Single(M2.UI.GetCurrentAdditivePage<PageRewardList>().RewardList);
        Assert.Equal("RUBIT_01", shown.GetItemTableData().NAME);
        Assert.Equal(1000, shown.GetRewardAmount());
        Assert.Equal(gold + account.CouponRewards["STANDINCOUPON01"].Value, account.PlayerAssetMap[mail.ItemTableId]);
        Assert.Equal(account.PlayerAssetMap[mail.ItemTableId], Player.Instance.GetAsset(mail.ItemTableId));
        account.PlayerAssetMap[mail.ItemTableId] = gold;
        Player.Instance.SetAsset(mail.ItemTableId, gold);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);
        mClient.ToWorldMap();

        // A character that is no guild master deletes the account: the code typed, delete, yes
        // (CGDeleteUserReq), and back to the title; the stand-in's account has no character left.
        Account standard = ToANewAccount();
        mClient.CreateCharacter("Leaver");
        WaitForWorldMap();
        PlayTheLobbyTutorial();
        exceptions = EngineHost.Exceptions.Count;
        OpenOptions();
        mClient.Tap("PageConfig/LeaveAccountListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_ConfigLeaveAccount, "the delete account page");
        PageConfigLeaveAccount leave = M2.UI.GetCurrentAdditivePage<PageConfigLeaveAccount>();
        // The code typed, then a letter added to it: no longer the code, the delete button off
        // again.
        mClient.Type("PageConfigLeaveAccount/InputCode", leave.CheckCode.text);
        mClient.Type("PageConfigLeaveAccount/InputCode", leave.CheckCode.text + "a");
        Assert.False(UICamera.Touchable(ClientHost.Find("PageConfigLeaveAccount/LeaveAccountEventListener")), "the delete button on for a code with a letter");
        mClient.Type("PageConfigLeaveAccount/InputCode", leave.CheckCode.text);
        mClient.Tap("PageConfigLeaveAccount/LeaveAccountEventListener");
        TapDialog(M2Util.OutputString(M2StrID.CONFIG_LEAVE_ACCOUNT_DESC));
        TapDialog(M2Util.OutputString(M2StrID.CONFIG_LEAVE_ACCOUNT_DIOLOG_INFO_MESSAGE));
        WaitForTitle();
        Assert.Equal(0, mClient.Servers.Account.PcId);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        BackToTheStandardAccount(standard);
    }
}
