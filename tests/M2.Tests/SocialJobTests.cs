using System.Linq;
using M2UnityHost;
using UnityEngine;
using Xunit;

// The social pages and the lands' friends' help list: each from the world map by a player's taps,
// to its result in the client and the server stand-in's account.
[Collection("Client")]
public class SocialJobTests
{
    readonly ClientFixture mClient;

    public SocialJobTests(ClientFixture client)
    {
        mClient = client;
    }

    static string Label(string path)
    {
        GameObject go = ClientHost.Find(path);
        return go != null ? go.GetComponent<UILabel>().text : null;
    }

    // From the town's mini chat, a message on the normal tab through the chat server, the
    // normal tab's channel changed to another the chat server runs (one it doesn't run refused with
    // the channels it runs), then a whisper partner found by name and a whisper to them.
    [Fact]
    public void ChatAndWhisperGoThroughTheChatServer()
    {
        var account = mClient.Servers.Account;
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.TapWhenShown("MiniChat/TownIconRoot/ChatMiniListener", 30);
        mClient.WaitForTop(UIPageKind.Page_NewChatting);
        mClient.Tap("PageNewChatting/NormalTab/EventListener");
        mClient.Type("PageNewChatting/ChannelInput", "2");
        mClient.RunUntil(() => ChattingMgr.Instance.NormalChannel == 2, "the channel changed");
        Assert.Equal(2, account.PublicChannel);
        mClient.Type("PageNewChatting/ChannelInput", "99999");
        mClient.RunUntil(() => (Label("SystemDialog/FixedSizeContent") ?? "").Contains("COMMON_TEXT_CHAT_IMPOSSIBILITY_CHANNEL"), "the channel refused");
        mClient.Tap("SystemDialog/PositiveListener");
        Assert.Equal(2, ChattingMgr.Instance.NormalChannel);
        Assert.Equal(2, account.PublicChannel);
        // Back in the first channel, as the other tests know the account.
        mClient.Type("PageNewChatting/ChannelInput", "1");
        mClient.RunUntil(() => ChattingMgr.Instance.NormalChannel == 1 && account.PublicChannel == 1, "the first channel again");
        int before = ChattingMgr.Instance.GetChatHistory(SytaVia.ChatChannelType.NORMAL).Count;
        mClient.Type("PageNewChatting/ChatInput", "HELLO");
        mClient.Tap("PageNewChatting/ChatInputListener");
        mClient.RunUntil(() => ChattingMgr.Instance.GetChatHistory(SytaVia.ChatChannelType.NORMAL).Count == before + 1, "the message back from the chat server");
        var mine = (ChatUserData)ChattingMgr.Instance.GetChatHistory(SytaVia.ChatChannelType.NORMAL).Last();
        Assert.Equal(mClient.Servers.Account.PcId, mine.PcDbId);
        Assert.True(PageNewChattingShows(mine));

        mClient.Tap("PageNewChatting/WhisperTab/EventListener");
        mClient.Tap("PageNewChatting/AddChatListener");
        mClient.WaitForTop(UIPageKind.Page_NewWhisper);
        mClient.Type("PageNewWhisper/NameInput", "StandinRival");
        mClient.Tap("PageNewWhisper/ConfirmListener");
        mClient.WaitForTop(UIPageKind.Page_NewChatting);
        mClient.Type("PageNewChatting/ChatInput", "HELLO");
        mClient.Tap("PageNewChatting/ChatInputListener");
        mClient.RunUntil(() => ChattingMgr.Instance.GetWhisperChatHistory(2702).Count == 1, "the whisper in its history");
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }

    // The chat of a character with a guild: the standard character leads its guild, so the chat
    // page's guild tab is on for it and opens.
    [Fact]
    public void TheGuildTabOpensForTheGuildsMembers()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        Assert.True(Player.Instance.GuildId > 0);

