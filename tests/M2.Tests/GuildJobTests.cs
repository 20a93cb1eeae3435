using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The guild and the rankings: each from the world map by a player's taps, to its result in
// the client and the server stand-in's account.
[Collection("Client")]
public class GuildJobTests
{
    const int Gold = 800;
    const int Stones = 7270;

    readonly ClientFixture mClient;

    public GuildJobTests(ClientFixture client)
    {
        mClient = client;
    }

    static string Label(string path)
    {
        GameObject go = ClientHost.Find(path);
        return go != null ? go.GetComponent<UILabel>().text : null;
    }

    /// <summary>
    /// From the guild's page: its skills tab, the first skill's level-up page, one of the day's
    /// donations confirmed: the skill at level 1, its cut scene.
    /// </summary>
    void DonateToTheFirstSkill()
    {
        mClient.Tap("PageGuild/Skill/EventListener");
        mClient.TapWhenShown("GuildSkill/GuildSkillTree/Type1Icons0");
        mClient.WaitForTop(UIPageKind.Page_Skill_DetailInfo);
        mClient.Tap("PageSkillDetailInfo/SkillDetailInfo/GrowthListener");
        mClient.WaitForTop(UIPageKind.Page_Guild_SkillLevelUp);
        mClient.Tap("PageGuildSkillLevelUp/SkillUpListener");
        TapDialog("GUILD_SKILL_UP_INVEST_ASK");
        mClient.RunUntil(() => Player.Instance.GuildSkillLv[0] == 1 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.CutScene_SkillLevelUp, "the skill raised");
    }

