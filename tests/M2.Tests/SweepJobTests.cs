using System;
using System.Linq;
using M2Android;
using M2Share.Packet.CGPacket;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// The auto battle and the sweep from the world map by a player's taps: a stage cleared at three stars run by the auto
// battle (a continuous battle with its stop conditions), stopped by the player; the sweep and the
// offline battle are offered only on RAID stages, whose party setting the client has no controller
// for. The land event: a land's event (the account's, pushed at login) opens its stage's party
// setting; its stage won is one of the event's clears.
[Collection("Client")]
public class SweepJobTests
{
    readonly ClientFixture mClient;

    public SweepJobTests(ClientFixture client)
    {
        mClient = client;
    }

    /// <summary>
    /// The player logs in again (the sign-in SDK's account menu, the title's tap): the client
    /// takes the account's state at login (its stage history, its class, its lands' event).
    /// </summary>
    void LogInAgain()
    {
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
    }

    // With the stage isle's first stage cleared at three stars (the auto battle's
    // condition) and the character's skill tree chosen (the start's check), its party setting's
    // auto battle: the stop conditions (the character's top level unticked), then the stage entered
    // as a continuous battle on auto play: its first run won, the next run entered by itself, which
    // the player stops: that run won, its result.
    [Fact]
    public void AutoBattleRunsAClearedStageUntilThePlayerStopsIt()
    {
        var account = mClient.Servers.Account;
        int stageId = (int)M2TableDB.Stage.GetDataByNAME(M2TableDB.Spot.GetDataByNAME("SPOT_1").STAGE_[0]).ID;
        StageHistory history;
        StageHistory before;
        lock (account)
        {
            history = account.StageHistoryList.FirstOrDefault(h => h.StageId == stageId);
            before = history == null ? null : new StageHistory { StageId = stageId, StageClearCount = history.StageClearCount, HighestStageClearLevel = history.HighestStageClearLevel };
            if (history == null)
                account.StageHistoryList.Add(history = new StageHistory { StageId = stageId, StageClearCount = 1 });
            history.HighestStageClearLevel = Math.Max(3, history.HighestStageClearLevel);
        }
        LogInAgain();
        int exceptions = EngineHost.Exceptions.Count;
        int clears = history.StageClearCount;
        int ap = Player.Instance.CurrentAp;
        DateTime apTime;
        lock (account)
            apTime = account.ApStandardTime;

        mClient.Tap("PageWorldMap/SpotRootListener");
        mClient.TapWhenShown("SkyIsle_SpotSkyIsle/NamePanelListener");
        mClient.TapWhenShown("Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        // A normal stage's party setting offers no sweep (nor offline battle): RAID stages only.
        Assert.Null(ClientHost.Find("PagePartySetting/InstantClearListener"));
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/AutoStartListener");
        mClient.WaitForTop(UIPageKind.Page_AutoBattleCondition);
        // The stage's stop conditions, each checked: the defeat, the character's top level, the
        // assets' and the inventory's limits.
        var condition = M2.UI.GetCurrentAdditivePage<PageAutoBattleCondition>();
        Assert.Equal(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT, condition.EndTypeSlots[0].EndType);
        Assert.All(condition.EndTypeSlots, s => Assert.True(s.AutoBattleEndTypeCheck));
        // The character's top level (which it has reached) unticked, so the run goes on.
        Assert.Equal(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.CHARACTER_MAX_LEVEL, condition.EndTypeSlots[1].EndType);
        mClient.Tap("PageAutoBattleCondition/EndTypeSlots1/Listener");
        Assert.False(condition.EndTypeSlots[1].AutoBattleEndTypeCheck);
        mClient.Tap("PageAutoBattleCondition/Confirm");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);

        Assert.Equal(stageId, Player.Instance.CurrentPartyStageId);
        Assert.True(GBattleZoneHelper.IsContinuousBattle);
        var entry = Assert.IsType<CGEnterStageReqPacket>(GBattleZoneHelper.AutoBattleSavedPacket);
        Assert.Equal(stageId, entry.StageId);
        Assert.True(entry.IsContinuousBattle);
        Assert.Contains(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT, GBattleZoneHelper.AutoBattleEndTypeList);

        // The first run won, its result, and the next run of the stage entered by itself (its AP
        // spent again).
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result, 30 * 60);
        lock (account)
            Assert.Equal(clears + 1, history.StageClearCount);
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle, 30 * 60);
        Assert.True(GBattleZoneHelper.IsContinuousBattle);
        Assert.Equal(ap - 2 * (int)M2TableDB.Stage.GetDataByID(stageId).COST_NUM, Player.Instance.CurrentAp);
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the second run's controls");

        // The player stops the run (the system bar's stop button, confirmed); the auto play walks
        // on to the exit: the stage won once more, its result, and no next run.
        mClient.Tap("PAGE_SYSTEM/StopContinuousBattleListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        Assert.False(GBattleZoneHelper.IsContinuousBattle);
        Assert.Null(GBattleZoneHelper.AutoBattleSavedPacket);
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result, 30 * 60);
        lock (account)
            Assert.Equal(clears + 2, history.StageClearCount);
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/StageSelectListener") != null, "the result's buttons");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            mClient.Back();
        mClient.Tap("ResultBottons/StageSelectListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_StageInfo);
        Assert.False(GBattleZoneHelper.IsContinuousBattle);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it (its AP too), taken at a login.
        lock (account)
        {
            account.StageHistoryList.Remove(history);
            if (before != null)
                account.StageHistoryList.Add(before);
            account.ApStandardTime = apTime;
        }
        LogInAgain();
    }

    // Land event: the account's second land holds an event from the start (pushed at
    // login: its Land row's stage, its Land_Event level), shown on its isle (the world map's second
    // land isle, #1); a tap opens the event's party setting,
    // the land event's (its stage, its sequence); its start enters the land's stage as the event's
    // (its type), the auto play walks to the exit: the victory is one of the event's clears and
    // gives its Land_Event row's gold, in the account too, and the result page loads the event
    // again (its clears left, its retry).
    [Fact]
    public void LandEventStageWonCountsOneOfTheEventsClears()
    {
        var account = mClient.Servers.Account;
        var land = account.LandDataList.Single(l => l.LandIndex == 1);
        var row = M2TableDB.Land.GetDataByID(land.TableId);
        var stage = M2TableDB.Stage.GetDataByNAME(row.STAGE);
        int stageId = (int)stage.ID, gold = (int)M2TableDB.Item.GetDataByNAME("RUBIT_01").ID;
        LandEventStageCln landEvent;
        int clearCount, have;
        lock (account)
        {
            landEvent = account.LandEvent;
            clearCount = landEvent.ClearCount;
            have = account.PlayerAssetMap[gold];
            Assert.Equal(land.LandId, landEvent.LandId);
            Assert.Equal(LandEventStageType.MONSTER, landEvent.Type);
            Assert.False(landEvent.Clear);
        }
        Assert.True(Player.Instance.GetLandData(land.LandIndex).HasLandEvent());
        int exceptions = EngineHost.Exceptions.Count;

        // The lands: the land's event opens its party setting.
        mClient.ToLands();
        mClient.TapWhenShown("SkyIsle_LandSkyIsle/SubListener #1");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);

        var page = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.LANDEVENT, page.mStageType);
        Assert.Equal(stageId, page.StageId);
        Assert.True(page.GetComponent<PagePartySettingLandEventController>().enabled);
        Assert.Equal(landEvent.Sequence, (long)Player.Instance.GetLandData(land.LandIndex).GetLandEventData().LandEventSequence);

        // The start, the account's heroes in the party (the auto party): the land's stage entered
        // as the event's (its spawn event, the land event's).
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(stageId, Player.Instance.CurrentPartyStageId);
        Assert.Equal(StageType.LANDEVENT, Player.Instance.CurrentStageType);
        Assert.Equal(landEvent.Sequence, Player.Instance.CurrentPartyLandEventSequence);
        Assert.Equal(SpawnEventType.LAND_EVENT_NORMAL, LevelController.Instance.GetCurrentSpawnEventType());

        // The auto play (kept from the last battle, or tapped) walks to the exit: the victory.
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result, 30 * 60);
        Assert.Equal(StageFinishReason.VICTORY, GBattleZoneHelper.BattleResultData.FinishReason);
        lock (account)
        {
            Assert.Equal(clearCount - 1, landEvent.ClearCount);
            Assert.False(landEvent.Clear);
            Assert.Equal(have + M2TableDB.Land_Event.GetDataByLEVELTYPEPair(landEvent.LandEventLevel, landEvent.Type.ToString()).RUBIT_STAR3, account.PlayerAssetMap[gold]);
        }

        // The result page loads the event again: its clears left, its retry offered.
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/RetryListener") != null && ClientHost.Find("ResultBottons/RetryRemainRoot") != null, "the land event's retry and its clears left");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            mClient.Back();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it: the event's clears and the gold as they were,
        // no clear of its stage, taken at a login.
        lock (account)
        {
            landEvent.ClearCount = clearCount;
            account.PlayerAssetMap[gold] = have;
            account.StageHistoryList.RemoveAll(h => h.StageId == stageId);
        }
        LogInAgain();
    }
}
