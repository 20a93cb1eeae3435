using System;
using System.IO;
using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// The engine stand-in is one per process: the tests of this assembly run one at a time, the
// booted client's last, so that the tests that build their own objects run before the boot.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ClientLastOrderer", "M2.Tests")]

/// <summary>
/// The client from its start, booted once by the host's part against the server stand-ins on
/// loopback, as the program boots it: the start's taps (patch dialog, title) up to the first game
/// page after login. The job tests share it, each starting from the world map and returning to it.
/// </summary>
public class ClientFixture : IDisposable
{
    public const int MaxFrames = 30 * 180;

    public readonly ServerHost Servers;
    public readonly bool Started;
    /// <summary>The exceptions that the start threw (up to the first game page, shown whole).</summary>
    public readonly Exception[] StartExceptions;

    public ClientFixture()
    {
        // The inspect check fetches the host that PatchConfig.InspectUrl names: .ci/run points it at
        // this machine in the hosts file, and the info server answers there too.
        int before = EngineHost.Exceptions.Count;
        Servers = ServerHost.Start(webHosts: new[] { "patch.example" });
        ClientHost.Boot(Servers.InfoServerUrl, Path.Combine(Path.GetTempPath(), "m2-test-" + Guid.NewGuid().ToString("N")));
        EngineHost.PaceToClock = true;
        Started = EngineHost.RunUntil(() =>
        {
            ClientHost.Tap();
            return User.Instance != null && User.Instance.HasServerData && IsGamePage(M2.UI.GetCurrentPageKind());
        }, MaxFrames);
        // The first page finishes its own start a few frames later (the world map's isles and camera).
        EngineHost.RunFrames(60);
        StartExceptions = EngineHost.Exceptions.Skip(before).ToArray();
    }

    public void Dispose()
    {
        EngineHost.PaceToClock = false;
        Servers.Stop();
    }

    public static bool IsGamePage(UIPageKind kind)
    {
        return kind == UIPageKind.Page_Town_Main || kind == UIPageKind.Page_WorldMap_Main;
    }

    /// <summary>The page the client shows, with what went wrong so far (for assertion messages).</summary>
    public static string State()
    {
        return "page " + (GameManager.Instance != null ? M2.UI.GetCurrentPageKind() + ", on top " + M2.UI.GetCurrentAdditivePageKind() : "none")
            + "; exceptions: " + string.Join(" | ", EngineHost.Exceptions.Select(e => e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()).Distinct());
    }

    /// <summary>Runs frames until the condition holds; fails with the client's state when it never does.</summary>
    public void RunUntil(Func<bool> condition, string what, int maxFrames = 30 * 30)
    {
        Assert.True(EngineHost.RunUntil(condition, maxFrames), what + " did not happen; " + State());
    }

    /// <summary>A player's tap on the active object at the path ("PATH #N" among those that share it; ClientHost.Tap), then a frame.</summary>
    public void Tap(string path)
    {
        Assert.True(ClientHost.Tap(path), "nothing to tap at " + path + "; " + State());
        EngineHost.RunFrames(1);
    }

    /// <summary>Taps the object at the path once it is there and a touch reaches it (its button on).</summary>
    public void TapWhenShown(string path, int maxFrames = 30 * 30)
    {
        RunUntil(() => ClientHost.Find(path) is GameObject go && UICamera.Touchable(go), path + " shown", maxFrames);
        Tap(path);
    }

    /// <summary>The keyboard: types the text into the UIInput at the path and submits it.</summary>
    public void Type(string path, string text)
    {
        Assert.True(ClientHost.TypeText(path, text), "no input at " + path + "; " + State());
        EngineHost.RunFrames(1);
    }

    /// <summary>Waits until the current page is the given one.</summary>
    public void WaitForPage(UIPageKind kind, int maxFrames = 30 * 30)
    {
        RunUntil(() => M2.UI.GetCurrentPageKind() == kind, kind.ToString());
    }