    /// <summary>
    /// From the guild's page: the day's three donations to the first skill (its level 1 at the
    /// first, 2 at the third), the skill's cut scenes confirmed and the guild's level-up cut scene
    /// closed: true where that one showed.
    /// </summary>
    bool DonateTheDaysDonations()
    {
        DonateToTheFirstSkill();
        mClient.Tap("CutSceneSkillLevelUp/ConfirmListener");
        ToTheFirstSkillsLevelUp();
        for (int left = 1; left >= 0; left--)
        {
            mClient.TapWhenShown("PageGuildSkillLevelUp/SkillUpListener");
            TapDialog("GUILD_SKILL_UP_INVEST_ASK");
            mClient.RunUntil(() => Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE) == left, "a donation");
        }
        bool skillLevelUp = false, guildLevelUp = false;
        mClient.RunUntil(() =>
        {
            var top = M2.UI.GetCurrentAdditivePageKind();
            guildLevelUp |= top == UIPageKind.CutScene_GuildLevelUp;
            skillLevelUp |= top == UIPageKind.CutScene_SkillLevelUp;
            if (top == UIPageKind.CutScene_GuildLevelUp)
                mClient.Back();
            ClientHost.Tap("CutSceneSkillLevelUp/ConfirmListener");
            return skillLevelUp && top == UIPageKind.Page_Guild && !EngineHost.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_Guild, 60);
        }, "the skill's and the guild's cut scenes");
        return guildLevelUp;
    }

    /// <summary>From the guild's skill tab: the first skill's detail page, its level-up page.</summary>
    void ToTheFirstSkillsLevelUp()
    {
        mClient.TapWhenShown("GuildSkill/GuildSkillTree/Type1Icons0");
        mClient.WaitForTop(UIPageKind.Page_Skill_DetailInfo);
        mClient.TapWhenShown("PageSkillDetailInfo/SkillDetailInfo/GrowthListener");
        mClient.WaitForTop(UIPageKind.Page_Guild_SkillLevelUp);
    }

    /// <summary>
    /// The guild, its first skill, the day's donations and their resets, the gold, magic stones
    /// and the character's contribution as before a test's donations, in the account, and the
    /// client's at a login, as the other tests know them.
    /// </summary>
    void PutBackTheDonations(int gold, int stones, int contribution)
    {
        var account = mClient.Servers.Account;
        lock (account)
        {
            account.GuildSkillValue.LvExpList[0] = new LvExp();
            account.PlayerAssetMap[(int)ItemCategory.REMAIN_DONATE] = 3;
            account.PlayerAssetMap[(int)ItemCategory.REMAIN_DONATE_RESET] = 1;
            account.PlayerAssetMap[Gold] = gold;
            account.PlayerAssetMap[Stones] = stones;
            account.MemberList.First(m => m.Id == account.PcId).ContributionPoint = contribution;
            account.Guild.GuildLevel = 1;
            account.Guild.Exp = 0;
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
    }

    /// <summary>
    /// A dialog that shows the text, its positive button tapped; a dialog left by an earlier job is
    /// tapped away first, as the player would.
    /// </summary>
    void TapDialog(string text)
    {
        mClient.RunUntil(() =>
        {
            string shown = Label("SystemDialog/FixedSizeContent");
            if (shown != null && shown.Contains(text))
                return true;
            ClientHost.Tap("SystemDialog/PositiveListener");
            return false;
        }, "the dialog " + text);
        mClient.Tap("SystemDialog/PositiveListener");
    }

    // Without a guild: a newly created character (an account without one, as the servers
    // started with --no-character hold it) has no guild: the town's guild button opens the search,
    // the rival's guild is found by name and asked to join, and its master accepts (the character a
    // member, who donates to its skill); the character leaves it from the guild log page, and creates a guild of its own for
    // GUILD_CREATE_COST points (its master never picked the war: on a day of play, the guild war's
    // page refused, its dialog), which it dismisses, its only member, from the guild log page (no
    // guild in the account either: the next guild tap opens the search). Back to the standard
    // account afterwards.
    [Fact]
    public void WithoutAGuildJoinLeaveAndCreate()
    {
        const int Points = 804;
        Account standard = mClient.Servers.Account;
        ToANewCharacter("Joiner");
        var account = mClient.Servers.Account;
        int points = account.PlayerAssetMap[Points];
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.RunUntil(() => ClientHost.Find("PageGuild/GuildSearch") != null && Label("SearchRecyclingContent/Guild0/BundleData/InfoRoot/Master") == "StandinRival", "the recommended guild");
        mClient.Type("PageGuild/GuildSearch/NameInput", "Rival");
        mClient.Tap("PageGuild/GuildSearch/SearchListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePage<PageGuild>().GuildSearch.SearchList.Count == 1, "the guild found by name");
        mClient.Tap("GuildSearch/SearchRecyclingContent/Guild0/BundleData/JoinListener");
        mClient.RunUntil(() => Player.Instance.GuildId == 5702 && Player.Instance.GuildPosition == GuildPosition.NORMAL && M2.UI.GetAdditivePageCount() == 0, "the join accepted");
        Assert.Equal(5702, account.Guild.GuildId);
        Assert.Equal(new[] { 2702L, account.PcId }, account.MemberList.Select(m => m.Id));
        // Gold of the bingo event's quest, the first donation's price.
        mClient.TapWhenShown("LobbyIconList/BingoEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_BingoEvent);
        mClient.Tap("PageBingoEvent/Tabs1/EventListener");
        mClient.TapWhenShown("PageBingoEvent/BingoQuest/RecyclingContent/Slot0/BundleData/RecieveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.Back();

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.RunUntil(() => Label("PageGuild/GuildInfo/GuildMasterName") == "StandinRival", "the guild's info for a member");
        Assert.Null(ClientHost.Find("PageGuild/GuildInfo/NoticeEditListener"));
        // The member's tabs (no search nor create): its guild's skills and help requests as the
        // master's; one of the day's donations (a character's, Guild_Donation's counts) raises the
        // first skill, its level kept after a login.
        Assert.Null(ClientHost.Find("PageGuild/Create/EventListener"));
        DonateToTheFirstSkill();
        Assert.Equal(M2TableDB.Guild_Donation.rowsByCOUNT.Count - 1, account.PlayerAssetMap[(int)ItemCategory.REMAIN_DONATE]);
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        mClient.ToTown();
        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.RunUntil(() => Player.Instance.GuildSkillLv.FirstOrDefault() == 1 && Label("PageGuild/GuildInfo/GuildMasterName") == "StandinRival", "the skill's level after a login");
        mClient.Tap("PageGuild/Community/EventListener");
        mClient.RunUntil(() => ClientHost.Find("PageGuild/GuildSubTab/GuildHelp") != null, "the help requests");
        mClient.Tap("PageGuild/Info/EventListener");
        mClient.Tap("PageGuild/GuildInfo/GuildLogListener");
        mClient.WaitForTop(UIPageKind.Page_Guild_Log);
        // The guild's log, newest first, a row each: the first skill raised by the donation, the
        // character's joining, the guild's creation.
        var log = M2.UI.GetCurrentAdditivePage<PageGuildLog>();
        mClient.RunUntil(() => log.GuildLogList.Select(e => e.Type).SequenceEqual(new[] { GuildLogType.GUILD_SKILL, GuildLogType.GUILD_JOIN, GuildLogType.CREATE }), "the guild's log");
        Assert.All(new[] { 0, 1, 2 }, i => Assert.False(string.IsNullOrEmpty(Label("LogRecyclingContent/Log" + i + "/BundleData/Content"))));
        mClient.Tap("PageGuildLog/LeaveGuildListener");
        TapDialog("GUILD_TEXT_ASKLEAVE");
        mClient.RunUntil(() => Player.Instance.GuildId == 0 && M2.UI.GetAdditivePageCount() == 0, "the guild left");
        Assert.Null(account.Guild);
        Assert.Equal(0, account.UserData.PcData.GuildId);
        Assert.Equal(1, account.OtherGuildList[0].CurrentMemberCount);

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.TapWhenShown("PageGuild/Create/EventListener");
        // The emblem: the second symbol colour (the symbol tab's), the form tab's second form and
        // second background colour, kept as the new guild's.
        mClient.Tap("PageGuild/GuildCreate/ColorBundleDatas1");
        mClient.Tap("PageGuild/GuildCreate/Form/EventListener");
        mClient.TapWhenShown("FormRecyclingContent/Slot0/BundleDataList1");
        mClient.Tap("PageGuild/GuildCreate/ColorBundleDatas1");
        mClient.Type("PageGuild/GuildCreate/GuildName", "NewGuild");
        mClient.Tap("PageGuild/GuildCreate/GoodsPoint/EventListener");
        mClient.RunUntil(() => Player.Instance.GuildName == "NewGuild" && Player.Instance.GuildPosition == GuildPosition.MASTER, "the guild created");
        TapDialog("GUILD_CREATE_END_MSG");
        Assert.Equal("NewGuild", account.Guild.GuildName);
        Color32 symbolColor = GGuildHelper.SymbolColorDatas[1].COLOR.RgbToColor(), backgroundColor = GGuildHelper.BackGroundColorDatas[1].COLOR.RgbToColor();
        Assert.Equal(((int)GGuildHelper.FormDatas[1].ID, backgroundColor.r, backgroundColor.g, backgroundColor.b), ((int)account.Guild.Emblem.FormId, account.Guild.Emblem.BackgroundRed, account.Guild.Emblem.BackgroundGreen, account.Guild.Emblem.BackgroundBlue));
        Assert.Equal((symbolColor.r, symbolColor.g, symbolColor.b), (account.Guild.Emblem.SymbolRed, account.Guild.Emblem.SymbolGreen, account.Guild.Emblem.SymbolBlue));
        Assert.Equal(account.PcId, account.Guild.MasterPcId);
        Assert.Equal(points - M2SharedConfig.Instance.GUILD_CREATE_COST, account.PlayerAssetMap[Points]);
        // The guild war on a day of play: the new guild's master never picked the war, its dialog; back
        // from the PvP view to the world view, the town.
        mClient.ToWorldMap();
        bool pickDay = GBattleZoneHelper.GetTodayGuildWarState() == GuildWarState.PICK;
        if (pickDay)
            ToTheServersDay(TimeUtil.GetCurrentServerLocalDateTime().AddDays(1).DayOfWeek);
        ToTheGuildWarsPickPage();
        mClient.Tap("PageGuildWarPick/SubmitButtonListener");
        TapDialog("GUILD_WAR_MASTER_DID_NOT_PICK");
        mClient.ToWorldMap();
        mClient.Back();
        mClient.RunUntil(() => WorldMapController.Instance.TargetType == WorldMapTargetType.Main && !WorldMapController.Instance.IsCameraMoving, "the world view");
        if (pickDay)
            mClient.ToTheClock(System.TimeSpan.Zero);
        mClient.ToTown();

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.RunUntil(() => Label("PageGuild/GuildInfo/GuildName") == "NewGuild", "the new guild's info");
        mClient.Tap("PageGuild/GuildInfo/GuildLogListener");
        mClient.WaitForTop(UIPageKind.Page_Guild_Log);
        mClient.Tap("PageGuildLog/DissmissGuildListener");
        TapDialog("GUILD_TEXT_ASKDISMISS");
        mClient.RunUntil(() => Player.Instance.GuildId == 0 && M2.UI.GetAdditivePageCount() == 0, "the guild dismissed");
        Assert.Null(account.Guild);
        Assert.Equal(0, account.UserData.PcData.GuildId);
        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.RunUntil(() => ClientHost.Find("PageGuild/GuildSearch") != null, "the search, without a guild");
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
        mClient.ToTheAccount(standard);
    }

    /// <summary>
    /// Signed out in the sign-in SDK's menu, the servers' account becomes one without a character
    /// (as --no-character starts them); the title's tap leads through the prologue to the creation
    /// page, where the player creates a character of the name, and the lobby tutorial's two
    /// narrator lines are tapped away (the second step's tooltip confirmed).
    /// </summary>
    void ToANewCharacter(string name)
    {
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Servers.Account = new Account(false);
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_CreatePc_Main, "the prologue's creation page", 30 * 60);
        mClient.CreateCharacter(name);
        TutorialSystem tutorials = GameManager.Instance.TutorialSystem;
        foreach (int step in new[] { 200, 201 })
        {
            mClient.RunUntil(() => tutorials.IsPlayingTutorial() && tutorials.GetCurrentTutorialInfo().Id == step && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_StoryDialog, "tutorial step " + step, 30 * 60);
            mClient.Tap("PageStoryDialog/InputAreaListener");
            if (step == 201)
                mClient.TapWhenShown("PageTutorialToolTip/Confirm");
            mClient.RunUntil(() => tutorials.IsClearTutorial(step), "tutorial step " + step + " finished");
        }
        mClient.RunUntil(() => !tutorials.IsPlayingTutorial() && M2.UI.GetAdditivePageCount() == 0 && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after the tutorial");
    }

    // Guild skills: the guild page's skill tab shows the guild's skills (the Guild_Skill
    // rows); a skill's icon opens its level-up page, and one of the day's donations (gold, the first
    // Guild_Donation row's) raises it a level (its LV_COUNT1 reached) and gives the character the
    // row's CONTRIBUTION_POINT in the guild and the guild its GUILD_EXP1, in the account too.
    [Fact]
    public void AGuildSkillIsRaisedByADonation()
    {
        mClient.ToTheDaysStamp();
        const int Donations = (int)ItemCategory.REMAIN_DONATE;
        var account = mClient.Servers.Account;
        int gold, contribution;
        var me = account.MemberList.First(m => m.Id == account.PcId);
        lock (account)
        {
            gold = account.PlayerAssetMap[Gold];
            contribution = me.ContributionPoint;
        }
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        DonateToTheFirstSkill();
        lock (account)
        {
            Assert.Equal(1, account.GuildSkillValue.LvExpList[0].Level);
            Assert.Equal(2, account.PlayerAssetMap[Donations]);
            Assert.Equal(gold - 100, account.PlayerAssetMap[Gold]);
            Assert.Equal(contribution + M2TableDB.Guild_Donation.GetDataByCOUNT(1).CONTRIBUTION_POINT, me.ContributionPoint);
            Assert.Equal((int)M2TableDB.Guild_Skill_Level_Up.GetDataByID(7400).GUILD_EXP[0], account.Guild.Exp);
        }
        Assert.Equal(2, Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE));
        Assert.Equal(gold - 100, Player.Instance.GetAsset(Gold));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        // The skill, the donations and the gold as before, as the other tests know the account.
        lock (account)
        {
            account.GuildSkillValue.LvExpList[0] = new LvExp();
            account.PlayerAssetMap[Donations] = 3;
            account.PlayerAssetMap[Gold] = gold;
            me.ContributionPoint = contribution;
            account.Guild.Exp = 0;
        }
        Player.Instance.SetGuildSkillLevel(new GuildSkillValue { LvExpList = { new LvExp() } });
        Player.Instance.SetAsset(ItemCategory.REMAIN_DONATE, 3);
        Player.Instance.SetAsset(Gold, gold);
        mClient.ToWorldMap();
    }

    // The guild's level-up: the day's three donations give the guild the GUILD_EXP of
    // the levels they work towards (10, 20, 20), Guild_Level 1's REQUIRE_EXP (50): the guild a
    // level up, its cut scene; in the account too, kept after a login.
    [Fact]
    public void TheGuildLevelsUpByTheDaysDonations()
    {
        mClient.ToTheDaysStamp();
        var account = mClient.Servers.Account;
        int gold, stones, contribution;
        lock (account)
        {
            gold = account.PlayerAssetMap[Gold];
            stones = account.PlayerAssetMap[Stones];
            contribution = account.MemberList.First(m => m.Id == account.PcId).ContributionPoint;
            Assert.Equal(1, account.Guild.GuildLevel);
            Assert.Equal(0, account.Guild.Exp);
        }
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        Assert.True(DonateTheDaysDonations(), "the guild's level-up cut scene; " + ClientFixture.State());
        lock (account)
        {
            Assert.Equal(2, account.Guild.GuildLevel);
            Assert.Equal(0, account.Guild.Exp);
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        mClient.ToTown();
        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        UIGuildInfo info = M2.UI.GetCurrentAdditivePage<PageGuild>().GuildInfo;
        mClient.RunUntil(() => info.GetGuildInfo != null && info.GetGuildInfo.GuildLevel == 2, "the guild's level after a login");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        PutBackTheDonations(gold, stones, contribution);
    }

    // The donations' reset: the day's three donations made, the skill's level-up page
    // shows the reset's price (Guild_Donation_Reset's first row's RESET_COST magic stones), bought
    // in its price page: the donations back, no reset left (its button off), the stones spent; in
    // the account too, kept after a login.
    [Fact]
    public void TheDaysDonationsAreBoughtBack()
    {
        mClient.ToTheDaysStamp();
        var account = mClient.Servers.Account;
        int cost = M2TableDB.Guild_Donation_Reset.GetDataByRESET_COUNT(1).RESET_COST;
        int gold, stones, contribution;
        lock (account)
        {
            gold = account.PlayerAssetMap[Gold];
            stones = account.PlayerAssetMap[Stones];
            contribution = account.MemberList.First(m => m.Id == account.PcId).ContributionPoint;
        }
        Assert.Equal(1, Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE_RESET));
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        DonateTheDaysDonations();
        ToTheFirstSkillsLevelUp();
        var page = M2.UI.GetCurrentAdditivePage<PageGuildSkillLevelUp>();
        Assert.Equal(cost, page.GoodsPoint.Point.GetValueAmount());
        mClient.TapWhenShown("PageGuildSkillLevelUp/GoodsPoint/EventListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueButtonOneGoodsPointButton/EventListener");
        mClient.RunUntil(() => Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE) == 3 && Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE_RESET) == 0, "the donations bought back");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Guild_SkillLevelUp && !UICamera.Touchable(page.GoodsPoint.EventListener.gameObject), "the reset's button off");
        Assert.Equal(stones - cost, Player.Instance.GetAsset(Stones));
        lock (account)
        {
            Assert.Equal(3, account.PlayerAssetMap[(int)ItemCategory.REMAIN_DONATE]);
            Assert.Equal(0, account.PlayerAssetMap[(int)ItemCategory.REMAIN_DONATE_RESET]);
            Assert.Equal(stones - cost, account.PlayerAssetMap[Stones]);
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        Assert.Equal(3, Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE));
        Assert.Equal(0, Player.Instance.GetAsset(ItemCategory.REMAIN_DONATE_RESET));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        PutBackTheDonations(gold, stones, contribution);
    }

    // Guild war: the PvP view's guild isle asks for the war's info (the character's guild,
    // its match), and on a day of play (the Guild_War_Event schedule) the pick page's button asks
    // for the target: the war's page, the server's other guild against the character's on the
    // Guild_War_Stage places. The first place's stage entered with the war's party (the auto
    // party): the board shows the place entered, the opposing guild's invitation to its match; its
    // accept, the match on the battle server fought to its time (a draw): the place's result, in the
    // account and on the war's page again (each guild the place's DRAW points); then the second
    // place's match in the same session, given up.
    [Fact]
    public void TheGuildWarIsEntered()
    {
        var account = mClient.Servers.Account;
        int exceptions = EngineHost.Exceptions.Count;
        // On the schedule's pick day, the next day's play.
        bool pickDay = GBattleZoneHelper.GetTodayGuildWarState() == GuildWarState.PICK;
        if (pickDay)
            ToTheServersDay(TimeUtil.GetCurrentServerLocalDateTime().AddDays(1).DayOfWeek);

        // The pick page's match list: the war's match a row, its opposing guild's button that guild's info.
        var play = ToTheGuildWar(() =>
        {
            mClient.Tap("MatchingInfoRecyclingContents/Slot0/BundleData/InfoButtons1");
            mClient.WaitForTop(UIPageKind.Page_Guild);
            Assert.Equal(account.OtherGuildList[0].GuildName, M2.UI.GetCurrentAdditivePage<PageGuild>().GuildInfo.GuildName.text);
            mClient.TapWhenShown("PageGuild/PAGE_WINDOW(Clone)/CloseListener");
            mClient.WaitForTop(UIPageKind.Page_Guild_War_Pick);
        });
        Assert.Equal(account.OtherGuildList[0].GuildName, play.TargetGuildName.text);
        Assert.Equal(2, play.GuildWarPlaceList.Count);

        mClient.TapWhenShown("PageGuildWarPlay/Spot0/ConfirmListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.GUILDWAR, party.mStageType);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2TableDB.Guild_War_Stage.SelectByTYPE("GUILDWAR")[0].STAGE_NAME).ID, party.StageId);
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.RunUntil(() => play.GuildWarSpotInfos[0].SelectSpot && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_RealTimePvpMatchConfirm, "the place entered, its match's invitation");
        lock (account)
        {
            Assert.Equal(0, account.GuildWar.SelectedPlaceId);
            Assert.Equal(1, account.GuildWar.Places[0].PlayerCount);
            Assert.Equal(new[] { account.PcClass.Id }, account.GuildWar.PcClassIdList);
            Assert.NotEmpty(account.GuildWar.NpcIdList);
        }

        mClient.Tap("PageRealtimePvpMatchConfirm/Confirm");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.True(GBattleZoneHelper.IsSyncContents(), ClientFixture.State());
        Assert.Equal(2, GPvpBattleHelper.GetClientBattlePlayerList().Count);
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_RealTime_Result, "the result page", 30 * 60);
        lock (account)
            Assert.Equal(BattleResult.DRAW, account.GuildWar.Places[0].Result);
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);

        play = ToTheGuildWar();
        Assert.Equal(BattleResult.DRAW, play.GuildWarPlaceList[0].Result);
        string draw = M2TableDB.Guild_War_Stage.SelectByTYPE("GUILDWAR")[0].DRAW_REWARD_GUILDWAR_POINT.ToString();
        Assert.Equal(draw, play.MyGuildBattlePoint.text);
        Assert.Equal(draw, play.TargetGuildBattlePoint.text);

        // The second place in the same session: its match's room entered on a new battle link (the
        // first's let go by the battle server at its end), its battle given up: the world map. A new
        // match waits REALTIME_PVP_MATCHINGTIMER + 10 s from the last invitation (the client's rule).
        mClient.RunUntil(() => Player.Instance.CanRegisterMatching(false), "the matching's pause", 60 * 30);
        mClient.TapWhenShown("PageGuildWarPlay/Spot0/CancelListener");
        mClient.RunUntil(() => play.GuildWarSpotInfos[1].CanEnterParty, "the first place let go");
        mClient.Tap("PageGuildWarPlay/Spot1/ConfirmListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.TapWhenShown("PageRealtimePvpMatchConfirm/Confirm");
        mClient.RunUntil(() => M2Network.GBattleServer.Instance.Connected && mClient.Servers.Battle.Peers.Any(p => p.PcId == Player.Instance.PcDbId && p.RoomId == (long)GPvpBattleHelper.BattleRoomId), "the second place's battle room joined");
        mClient.GiveUpTheRealtimeMatch();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        // No place entered (the guild picked), the clock the machine's, as the other tests know them.
        lock (account)
            account.GuildWar = new GuildWarRecord { Picked = true };
        mClient.ToWorldMap();
        if (pickDay)
            mClient.ToTheClock(System.TimeSpan.Zero);
    }

    /// <summary>From the world map to the guild war's page: the PvP view's guild isle, the pick page (the given taps there first), its target.</summary>
    PageGuildWarPlay ToTheGuildWar(System.Action onThePickPage = null)
    {
        ToTheGuildWarsPickPage();
        onThePickPage?.Invoke();
        mClient.Tap("PageGuildWarPick/SubmitButtonListener");
        mClient.WaitForPage(UIPageKind.Page_Guild_War_Play);
        return (PageGuildWarPlay)M2.UI.GetPage(UIPageKind.Page_Guild_War_Play);
    }

    /// <summary>From the world map to the guild war's info, the pick page: the PvP view's guild isle.</summary>
    void ToTheGuildWarsPickPage()
    {
        var account = mClient.Servers.Account;
        mClient.Tap("PageWorldMap/WorldListener");
        mClient.RunUntil(() => WorldMapController.Instance.TargetType == WorldMapTargetType.Main && !WorldMapController.Instance.IsCameraMoving, "the world view");
        mClient.TapWhenShown("SkyIsle_PvpRootSkyIsle/NamePanelListener");
        mClient.TapWhenShown("SkyIsle_GuildSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_Guild_War_Pick);
        Assert.Equal(account.Guild.GuildId, M2.UI.GetCurrentAdditivePage<PageGuildWarPick>().MyGuildWarInfoData.GuildId);
    }

    /// <summary>
    /// The server's clock whole days ahead, to the next day of the week (of the server's day) from
    /// today (today: none), logged in again: the client takes its time from the login.
    /// </summary>
    void ToTheServersDay(System.DayOfWeek day)
    {
        var today = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
        mClient.ToTheClock(mClient.Servers.Game.ClockAhead + System.TimeSpan.FromDays(((int)day - (int)today + 7) % 7));
    }

    // The guild war's pick: on the schedule's pick day (its Guild_War_Event OPEN_ day of
    // PICK, the stand-in's clock moved there), the pick page's button is the master's pick of its
    // guild into the war (the standard guild's, picked before): its dialog, the pick kept in the
    // account. The clock back afterwards.
    [Fact]
    public void TheGuildWarIsPickedOnItsPickDay()
    {
        var account = mClient.Servers.Account;
        Assert.Equal("PICK", M2TableDB.Guild_War_Event.GetDataByTYPE("GUILDWAR").OPEN_SUN);
        int exceptions = EngineHost.Exceptions.Count;

        ToTheServersDay(System.DayOfWeek.Sunday);
        ToTheGuildWarsPickPage();
        Assert.Equal(GuildWarState.PICK, GBattleZoneHelper.GetCurrentGuildWarState(TimeUtil.GetCurrentServerLocalDateTime(), out _));
        mClient.Tap("PageGuildWarPick/SubmitButtonListener");
        TapDialog("GUILD_WAR_PICK_SUCCESS");
        lock (account)
            Assert.True(account.GuildWar.Picked);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        // The clock the machine's, as the other tests know it.
        mClient.ToWorldMap();
        mClient.ToTheClock(System.TimeSpan.Zero);
    }

    // Rankings: the town's ranking page's combat power tab lists the characters by their
    // combat power (the character's the client's own, some other players' above it), its guild tab
    // the guilds by their members' total.
    [Fact]
    public void RankingTabsListTheAccountsRanks()
    {
        var account = mClient.Servers.Account;
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/RankingListener");
        mClient.WaitForTop(UIPageKind.Page_Rank);
        PageRank rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        // The first tab's rows in (the rank rob's, none in its settlement hour) before another tab
        // is asked for, as a player sees the page load.
        mClient.RunUntil(() => rank.RankTabTypeList.Count > 0, "the ranking tabs");
        mClient.RankRobListOpen(rank);

        mClient.Tap("RankTabTypeRecyclingContent/Tab" + rank.RankTabTypeList.IndexOf(RankTabType.COMBAT_POWER) + "/BundleData/EventListener");
        mClient.RunUntil(() => rank.RankTabType == RankTabType.COMBAT_POWER && rank.RankList.Count == 1 + account.OtherPcList.Count && rank.RankList.All(r => r is M2Client.RankUser), "the combat power ranking");
        var users = rank.RankList.Cast<M2Client.RankUser>().ToList();
        Assert.Equal(users.Select(u => (int)u.PcData.CombatPower).OrderByDescending(p => p), users.Select(u => (int)u.PcData.CombatPower));
        Assert.All(users, u => Assert.Equal((int)u.PcData.CombatPower, (int)u.Point));
        var mine = users.Single(u => u.PcData.Id == account.PcId);
        Assert.Equal(Player.Instance.GetPcClassDataByDbId(account.PcClass.Id).GetCombatPower(), (int)mine.PcData.CombatPower);
        Assert.True(users.IndexOf(mine) > 0);

        mClient.Tap("RankTabTypeRecyclingContent/Tab" + rank.RankTabTypeList.IndexOf(RankTabType.GUILD) + "/BundleData/EventListener");
        mClient.RunUntil(() => rank.RankTabType == RankTabType.GUILD && rank.RankList.Count == 1 + account.OtherGuildList.Count && rank.RankList.All(r => r is M2Client.GuildCombatPowerRankData), "the guild ranking");
        var guilds = rank.RankList.Cast<M2Client.GuildCombatPowerRankData>().ToList();
        Assert.Equal(guilds.Select(g => g.TotalCombatPower).OrderByDescending(p => p), guilds.Select(g => g.TotalCombatPower));
        var guild = guilds.Single(g => g.GuildId == account.Guild.GuildId);
        Assert.Equal(users.Where(u => account.MemberList.Any(m => m.Id == u.PcData.Id)).Sum(u => (long)(int)u.PcData.CombatPower), guild.TotalCombatPower);

        // The town battle tab: the characters by their town battle points (the account's; the
        // others have won none), each at a Tier_TownBattle tier.
        mClient.Tap("RankTabTypeRecyclingContent/Tab" + rank.RankTabTypeList.IndexOf(RankTabType.TOWN_BATTLE) + "/BundleData/EventListener");
        mClient.RunUntil(() => rank.RankTabType == RankTabType.TOWN_BATTLE && rank.RankList.Count == 1 + account.OtherPcList.Count && rank.RankList.All(r => r is M2Client.RankUser), "the town battle ranking");
        var towns = rank.RankList.Cast<M2Client.RankUser>().ToList();
        Assert.All(towns, u => Assert.Equal(u.PcData.Id == account.PcId ? account.TownBattlePoint : 0, (int)u.Point));
        Assert.All(towns, u => Assert.True(M2TableDB.Tier_TownBattle.GetDataByTIER(u.Tier).ID > 0));
        Assert.Equal(towns.Select(u => u.Point).OrderByDescending(p => p), towns.Select(u => u.Point));
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }

    // The guild help: in the guild's community tab, a member's request for help is listed
    // (the member's combat power as the rankings count it) and helped (gone from the list, on the
    // server too); a member's open request shows on the town's guild badge (the master's).
    [Fact]
    public void AGuildMembersHelpRequestIsHelped()
    {
        var account = mClient.Servers.Account;
        var member = account.MemberList.First(m => account.GuildHelpRequests.Contains(m.Id));
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.Tap("PageGuild/Community/EventListener");
        mClient.RunUntil(() => Player.Instance.HelpGuildRequestList.Count == 1 && Label("HelpRecyclingContent/Help0/BundleData/UserInfo/Name") == member.Name, "the help request listed");
        Assert.True(member.CombatPower > 0);
        Assert.Equal(member.CombatPower, (int)Player.Instance.HelpGuildRequestList[0].CombatPower);
        mClient.Tap("HelpRecyclingContent/Help0/BundleData/SupportListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePage<PageGuild>().GuildSubTab.GuildHelp.HelpRequestList.Count == 0, "the request helped");
        Assert.Empty(account.GuildHelpRequests);
        Assert.False(IndicatorMgr.Instance.HasNotHelpedMember);

        // The member's request again, as the other tests know the account: the town's guild badge
        // shows it at the next visit.
        lock (account)
            account.GuildHelpRequests.Add(member.Id);
        mClient.ToWorldMap();
        mClient.ToTown();
        mClient.RunUntil(() => IndicatorMgr.Instance.HasNotHelpedMember, "the guild's help badge");
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);
        mClient.ToWorldMap();
    }

    // The master's guild info: the info page lists the guild's members, each with its
    // combat power as the rankings count it, the guild's total their sum; the master's edit
    // buttons change the introduction and the notice (PageInput), kept in the account (the page
    // asked anew shows them); a member kicked from its row leaves the account's guild. The
    // member back afterwards, as the other tests know the guild.
    [Fact]
    public void TheMasterKeepsTheGuildsTextsAndKicksAMember()
    {
        var account = mClient.Servers.Account;
        var member = account.MemberList.First(m => m.Id != account.PcId);
        bool asked = account.GuildHelpRequests.Contains(member.Id);
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        UIGuildInfo info = M2.UI.GetCurrentAdditivePage<PageGuild>().GuildInfo;
        mClient.RunUntil(() => info.GuildRoot.activeSelf && info.MemberList.Count == 2
                               && Label("MemberRecyclingContent/Member" + info.MemberList.FindIndex(m => m.Id == member.Id) + "/BundleData/Member/Name") == member.Name, "the guild's members listed");
        var mine = info.MemberList.Single(m => m.Id == account.PcId);
        Assert.Equal(Player.Instance.GetPcClassDataByDbId(account.PcClass.Id).GetCombatPower(), (int)mine.CombatPower);
        Assert.Equal(info.MemberList.Sum(m => (long)(int)m.CombatPower), (long)info.GetGuildInfo.GuildTotalCombatPower);
        Assert.Equal(account.Guild.GuildTotalCombatPower, (long)info.GetGuildInfo.GuildTotalCombatPower);

        mClient.Tap("PageGuild/GuildInfo/IntroduceEditListener");
        mClient.WaitForTop(UIPageKind.Page_Input);
        mClient.Type("PageInput/MessageInput", "OUR INTRO");
        mClient.Tap("PageInput/SendListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Guild && Label("PageGuild/GuildInfo/GuildIntoduceLabel") == "OUR INTRO", "the introduction changed");
        mClient.Tap("PageGuild/GuildInfo/NoticeEditListener");
        mClient.WaitForTop(UIPageKind.Page_Input);
        mClient.Type("PageInput/MessageInput", "OUR NOTICE");
        mClient.Tap("PageInput/SendListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Guild && Label("PageGuild/GuildInfo/GuildNoticeLabel") == "OUR NOTICE", "the notice changed");
        Assert.Equal("OUR INTRO", account.GuildIntro);
        Assert.Equal("OUR NOTICE", account.GuildNotice);
        mClient.Back();
        mClient.RunUntil(() => M2.UI.GetAdditivePageCount() == 0, "the guild page closed");
        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        info = M2.UI.GetCurrentAdditivePage<PageGuild>().GuildInfo;
        mClient.RunUntil(() => info.GuildRoot.activeSelf && Label("PageGuild/GuildInfo/GuildIntoduceLabel") == "OUR INTRO" && Label("PageGuild/GuildInfo/GuildNoticeLabel") == "OUR NOTICE", "the texts asked anew");

        mClient.Tap("MemberRecyclingContent/Member" + info.MemberList.FindIndex(m => m.Id == member.Id) + "/BundleData/KickListener");
        TapDialog("GUILD_TEXT_ASKKICK");
        mClient.RunUntil(() => info.MemberList.Count == 1 && info.GetGuildInfo.CurrentMemberCount == 1, "the member kicked");
        Assert.DoesNotContain(account.MemberList, m => m.Id == member.Id);
        Assert.DoesNotContain(member.Id, account.GuildHelpRequests);
        Assert.Equal(1, account.Guild.CurrentMemberCount);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        // The member (and its help request) back in the guild, as the other tests know it.
        lock (account)
        {
            account.MemberList.Add(member);
            account.Guild.CurrentMemberCount = 2;
            if (asked)
                account.GuildHelpRequests.Add(member.Id);
        }
        mClient.ToWorldMap();
    }

    // The master's join requests: the guild page's join tab lists the world's other
    // player who asks to join the guild (the guest, its combat power as the rankings count it);
    // accepted, a member of the guild (its info's members), no request left, kept after a login.
    // Asked again (as the other tests know the account), refused: no request left, no member.
    [Fact]
    public void TheMasterAcceptsOrRefusesAJoinRequest()
    {
        var account = mClient.Servers.Account;
        var guest = account.OtherPcList.Single(pc => account.GuildWantJoins.Contains(pc.Id));
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        UIGuildWantJoin wantJoin = ToTheJoinRequests(guest.Name);
        Assert.True(wantJoin.WantJoinList[0].CombatPower > 0);
        mClient.Tap("WantJoinRecyclingContent/WantJoin0/BundleData/AcceptListener");
        mClient.RunUntil(() => wantJoin.WantJoinList.Count == 0 && wantJoin.NoWantJoin.activeSelf, "the request accepted");
        lock (account)
        {
            Assert.Empty(account.GuildWantJoins);
            Assert.Contains(account.MemberList, m => m.Id == guest.Id && m.Position == GuildPosition.NORMAL);
            Assert.Equal(3, account.Guild.CurrentMemberCount);
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        mClient.ToTown();
        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        UIGuildInfo info = M2.UI.GetCurrentAdditivePage<PageGuild>().GuildInfo;
        mClient.RunUntil(() => info.GuildRoot.activeSelf && info.MemberList.Any(m => m.Id == guest.Id) && info.MemberList.Count == 3, "the member after a login");
        mClient.Tap("PageGuild/Waitjoin/EventListener");
        mClient.RunUntil(() => wantJoin.NoWantJoin.activeSelf && Player.Instance.GuildWantJoinList.Count == 0, "no request after a login");

        // The guest out of the guild and asking again, as the other tests know the account; refused.
        lock (account)
        {
            account.MemberList.RemoveAll(m => m.Id == guest.Id);
            account.Guild.CurrentMemberCount = 2;
            account.GuildWantJoins.Add(guest.Id);
        }
        mClient.Back();
        mClient.RunUntil(() => M2.UI.GetAdditivePageCount() == 0, "the guild page closed");
        ToTheJoinRequests(guest.Name);
        mClient.Tap("WantJoinRecyclingContent/WantJoin0/BundleData/RefuseListener");
        mClient.RunUntil(() => wantJoin.WantJoinList.Count == 0 && wantJoin.NoWantJoin.activeSelf, "the request refused");
        lock (account)
        {
            Assert.Empty(account.GuildWantJoins);
            Assert.DoesNotContain(account.MemberList, m => m.Id == guest.Id);
            Assert.Equal(2, account.Guild.CurrentMemberCount);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        lock (account)
            account.GuildWantJoins.Add(guest.Id);
        mClient.ToWorldMap();
    }

    /// <summary>From the town: the guild's page, its join tab, the request of the character of the name listed.</summary>
    UIGuildWantJoin ToTheJoinRequests(string name)
    {
        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.TapWhenShown("PageGuild/Waitjoin/EventListener");
        UIGuildWantJoin wantJoin = M2.UI.GetCurrentAdditivePage<PageGuild>().GuildWantJoin;
        mClient.RunUntil(() => wantJoin.WantJoinList.Count == 1 && Label("WantJoinRecyclingContent/WantJoin0/BundleData/UserInfo/NameOnly") == name, "the join request listed");
        return wantJoin;
    }

    // Shared heroes: from the community tab's shared heroes, the share page (the first
    // hero chosen) lists the character's heroes; another is picked and shared with the guild (the
    // character's shared hero, on the server too).
    [Fact]
    public void AHeroIsSharedWithTheGuild()
    {
        var account = mClient.Servers.Account;
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("PageTown/GuildListener");
        mClient.WaitForTop(UIPageKind.Page_Guild);
        mClient.Tap("PageGuild/Community/EventListener");
        mClient.TapWhenShown("GuildSubTab/Tab1/EventListener");
        mClient.Tap("GuildNpcShare/MyNpcShareBundle/NpcShareListener");
        mClient.WaitForTop(UIPageKind.Page_Guild_Npc_Share);
        PageGuildNpcShare share = M2.UI.GetCurrentAdditivePage<PageGuildNpcShare>();
        Assert.Equal(share.mShowNpcList[0], (long)share.SelectNpcDbId);
        mClient.Tap("PageGuildNpcShare/NpcContent/Slot0/SLOT(Clone) #1");
        long hero = share.mShowNpcList[1];
        Assert.Equal(hero, (long)share.SelectNpcDbId);
        mClient.Tap("PageGuildNpcShare/ConfrimListener");
        mClient.RunUntil(() => (long)Player.Instance.GetMyGuildShareNpcDbId() == hero && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Guild, "the hero shared");
        Assert.Equal(hero, account.MyShareNpcDbId);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        // No hero shared, as the other tests know the account (a shared hero can't be fed).
        account.MyShareNpcDbId = 0;
        Player.Instance.SetMyGuildShareNpcDbId(0);

        mClient.ToWorldMap();
    }
}
