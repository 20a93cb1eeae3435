using System;
using System.Linq;
using M2Android;
using M2Share.Packet.CGPacket;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Job 15 from the world map by a player's taps: a stage cleared at three stars run by the auto
// battle (a continuous battle with its stop conditions), stopped by the player; the sweep and the
// offline battle are offered only on RAID stages, whose party setting the client has no controller
// for. Job 18's land event: a land's event (the account's, pushed at login) opens its stage's party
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

    // Job 15: with the stage isle's first stage cleared at three stars (the auto battle's
    // condition) and the character's skill tree chosen (the start's check), its party setting's
    // auto battle: the stop conditions, then the stage entered as a continuous battle on auto play,
    // which the player stops: the run won, its result.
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
        mClient.Tap("PageAutoBattleCondition/Confirm");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);

        Assert.Equal(stageId, Player.Instance.CurrentPartyStageId);
        Assert.True(GBattleZoneHelper.IsContinuousBattle);
        var entry = Assert.IsType<CGEnterStageReqPacket>(GBattleZoneHelper.AutoBattleSavedPacket);
        Assert.Equal(stageId, entry.StageId);
        Assert.True(entry.IsContinuousBattle);
        Assert.Contains(GBattleZoneHelper.AUTO_BATTLE_END_TYPE.BATTLE_DEFEAT, GBattleZoneHelper.AutoBattleEndTypeList);

        // The player stops the run (the system bar's stop button, confirmed); the auto play walks
        // on to the exit: the stage won once more, its result, and no next run.
        mClient.Tap("PAGE_SYSTEM/StopContinuousBattleListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        Assert.False(GBattleZoneHelper.IsContinuousBattle);
        Assert.Null(GBattleZoneHelper.AutoBattleSavedPacket);
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result, 30 * 60);
        lock (account)
            Assert.Equal(clears + 1, history.StageClearCount);
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/StageSelectListener") != null, "the result's buttons");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            mClient.Back();
        mClient.Tap("ResultBottons/StageSelectListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_StageInfo);
        Assert.False(GBattleZoneHelper.IsContinuousBattle);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it, taken at a login.
        lock (account)
        {
            account.StageHistoryList.Remove(history);
            if (before != null)
                account.StageHistoryList.Add(before);
        }
        LogInAgain();
    }

    // Job 18 (land event): a land with an event (the account's, pushed at login: its Land row's
    // stage, its Land_Event level) shows it on its isle; a tap opens the event's party setting,
    // the land event's (its stage, its sequence); its start enters the land's stage as the event's
    // (its type), the auto play walks to the exit: the victory is one of the event's clears, in the
    // account too, and the result page loads the event again (its clears left, its retry).
    [Fact]
    public void LandEventStageWonCountsOneOfTheEventsClears()
    {
        var account = mClient.Servers.Account;
        var land = account.LandDataList.Single(l => l.LandIndex == 0);
        var type = M2TableDB.Land_Event_Type.GetDataByTYPE(LandEventStageType.MONSTER.ToString());
        var stage = M2TableDB.Stage.GetDataByNAME(M2TableDB.Land.GetDataByID(land.TableId).STAGE);
        int stageId = (int)stage.ID;
        lock (account)
            account.LandEvent = new LandEventStageCln
            {
                LandId = land.LandId, TableId = land.TableId, Type = LandEventStageType.MONSTER, Sequence = 7501,
                CreateTime = DateTime.UtcNow, ExpiredTime = DateTime.UtcNow.AddMinutes(type.EVENT_TIME),
                ClearCount = type.CLEAR_COUNT, LandEventLevel = (byte)account.PcClass.Level,
            };
        LogInAgain();
        int exceptions = EngineHost.Exceptions.Count;
        Assert.True(Player.Instance.GetLandData(land.LandIndex).HasLandEvent());

        // The town map's way to the lands, as job 10 goes.
        mClient.ToTown();
        mClient.Tap("PageTown/TownMapListener");
        mClient.WaitForPage(UIPageKind.Page_TownMap_Main);
        mClient.RunUntil(() => !CutSceneMgr.Instance.IsShowCutScene, "the town map's camera at rest");
        mClient.Tap("PageTownMap/LandListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.TapWhenShown("SkyIsle_LandSkyIsle/SubListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);

        var page = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.LANDEVENT, page.mStageType);
        Assert.Equal(stageId, page.StageId);
        Assert.True(page.GetComponent<PagePartySettingLandEventController>().enabled);
        Assert.Equal(7501, (long)Player.Instance.GetLandData(land.LandIndex).GetLandEventData().LandEventSequence);

        // The start, the account's heroes in the party (the auto party): the land's stage entered
        // as the event's (its spawn event, the land event's).
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(stageId, Player.Instance.CurrentPartyStageId);
        Assert.Equal(StageType.LANDEVENT, Player.Instance.CurrentStageType);
        Assert.Equal(7501, Player.Instance.CurrentPartyLandEventSequence);
        Assert.Equal(SpawnEventType.LAND_EVENT_NORMAL, LevelController.Instance.GetCurrentSpawnEventType());

        // The auto play (kept from the last battle, or tapped) walks to the exit: the victory.
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result, 30 * 60);
        Assert.Equal(StageFinishReason.VICTORY, GBattleZoneHelper.BattleResultData.FinishReason);
        lock (account)
        {
            Assert.Equal(type.CLEAR_COUNT - 1, account.LandEvent.ClearCount);
            Assert.False(account.LandEvent.Clear);
        }

        // The result page loads the event again: its clears left, its retry offered.
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/RetryListener") != null && ClientHost.Find("ResultBottons/RetryRemainRoot") != null, "the land event's retry and its clears left");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            mClient.Back();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it: no land event, no clear of its stage, taken at
        // a login.
        lock (account)
        {
            account.LandEvent = null;
            account.StageHistoryList.RemoveAll(h => h.StageId == stageId);
        }
        LogInAgain();
        Assert.False(Player.Instance.GetLandData(land.LandIndex).HasLandEvent());
    }
}