    /// <summary>Waits until the given page is the additive page on top.</summary>
    public void WaitForTop(UIPageKind kind, int maxFrames = 30 * 30)
    {
        RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == kind, kind.ToString(), maxFrames);
    }

    /// <summary>
    /// The system bar's quick PvP page, once an invite that shows has run out (the login's land
    /// event invite, 10 s): while one shows, the bar's button opens nothing.
    /// </summary>
    public void OpenQuickPvp()
    {
        RunUntil(() => !EventInviteMgr.Instance.IsShow(), "the invite's end");
        Tap("PAGE_SYSTEM/QuickPVP/QuickPVPListener");
        WaitForTop(UIPageKind.Page_QuickPVPSelect);
    }

    /// <summary>
    /// From the world map, the world boss's Start: its info, its party setting's auto party and
    /// Start, once the map's camera is still (a real touch meets the client's input blocker while
    /// it moves).
    /// </summary>
    public void StartTheWorldBoss()
    {
        RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        TapWhenShown("PageWorldMap/WorldBossListener");
        WaitForTop(UIPageKind.Page_WorldMap_StageInfo);
        TapWhenShown("PageWorldMapWorldBossInfo/OpenPartySettingListener");
        WaitForTop(UIPageKind.Page_PartySetting);
        TapWhenShown("PagePartySetting/AutoPartySetListener");
        RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
    }

    /// <summary>
    /// A real-time match's battle, once started, given up from its pause menu: the world map at once.
    /// </summary>
    public void GiveUpTheRealtimeMatch()
    {
        WaitForPage(UIPageKind.Page_BattleZone_Battle);
        RunUntil(() => GPvpBattleHelper.RealtimePVPMatchStart, "the match's start");
        Tap("PageBattleZoneBattle/PauseListener");
        TapWhenShown("PageBattleZoneOption/QuitListener");
        TapWhenShown("SystemDialog/PositiveListener");
        WaitForPage(UIPageKind.Page_WorldMap_Main);
    }

    /// <summary>
    /// The world boss's battle given up from its pause menu: its result (a quest it finds done
    /// closed), then the world map.
    /// </summary>
    public void GiveUpTheWorldBoss()
    {
        TapWhenShown("PageBattleZoneBattle/PauseListener");
        TapWhenShown("PageBattleZoneOption/QuitListener");
        TapWhenShown("SystemDialog/PositiveListener");
        WaitForPage(UIPageKind.Page_BattleZone_World_Boss_Result);
        RunUntil(() => ClientHost.Find("PageBattleZoneWorldBossResult/ResultBottons/WorldMapListener") != null, "the result's buttons");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            Back();
        Tap("PageBattleZoneWorldBossResult/ResultBottons/WorldMapListener");
        WaitForPage(UIPageKind.Page_WorldMap_Main);
    }

    /// <summary>
    /// From the world map into the town (its TownListener), as a player goes there: what pops up on
    /// arrival (the 7-day event; at the day's first login or past its reset the login bonuses, the
    /// month's and the week's, each with its reward's list) is closed by the back key once the
    /// town's arrival has played out, each closed page given the time the next one takes to open.
    /// </summary>
    public void ToTown()
    {
        Assert.True(Started, State());
        Tap("PageWorldMap/TownListener");
        WaitForPage(UIPageKind.Page_Town_Main);
        EngineHost.RunFrames(30);
        for (int i = 0; i < 8 && M2.UI.GetAdditivePageCount() > 0; i++)
        {
            Back();
            EngineHost.RunFrames(40);
        }
    }

    /// <summary>The town map's way to the lands (the world map's land isles).</summary>
    public void ToLands()
    {
        ToTown();
        Tap("PageTown/TownMapListener");
        WaitForPage(UIPageKind.Page_TownMap_Main);
        RunUntil(() => !CutSceneMgr.Instance.IsShowCutScene, "the town map's camera at rest");
        Tap("PageTownMap/LandListener");
        WaitForPage(UIPageKind.Page_WorldMap_Main);
    }

    /// <summary>Signed out, the servers' account the given one, signed in to the world map.</summary>
    public void ToTheAccount(Account account)
    {
        RalleTixSDK.getInstance().SignOut();
        RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        Servers.Account = account;
        Tap("UITitle/BackgroundListener");
        RunUntil(() => User.Instance.HasServerData && Player.Instance.PcDbId == account.PcId && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        ToWorldMap();
    }

    /// <summary>
    /// The account given the stage's clear (three stars) where it lacks it, taken at a login where
    /// the client doesn't know it: whether it was given (the test takes it back).
    /// </summary>
    public bool GiveTheClearOf(int stageId)
    {
        var account = Servers.Account;
        bool added;
        lock (account)
        {
            added = !account.StageHistoryList.Any(h => h.StageId == stageId && h.HighestStageClearLevel > 0);
            if (added)
                account.StageHistoryList.Add(new StageHistory { StageId = stageId, StageClearCount = 1, HighestStageClearLevel = 3 });
        }
        if (!Player.Instance.IsClearStage(stageId))
            ToTheAccount(account);
        return added;
    }

    /// <summary>
    /// The stand-in's clock that far ahead of the machine's (another day of the week, as a content's
    /// schedule reads it), then a login, which gives the client its time.
    /// </summary>
    public void ToTheClock(TimeSpan ahead)
    {
        Servers.Game.ClockAhead = ahead;
        ToTheAccount(Servers.Account);
    }

    /// <summary>
    /// The start of the server's day, a minute of it left at least, its reset taken: the day's reset
    /// (03:00 of the server's day, 18:00 UTC) due within the minute waited for; while online, the
    /// client's daily update a few seconds past it stamps the account's login bonus for the day
    /// (its pages open on the next arrival in the town). For the tests that count what the reset
    /// gives back (the login bonuses, the free refreshes, the donations, the friendship gifts).
    /// </summary>
    public DateTime ToTheDaysStamp()
    {
        RunUntil(() => TimeUtil.GetNextResetTime03HourUtc(DateTime.UtcNow) > DateTime.UtcNow.AddMinutes(1), "a minute before the day's reset", 30 * 90);
        var day = TimeUtil.GetNextResetTime03HourUtc(DateTime.UtcNow).AddDays(-1);
        RunUntil(() => { lock (Servers.Account) return Servers.Account.LoginBonusDay == day; }, "the day's stamp");
        return day;
    }

    /// <summary>The creation page's taps: the celestial faction, the looks, the class, the name, create and yes.</summary>
    public void CreateCharacter(string name)
    {
        WaitForPage(UIPageKind.Page_CreatePc_Main);
        Tap("PageCreatePc/FactionSelect_Celestial");
        TapWhenShown("PageCreatePc/NextListener");
        Tap("PageCreatePc/NextListener");
        Tap("PageCreatePc/NextListener");
        Type("PageCreatePc/NameInput", name);
        Tap("PageCreatePc/CreatePcListener");
        TapWhenShown("SystemDialog/PositiveListener");
        RunUntil(() => User.Instance.HasServerData && Player.Instance.Name == name, "the new character's login", 30 * 60);
    }

    /// <summary>
    /// The rank rob tab as it opens, true where its list is in (its rows). In the hour of its
    /// settlement, 23:00-24:00 of the server's day (the day that the login's UtcGapHour gives the
    /// client), none is: no list asked for, no row (no rob offered), its note shown instead and
    /// its refresh off.
    /// </summary>
    public bool RankRobListOpen(PageRank rank)
    {
        if (TimeUtil.GetCurrentServerLocalDateTime().Hour != 23)
        {
            RunUntil(() => ClientHost.Find("PageRank/RankContent/Rank0") != null, "the rank rob list");
            return true;
        }
        EngineHost.RunFrames(60);
        var refresh = rank.ListRefreshListener.gameObject;
        Assert.True(rank.RankDic.Count == 0 && ClientHost.Find("PageRank/RankContent/Rank0") == null && rank.NoRankInfo.gameObject.activeInHierarchy
            && !(refresh.activeInHierarchy && UICamera.Touchable(refresh)), "the rank rob list open in its settlement; " + State());
        return false;
    }

    /// <summary>
    /// The tap on a ranked match's entry (the quick PvP's arena and revenge rows, the battle field
    /// isle, the town battle's ready), true where it goes on. In the weekly ranking's settlement,
    /// Monday SERVER_CALCULATE_RANK_BEGIN_HOUR-END_HOUR (00:00-01:00) of the server's day, the
    /// client refuses it (BasePlayer.IsCalculateRankTime): its dialog, the page under it still on
    /// top, nothing sent; the dialog closed, back on the world map: false.
    /// </summary>
    public bool TapRankedEntry(string path)
    {
        var now = TimeUtil.GetCurrentServerLocalDateTime();
        if (now.DayOfWeek != DayOfWeek.Monday || now.Hour < (int)M2SharedConfig.Instance.SERVER_CALCULATE_RANK_BEGIN_HOUR || now.Hour >= (int)M2SharedConfig.Instance.SERVER_CALCULATE_RANK_END_HOUR)
        {
            TapWhenShown(path);
            return true;
        }
        int exceptions = EngineHost.Exceptions.Count;
        var top = M2.UI.GetCurrentAdditivePageKind();
        TapWhenShown(path);
        RunUntil(() => (ClientHost.Find("SystemDialog/FixedSizeContent")?.GetComponent<UILabel>().text ?? "").Contains("FAILED_ENTER_PVP_STAGE_BY_CALCUL_TIME"), "the client's dialog of the ranking's settlement");
        Tap("SystemDialog/PositiveListener");
        Assert.True(top == M2.UI.GetCurrentAdditivePageKind() && exceptions == EngineHost.Exceptions.Count, State());
        ToWorldMap();
        return false;
    }

    /// <summary>The phone's back key, then a frame.</summary>
    public void Back()
    {
        EngineHost.ReleaseKey(KeyCode.Escape);
        EngineHost.RunFrames(2);
    }

    /// <summary>
    /// Back to the world map as a player goes there: the back key closes what is on top, and the town's
    /// world shortcut (PageTown/WorldListener) leads from the town (or the outpost) to the world map, and
    /// its stage shortcut (PageWorldMap/SpotRootListener) to the view the start opens it on.
    /// </summary>
    public void ToWorldMap()
    {
        for (int i = 0; i < 20 && !(M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main && M2.UI.GetAdditivePageCount() == 0); i++)
        {
            if (M2.UI.GetAdditivePageCount() == 0 && M2.UI.GetCurrentPageKind() == UIPageKind.Page_Town_Main && ClientHost.Tap("PageTown/WorldListener"))
                EngineHost.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, 30 * 10);
            else
                Back();
            EngineHost.RunFrames(10);
        }
        Assert.True(M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main && M2.UI.GetAdditivePageCount() == 0, "not back on the world map; " + State());
        if (WorldMapController.Instance.TargetType != WorldMapTargetType.SpotRoot && ClientHost.Tap("PageWorldMap/SpotRootListener"))
            EngineHost.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, 30 * 10);
    }
}

[CollectionDefinition("Client")]
public class ClientCollection : ICollectionFixture<ClientFixture>
{
}

public class ClientLastOrderer : ITestCollectionOrderer
{
    public System.Collections.Generic.IEnumerable<ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<ITestCollection> testCollections)
    {
        return testCollections.OrderBy(c => c.DisplayName == "Client");
    }
}