        mClient.TapWhenShown("MiniChat/TownIconRoot/ChatMiniListener", 30);
        mClient.WaitForTop(UIPageKind.Page_NewChatting);
        mClient.Tap("PageNewChatting/GuildTab/EventListener");
        Assert.Equal(UIChattingTabType.GUILD_TAB, M2.UI.GetCurrentAdditivePage<PageNewChatting>().TabType);
        mClient.Tap("PageNewChatting/NormalTab/EventListener");
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }

    static bool PageNewChattingShows(BaseChatData data)
    {
        return M2.UI.GetCurrentAdditivePage<PageNewChatting>().ChatDataList.Any(d => d.ChatData == data);
    }

    // The friend list, a request of another approved, a character found by name and asked,
    // friendship points given to the friend (timed now, in the account too) and to all (the new
    // friend only: the friend's second gift before the day's reset refused), a friend deleted (its
    // question confirmed after the back key closed the friend page under it).
    [Fact]
    public void FriendsAreListedApprovedRequestedAndDeleted()
    {
        mClient.ToTheDaysStamp();
        var account = mClient.Servers.Account;
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/FriendListener");
        mClient.WaitForTop(UIPageKind.Page_Friend_Main);
        mClient.RunUntil(() => Label("Friend0/BundleData/UserInfo/NameOnly") == "Stand-in Friend", "the friend listed");
        // The top bar: gold once, beside the friend page's ZENNY.
        Assert.Equal(new[] { SytaVia.ItemCategory.CASH, SytaVia.ItemCategory.RUBIT, SytaVia.ItemCategory.ORB, SytaVia.ItemCategory.ZENNY }, PageSystem.Instance.TopBar.Goods.CurrentTypeList);

        mClient.Tap("PageFriend/ApprovalWaitTab/EventListener");
        mClient.RunUntil(() => Label("Friend0/BundleData/UserInfo/NameOnly") == "StandinGuest", "the request listed");
        mClient.Tap("Friend0/BundleData/ApprovalListener");
        mClient.RunUntil(() => Player.Instance.IsFriend(2701), "the request approved");
        Assert.True(account.FriendDataMap.ContainsKey(2701));
        Assert.False(account.ApprovalFriendDataMap.ContainsKey(2701));

        mClient.Tap("PageFriend/SearchTab/EventListener");
        mClient.Type("PageFriend/NameInput", "Rival");
        mClient.Tap("PageFriend/SearchListener");
        mClient.RunUntil(() => Label("Friend0/BundleData/UserInfo/NameOnly") == "StandinRival", "the character found");
        mClient.Tap("Friend0/BundleData/RequestListener");
        mClient.RunUntil(() => Player.Instance.IsRequestFriend(2702), "the request sent");
        Assert.Contains(2702L, account.RequestFriendList);

        mClient.Tap("PageFriend/FriendListTab/EventListener");
        var friend = Player.Instance.GetFriendDataByDbId(2002);
        mClient.RunUntil(() => Label("Friend" + FriendRow("Stand-in Friend") + "/BundleData/UserInfo/NameOnly") != null, "the friend's row");
        mClient.TapWhenShown("Friend" + FriendRow("Stand-in Friend") + "/BundleData/GiveFriendPointListener");
        mClient.RunUntil(() => friend.LastUpdateFriendShipPointTime > System.DateTime.MinValue, "the friend's gift");
        System.DateTime given = account.FriendDataMap[2002].LastUpdateFriendShipPointTime;
        Assert.Equal(given, friend.LastUpdateFriendShipPointTime);
        Assert.True(given > System.DateTime.UtcNow.AddMinutes(-1));
        mClient.Tap("PageFriend/AllGiveFriendPointListener");
        mClient.RunUntil(() => Player.Instance.GetFriendDataByDbId(2701).LastUpdateFriendShipPointTime > System.DateTime.MinValue, "the new friend's gift");
        Assert.Equal(account.FriendDataMap[2701].LastUpdateFriendShipPointTime, Player.Instance.GetFriendDataByDbId(2701).LastUpdateFriendShipPointTime);
        Assert.Equal(given, account.FriendDataMap[2002].LastUpdateFriendShipPointTime);
        Assert.Equal(given, friend.LastUpdateFriendShipPointTime);

        mClient.Tap("PageFriend/DeleteListener");
        mClient.RunUntil(() => Label("Friend0/BundleData/UserInfo/NameOnly") == "StandinGuest", "the new friend listed first");
        mClient.Tap("Friend0/BundleData/DeleteListener");
        // A dialog left from before (e.g. an unpaid purchase) is closed first, as the player would.
        mClient.RunUntil(() =>
        {
            if ((Label("SystemDialog/FixedSizeContent") ?? "").Contains("MESSAGE_ASK_DELETE_FRIEND"))
                return true;
            ClientHost.Tap("SystemDialog/PositiveListener");
            return false;
        }, "the delete question");
        // The back key closes the friend page under the question; its confirm still deletes the friend asked about.
        mClient.Back();
        Assert.Null(M2.UI.GetAdditivePage(UIPageKind.Page_Friend_Main));
        mClient.Tap("SystemDialog/PositiveListener");
        mClient.RunUntil(() => !Player.Instance.IsFriend(2701), "the friend deleted");
        Assert.False(account.FriendDataMap.ContainsKey(2701));
        Assert.Equal(1, Player.Instance.GetFriendCount());
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        // The account as the other tests know it.
        account.RequestFriendList.Remove(2702);
        account.ApprovalFriendDataMap.Add(2701, account.OtherPcList.First(p => p.Id == 2701));
        account.ApprovalFriendDataMap[2701].LastUpdateFriendShipPointTime = System.DateTime.MinValue;
        mClient.ToWorldMap();
    }

    // The friends' help list: the friend's land event, shared with the character, listed
    // after the account's own; its row's button loads it (its owner the friend) to its party
    // setting, whose start enters the event's stage as the player's own land event;
    // given up, nothing cleared.
    [Fact]
    public void FriendsSharedLandEventIsListedAndEntered()
    {
        var account = mClient.Servers.Account;
        var shared = account.SharedLandEvents.Single(e => e.SimplePcData.Id == 2002);
        int clears = shared.ClearCount;
        int stageId = (int)M2TableDB.Stage.GetDataByNAME(M2TableDB.Land.GetDataByID(shared.TableId).STAGE).ID;
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/FriendListener");
        mClient.WaitForTop(UIPageKind.Page_Friend_Main);
        mClient.Tap("PageFriend/HelpTab/EventListener");
        mClient.TapWhenShown("HelpContent/Help1/BundleData/GoodsPoint/EventListener");
        Assert.Equal(account.PcId, ClientHost.Find("HelpContent/Help0/BundleData").GetComponent<UILandEventHelpBundleData>().LandOwnerId);
        var row = ClientHost.Find("HelpContent/Help1/BundleData").GetComponent<UILandEventHelpBundleData>();
        Assert.Equal(2002L, row.LandOwnerId);
        Assert.Equal(shared.Sequence, row.LandEventSequence);
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        Assert.Equal(stageId, M2.UI.GetCurrentAdditivePage<PagePartySetting>().StageId);

        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(SytaVia.StageType.LANDEVENT, Player.Instance.CurrentStageType);
        Assert.Equal(2002L, Player.Instance.CurrentPartyLandOwnerId);
        Assert.Equal(SytaVia.SpawnEventType.LAND_EVENT_NORMAL, LevelController.Instance.GetCurrentSpawnEventType());
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        mClient.Tap("PageBattleZoneBattle/PauseListener");
        mClient.TapWhenShown("PageBattleZoneOption/QuitListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result);
        Assert.Equal(clears, shared.ClearCount);
        // The quests found done (closed), the give-up's guide (closed), the result's way out: the
        // lands' view, and through the town map the world map.
        mClient.RunUntil(() =>
        {
            if (M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete)
                mClient.Back();
            return M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CharPowerUpGuide;
        }, "the give-up's guide");
        mClient.Back();
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main && WorldMapController.Instance.TargetType == WorldMapTargetType.LandRoot
                               && !WorldMapController.Instance.IsCameraMoving && !CutSceneMgr.Instance.IsShowCutScene, "the lands' view");
        mClient.Back();
        mClient.WaitForPage(UIPageKind.Page_TownMap_Main);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    /// <summary>The friend list's row that shows the name (-1: none).</summary>
    static int FriendRow(string name)
    {
        for (int row = 0; ClientHost.Find("Friend" + row) != null; row++)
        {
            if (Label("Friend" + row + "/BundleData/UserInfo/NameOnly") == name)
                return row;
        }
        return -1;
    }

    // With a guild: the town's guild button asks for the player's guild and opens its
    // info as the account holds it, with its master's buttons (the introduction and notice, the
    // log) for the character, its master.
    [Fact]
    public void GuildButtonShowsTheGuildsInfo()
    {
        var account = mClient.Servers.Account;
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.RunUntil(() => Label("PageGuild/GuildInfo/GuildName") == account.Guild.GuildName, "the guild's info");
        Assert.Equal(account.Guild.MasterCharacterName, Label("PageGuild/GuildInfo/GuildMasterName"));
        Assert.True(ClientHost.Find("PageGuild/Waitjoin/EventListener") != null, "the master's join requests tab");
        foreach (string button in new[] { "IntroduceEditListener", "NoticeEditListener", "GuildLogListener" })
            Assert.True(ClientHost.Find("PageGuild/GuildInfo/" + button) != null, "the master's " + button);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }

    // The mail box's list from the top bar (the tabs' counts on their badges), a message
    // read (and taken out), a reward received as a new item; the reward tab's mails all received at
    // once (their gold given, the mails out).
    [Fact]
    public void MailIsReadAndItsRewardReceived()
    {
        const int Gold = 800;
        var account = mClient.Servers.Account;
        Assert.True(mClient.Started, ClientFixture.State());
        int exceptions = EngineHost.Exceptions.Count;
        int items = account.EquipItemList.Count;
        var rewards = account.MailList.Where(m => m.Category == SytaVia.MailTabCategory.REWARD).ToList();
        int gold = account.PlayerAssetMap[Gold];

        mClient.Tap("TopBar/MailListener");
        mClient.WaitForTop(UIPageKind.Page_MailBox_Main);
        mClient.RunUntil(() => Player.Instance.GetMailCategoryList(SytaVia.MailTabCategory.MAIL).Count == 2, "the mail loaded");
        PageMailBox box = M2.UI.GetCurrentAdditivePage<PageMailBox>();
        mClient.RunUntil(() => box.MailCountLabel.text == "2" && box.RewardCountLabel.text == rewards.Count.ToString(), "the tabs' counts");
        Assert.True(box.MailCountIcon.activeSelf && box.RewardCountIcon.activeSelf);

        mClient.Tap("Mail0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_ReadMail);
        Assert.Equal("MAIL_TEXT_WELCOME", Label("PageMailBoxReadMail/Content"));
        mClient.Tap("PageMailBoxReadMail/ConfirmListener");
        mClient.RunUntil(() => Player.Instance.GetMailData(6701) == null, "the message taken out");
        Assert.DoesNotContain(account.MailList, m => m.MailId == 6701);

        mClient.RunUntil(() => Label("Mail0/BundleData/Subject") == "MAIL_TEXT_REWARD", "the reward mail first");
        mClient.Tap("Mail0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_Reward);
        Assert.Equal(items + 1, account.EquipItemList.Count);
        Assert.NotNull(Player.Instance.GetEquipDataByEquipItemDbId(account.EquipItemList.Last().ItemId));
        Assert.Null(Player.Instance.GetMailData(6702));
        Assert.DoesNotContain(account.MailList, m => m.MailId == 6702);

        // The reward tab: its receive-all takes each of its mails' rewards.
        mClient.Back();
        mClient.WaitForTop(UIPageKind.Page_MailBox_Main);
        mClient.Tap("PageMailBox/RewardTab/EventListener");
        mClient.RunUntil(() => Player.Instance.GetMailCategoryList(SytaVia.MailTabCategory.REWARD).Count == rewards.Count, "the reward tab loaded");
        mClient.TapWhenShown("PageMailBox/AllRecevie");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        Assert.Empty(Player.Instance.GetMailCategoryList(SytaVia.MailTabCategory.REWARD));
        Assert.Equal(0, Player.Instance.GetMailCategoryCount(SytaVia.MailTabCategory.REWARD));
        Assert.DoesNotContain(account.MailList, m => m.Category == SytaVia.MailTabCategory.REWARD);
        Assert.Equal(gold + rewards.Sum(m => m.ItemAmount), account.PlayerAssetMap[Gold]);
        Assert.Equal(gold + rewards.Sum(m => m.ItemAmount), Player.Instance.GetAsset(Gold));
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        // The gold as before, as the other tests know the account.
        account.PlayerAssetMap[Gold] = gold;
        Player.Instance.SetAsset(Gold, gold);
        mClient.ToWorldMap();
    }
}
