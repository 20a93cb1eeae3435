using System;
using System.Collections.Generic;
using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// From the world map by a player's taps: the abyssal tower's info, mop-up and floors, the
// raid isle's boss and its spot, the world boss's info, the epic hero event's rewards.
[Collection("Client")]
public class PveEventJobTests
{
    readonly ClientFixture mClient;

    public PveEventJobTests(ClientFixture client)
    {
        mClient = client;
    }

    /// <summary>
    /// The player logs in again (the sign-in SDK's account menu, the title's tap): the client
    /// takes the account's state at login (its stage history among it).
    /// </summary>
    void LogInAgain()
    {
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
    }

    /// <summary>
    /// The world map opens on its spots; its world view (WorldListener) shows the contents' isles.
    /// </summary>
    void ToWorldView()
    {
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        if (WorldMapController.Instance.TargetType != WorldMapTargetType.Main)
        {
            mClient.Tap("PageWorldMap/WorldListener");
            mClient.RunUntil(() => WorldMapController.Instance.TargetType == WorldMapTargetType.Main && !WorldMapController.Instance.IsCameraMoving, "the world view");
        }
    }

    // A player who has cleared the stage that the tower asks for (ABYSSAL_TOWER_REQUIRE_STAGE)
    // taps the tower isle: the tower's info (its floors, the one cleared now, the next daily reset);
    // its auto clear mops up to the floor that the floor cleared now jumps to, for a mop-up and with
    // the floors' rewards (paid in magic stones: whole; free: at the free revision), in the client
    // and in the account; then the next floor entered from its card and fought: cleared, its
    // reward, in the account too.
    [Fact]
    public void AbyssalTowerMopUpJumpsToItsFloorAndTheNextFloorIsFought()
    {
        var account = mClient.Servers.Account;
        int require = (int)M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ABYSSAL_TOWER_REQUIRE_STAGE).ID;
        bool added = mClient.GiveTheClearOf(require);
        int exceptions = EngineHost.Exceptions.Count;
        var pve = account.Pve;
        int rubit = Player.Instance.GetAsset(ItemCategory.RUBIT);
        int mopUps = pve.AbyssalMopUpCount;

        ToWorldView();
        mClient.TapWhenShown("SkyIsle_AbyssalTowerSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_AbyssalSpotInfo);
        var tower = Player.Instance.AbyssalTowerData;
        Assert.Equal(pve.AbyssalCurLevel, (int)tower.CurClearLevel);
        Assert.Equal(pve.AbyssalMopUpCount, (int)tower.CurrentMopUpCount);
        Assert.False(tower.IsReset());
        var page = M2.UI.GetCurrentAdditivePage<PageWorldMapAbyssalSpotInfo>();
        Assert.Equal((int)M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR + 4, page.StageList.Count);

        mClient.Tap("PageWorldMapAbyssalSpotInfo/FloorInfo/OnClickAutoClearListener");
        mClient.WaitForTop(UIPageKind.Page_AbyssalAutoClear);
        int start = pve.AbyssalCurLevel, to = int.Parse(M2TableDB.Abyssal_Stage_Clear.GetDataBySTAGE(start).CLEAR_STAGE);
        int whole = M2TableDB.Abyssal_Clear_Reward.rowsBySTAGE.Values.Where(r => r.STAGE <= to).Sum(r => (int)r.REWARD_COUNT[0]);
        int reward = whole * (int)M2SharedConfig.Instance.ABYSSAL_TOWER_FREEAUTOCLEAR_REVISION / 100;

        // Paid: its button shows the Abyssal_Stage_Clear row's COST_MAGICSTONE (100) in magic stones
        // (CASH), its confirm page's buy spends them for the whole rewards.
        int cost = (int)M2TableDB.Abyssal_Stage_Clear.GetDataBySTAGE(start).COST_MAGICSTONE, stones = Player.Instance.GetAsset(ItemCategory.CASH);
        Assert.Equal(cost, M2.UI.GetCurrentAdditivePage<PageAbyssalAutoClear>().VipConfirmListener.Point.GetValueAmount());
        mClient.Tap("PageAbyssalAutoClear/VipConfirmListener/EventListener");
        mClient.WaitForTop(UIPageKind.Page_BuyCustom);
        mClient.Tap("PageBuyCustom/ValueButtonOneGoodsPointButton/EventListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        Assert.Equal(to, (int)tower.CurClearLevel);
        Assert.Equal(stones - cost, Player.Instance.GetAsset(ItemCategory.CASH));
        Assert.Equal(rubit + whole, Player.Instance.GetAsset(ItemCategory.RUBIT));
        lock (account)
        {
            Assert.Equal(to, pve.AbyssalCurLevel);
            Assert.Equal(stones - cost, account.PlayerAssetMap[7270]);
            // The tower as it was (its floor, its mop-ups), at a login, with fewer stones than the
            // price: the paid mop-up refused by the client itself (its dialog), nothing sent.
            pve.AbyssalCurLevel = start;
            pve.AbyssalMopUpCount = mopUps;
            account.PlayerAssetMap[7270] = Math.Min(stones - cost, cost - 1);
        }
        mClient.ToWorldMap();
        LogInAgain();
        tower = Player.Instance.AbyssalTowerData;
        rubit = Player.Instance.GetAsset(ItemCategory.RUBIT);
        ToWorldView();
        mClient.TapWhenShown("SkyIsle_AbyssalTowerSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_AbyssalSpotInfo);
        mClient.Tap("PageWorldMapAbyssalSpotInfo/FloorInfo/OnClickAutoClearListener");
        mClient.WaitForTop(UIPageKind.Page_AbyssalAutoClear);
        mClient.Tap("PageAbyssalAutoClear/VipConfirmListener/EventListener");
        mClient.RunUntil(() => (ClientHost.Find("SystemDialog/FixedSizeContent")?.GetComponent<UILabel>().text ?? "").Contains("MESSAGE_NOT_ENOUGH_GOODS"), "the client's dialog of too few magic stones");
        mClient.Tap("SystemDialog/NegativeListener");
        Assert.Equal(UIPageKind.Page_AbyssalAutoClear, M2.UI.GetCurrentAdditivePageKind());
        lock (account)
            Assert.Equal(start, pve.AbyssalCurLevel);

        // Free.
        mClient.Tap("PageAbyssalAutoClear/FreeConfirmListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        Assert.Equal(to, (int)tower.CurClearLevel);
        Assert.Equal(mopUps - 1, (int)tower.CurrentMopUpCount);
        Assert.Equal(rubit + reward, Player.Instance.GetAsset(ItemCategory.RUBIT));
        lock (account)
        {
            Assert.Equal(to, pve.AbyssalCurLevel);
            Assert.Equal(mopUps - 1, pve.AbyssalMopUpCount);
        }
        mClient.ToWorldMap();

        // The next floor fought from its card (the floor after the one cleared now, its entry on):
        // its party setting (the tower's), the battle on the floor's spawn data won by auto play
        // (the walk to its exit): the floor cleared in the client and in the account, its
        // Abyssal_Clear_Reward gold in the result and the account; then the card of the floor after.
        int floor = to + 1;
        var floorStage = M2TableDB.Stage.GetDataByNAME(M2TableDB.Spot.GetDataByNAME("SPOT_ABYSSAL_1").STAGE_[floor - 1]);
        int floorGold = (int)M2TableDB.Abyssal_Clear_Reward.GetDataBySTAGE(floor).REWARD_COUNT[0];
        int goldId = (int)M2TableDB.Item.GetDataByNAME("RUBIT_01").ID, gold;
        lock (account)
            gold = account.PlayerAssetMap[goldId];
        ToWorldView();
        mClient.TapWhenShown("SkyIsle_AbyssalTowerSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_AbyssalSpotInfo);
        mClient.TapWhenShown("PageWorldMapAbyssalSpotInfo/FloorInfo/OnClickEnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        Assert.Equal(StageType.ABYSSAL_TOWER, M2.UI.GetCurrentAdditivePage<PagePartySetting>().mStageType);
        mClient.TapWhenShown("PagePartySetting/AutoPartySetListener");
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal((int)floorStage.ID, Player.Instance.CurrentPartyStageId);
        Assert.Equal(floorStage.SPAWN, WorldMgr.Instance.SpawnData.Name);
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        // The tower's battle page: no stars, no emoticon or team radio button (real-time battles' only).
        var battle = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
        Assert.False(battle.StarRoot.activeSelf || battle.EmoticonListener.gameObject.activeInHierarchy || battle.TeamRadioListener.gameObject.activeInHierarchy);
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result);
        Assert.Equal(StageFinishReason.VICTORY, GBattleZoneHelper.BattleResultData.FinishReason);
        Assert.Equal(floorGold, GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.CLEAR_ITEM].Single().RewardAmount);
        Assert.Equal(floor, (int)tower.CurClearLevel);
        Assert.Equal(floor, (int)tower.MaxClearLevel);
        lock (account)
        {
            Assert.Equal(floor, pve.AbyssalCurLevel);
            Assert.Equal(floor, pve.AbyssalMaxLevel);
            Assert.Equal(gold + floorGold, account.PlayerAssetMap[goldId]);
        }
        // The result offers the floor after: its retry opens that floor's party setting, closed again.
        mClient.TapWhenShown("ResultBottons/RetryListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2TableDB.Spot.GetDataByNAME("SPOT_ABYSSAL_1").STAGE_[floor]).ID, M2.UI.GetCurrentAdditivePage<PagePartySetting>().StageId);
        mClient.Back();
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();
        ToWorldView();
        mClient.TapWhenShown("SkyIsle_AbyssalTowerSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_AbyssalSpotInfo);
        Assert.Equal(floor + 1, tower.GetChallengeLevel());
        mClient.RunUntil(() => ClientHost.Find("PageWorldMapAbyssalSpotInfo/FloorInfo/OnClickEnterListener") is GameObject enter && UICamera.Touchable(enter), "the next floor's entry");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it: the magic stones back; the stage uncleared again,
        // taken at a login.
        lock (account)
            account.PlayerAssetMap[7270] = stones;
        Player.Instance.SetAsset(7270, stones);
        if (added)
        {
            lock (account)
                account.StageHistoryList.RemoveAll(h => h.StageId == require);
            LogInAgain();
        }
    }

    // The raids: the world view's raid isle lists the raid bosses (the Raid_Boss rows); a
    // boss's row leads to its spot's info (its Spot row, of SPOT_TYPE RAID), its RAID stage listed.
    [Fact]
    public void RaidIsleListsItsBossOnItsSpot()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var boss = M2TableDB.Raid_Boss.rowsByID.Values.Single();
        var spot = M2TableDB.Spot.GetDataByNAME(boss.SPOT);

        ToWorldView();
        mClient.TapWhenShown("SkyIsle_RaidRootSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_RaidSelect);
        Assert.Equal(new[] { boss }, M2.UI.GetCurrentAdditivePage<PageRaidSelect>().RaidBossDataList);
        mClient.TapWhenShown("PageRaidSelect/RecyclingContent/Slot0/BundleData/ShortCutListener");
        mClient.RunUntil(() => M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_RaidSpotInfo), "the raid spot's info");
        var info = (PageRaidSpotInfo)M2.UI.GetAdditivePage(UIPageKind.Page_RaidSpotInfo);
        Assert.Equal((int)spot.ID, info.SelectedSpotId);
        Assert.Equal(spot.STAGE_[0], info.StageList.Single().Key.NAME);
        Assert.Equal(StageType.RAID, GStageHelper.GetStageTypeByStageId((int)info.StageList.Single().Key.ID));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    // The raid's battle: the raid spot's RAID stage (open once its REQUIRE_STAGE is
    // cleared, in the info server's raid schedule) entered: its party room, the team party setting
    // of a raid; auto-matched, the battle server's room: the boss of the stage's spawn data, fought
    // until the stage's time (REWARD_TIMER): the battle server's raid end, the raid's result page,
    // a victory; the stage cleared in the client and in the account.
    [Fact]
    public void RaidStageClearedByItsBattle()
    {
        var account = mClient.Servers.Account;
        var stage = M2TableDB.Stage.GetDataByNAME(M2TableDB.Spot.GetDataByNAME(M2TableDB.Raid_Boss.rowsByID.Values.Single().SPOT).STAGE_[0]);
        int require = (int)M2TableDB.Stage.GetDataByNAME(stage.REQUIRE_STAGE).ID;
        bool added = mClient.GiveTheClearOf(require);
        int exceptions = EngineHost.Exceptions.Count;

        ToWorldView();
        mClient.TapWhenShown("SkyIsle_RaidRootSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_RaidSelect);
        mClient.TapWhenShown("PageRaidSelect/RecyclingContent/Slot0/BundleData/ShortCutListener");
        mClient.TapWhenShown("PageRaidSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.TEAM_RAID, party.mStageType);
        Assert.Equal((int)stage.ID, party.StageId);
        mClient.TapWhenShown("PagePartySetting/AutoMatchGoodsPoint/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(StageType.RAID, GBattleZoneHelper.StageType);
        Assert.NotNull(LevelController.Instance.RaidBoss);
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Raid_Result, "the raid's result page", 30 * 60);
        Assert.Equal(StageFinishReason.VICTORY, GBattleZoneHelper.BattleResultData.FinishReason);
        Assert.True(Player.Instance.IsClearStage((int)stage.ID, 3));
        lock (account)
        {
            Assert.Null(account.RealtimeMatch);
            Assert.Contains(account.StageHistoryList, h => h.StageId == (int)stage.ID && h.HighestStageClearLevel == 3);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();

        // The account as the other tests know it: the raid's stage (and the one it asks for, where
        // the test gave it) uncleared again, taken at a login.
        lock (account)
            account.StageHistoryList.RemoveAll(h => h.StageId == (int)stage.ID || added && h.StageId == require);
        LogInAgain();
    }

    // With the info server's world boss event open, the world boss button: the boss's info
    // (the event's World_Boss row's stage, the account's damage board), open to enter with its key;
    // its stage entered for the key and fought to its time, the damage kept on the board and shown
    // in the ranking tab.
    [Fact]
    public void WorldBossInfoShowsTheOpenEventsStage()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        Assert.Equal(BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN, Player.Instance.CurrentWorldBossStateType);

        mClient.Tap("PageWorldMap/WorldBossListener");
        // The boss's stage info opens on top of it.
        mClient.WaitForTop(UIPageKind.Page_WorldMap_StageInfo);
        var page = (PageWorldMapWorldBossInfo)M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_WorldBossStageInfo);
        var boss = M2TableDB.World_Boss.GetDataByID((int)InfoServer.WorldBossEvent["WorldBossId"]);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(boss.RAID_STAGE).ID, page.StageId);

        var account = mClient.Servers.Account;
        Assert.Equal(GUIHelper.GetLabelByNumberFormat(account.Pve.WorldBossDamage), page.IndivisualDescDamage.text);
        // The boss's key (the stage's COST_NAME, an event key) is held: the boss is open to enter.
        Assert.True(Player.Instance.IsWorldBossOpen(false));
        var stage = M2TableDB.Stage.GetDataByID(page.StageId);
        var key = account.RechargeAssetMap[(int)M2TableDB.Item.GetDataByNAME(stage.COST_NAME).ID];
        int keys = Player.Instance.GetEventKeyCurrentCount(stage.COST_NAME), keyAmount;
        DateTime keyTime;
        long damage;
        lock (account)
        {
            keyAmount = key.Amount;
            keyTime = key.UtcTime;
            damage = account.Pve.WorldBossDamage;
        }

        // Its party setting, started for its key (spent, in the account too): the boss's stage on
        // its spawn data (the boss at its point), fought to the stage's time; the finish keeps the
        // damage that the battle counted on the account's board: the world boss's result page.
        mClient.Tap("PageWorldMapWorldBossInfo/OpenPartySettingListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/AutoPartySetListener");
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(page.StageId, Player.Instance.CurrentPartyStageId);
        Assert.Equal(stage.SPAWN, WorldMgr.Instance.SpawnData.Name);
        Assert.Equal(keys - (int)stage.COST_NUM, Player.Instance.GetEventKeyCurrentCount(stage.COST_NAME));
        lock (account)
            Assert.Equal(keyAmount - (int)stage.COST_NUM, key.Amount);
        // The boss stands on its spawn data's monster point from the start, the stage's goal.
        var bossEvent = WorldMgr.Instance.SpawnData.SpawnPoints.Where(p => p.Kind == SpawnPointKind.MONSTER)
            .SelectMany(p => p.SpawnEvents).First(e => e.Type == SpawnEventType.NONE_EVENT);
        mClient.RunUntil(() => LevelController.Instance.GetActiveEnemyList().Any(e => e.IsBoss && ((M2Monster)e).TableName == bossEvent.SpawnInstances[0].Name), "the boss in the battle");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_World_Boss_Result, 30 * 60);
        lock (account)
        {
            Assert.Equal(damage + GBattleZoneHelper.WorldBossTotalDamage, account.Pve.WorldBossDamage);
            Assert.Equal(account.Pve.WorldBossDamage, GBattleZoneHelper.WorldBossIndivisualTotalDamage);
            damage = account.Pve.WorldBossDamage;
        }
        mClient.RunUntil(() => ClientHost.Find("PageBattleZoneWorldBossResult/ResultBottons/WorldMapListener") != null, "the result's buttons");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            mClient.Back();
        mClient.Tap("PageBattleZoneWorldBossResult/ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);

        // The board shows the account's damage, and so does the ranking tab (ranked where it dealt any).
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.TapWhenShown("PageWorldMap/WorldBossListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_StageInfo);
        page = (PageWorldMapWorldBossInfo)M2.UI.GetAdditivePage(UIPageKind.Page_WorldMap_WorldBossStageInfo);
        Assert.Equal(GUIHelper.GetLabelByNumberFormat(damage), page.IndivisualDescDamage.text);
        mClient.Tap("PageWorldMapWorldBossInfo/RankingListener");
        mClient.WaitForTop(UIPageKind.Page_Rank);
        var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        mClient.RunUntil(() => rank.RankList.Count > 0 || rank.NoRankInfo.gameObject.activeInHierarchy, "the world boss's ranks");
        Assert.Equal(damage > 0 ? 1 : 0, rank.RankList.Count);
        Assert.Equal(damage == 0, rank.NoRankInfo.gameObject.activeInHierarchy);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it: the key full again.
        lock (account)
        {
            key.Amount = keyAmount;
            key.UtcTime = keyTime;
        }
    }

    // The keys spent: each of the world boss's keys spent on an entry given up (the
    // battle's pause, quit, yes: its result page); on the world map, whose world boss check runs
    // once a second, no dialog of the keys; its Start at 0 keys tells the player (the client's
    // dialog of the key, nothing spent).
    [Fact]
    public void WorldBossKeysSpentLeaveTheWorldMapFreeOfTheirDialog()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var boss = M2TableDB.World_Boss.GetDataByID((int)InfoServer.WorldBossEvent["WorldBossId"]);
        var stage = M2TableDB.Stage.GetDataByNAME(boss.RAID_STAGE);
        var key = account.RechargeAssetMap[(int)M2TableDB.Item.GetDataByNAME(stage.COST_NAME).ID];
        int keyAmount;
        DateTime keyTime;
        lock (account)
        {
            keyAmount = key.Amount;
            keyTime = key.UtcTime;
        }
        Func<bool> keysDialog = () => (ClientHost.Find("SystemDialog/FixedSizeContent")?.GetComponent<UILabel>().text ?? "").Contains("MESSAGE_NOT_ENOUGH_GOODS");
        // (A week's refill that the party setting's key label asks for may fill them up on the way.)
        for (int entries = 0; entries < 10 && Player.Instance.GetEventKeyCurrentCount(stage.COST_NAME) > 0; entries++)
        {
            mClient.StartTheWorldBoss();
            mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
            mClient.GiveUpTheWorldBoss();
        }
        Assert.Equal(0, Player.Instance.GetEventKeyCurrentCount(stage.COST_NAME));
        lock (account)
            Assert.Equal(0, key.Amount);

        // Three seconds of the world map's check: no dialog, nothing on top.
        Assert.False(EngineHost.RunUntil(keysDialog, 90), ClientFixture.State());
        Assert.Equal(0, M2.UI.GetAdditivePageCount());

        // Its Start at 0 keys: the client's dialog of the key, no entry.
        mClient.StartTheWorldBoss();
        mClient.RunUntil(keysDialog, "the client's dialog of the keys");
        mClient.Tap("SystemDialog/PositiveListener");
        Assert.Equal(UIPageKind.Page_WorldMap_Main, M2.UI.GetCurrentPageKind());
        lock (account)
            Assert.Equal(0, key.Amount);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it: the keys full again, at a login.
        lock (account)
        {
            key.Amount = keyAmount;
            key.UtcTime = keyTime;
        }
        LogInAgain();
        mClient.ToWorldMap();
    }

    // Epic hero: with the info server's epic hero event open, the town's event icon: the
    // event's page, its first tier taken for its cost in the event's points (the progress moves on,
    // the reward given, in the client and in the account); then its stage's party setting.
    [Fact]
    public void EpicHeroEventTierTakenForItsPoints()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var tier = InfoServer.EpicHeroTiers[0];
        int points = Player.Instance.GetAsset(ItemCategory.EPIC_HERO_EVENT_POINT);
        int rubit = Player.Instance.GetAsset(ItemCategory.RUBIT);

        mClient.TapWhenShown("LobbyIconList/EpicHeroEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_EpicHeroEvent);
        Assert.Equal(0, Player.Instance.GetEpicHeroReceivableIndex());
        mClient.TapWhenShown("PageEpicHeroEvent/RewardSlotRoots0/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        Assert.Equal(1, Player.Instance.GetEpicHeroReceivableIndex());
        Assert.Equal(points - (int)tier["CostCount"], Player.Instance.GetAsset(ItemCategory.EPIC_HERO_EVENT_POINT));
        Assert.Equal(rubit + (int)tier["RewardAmount"], Player.Instance.GetAsset(ItemCategory.RUBIT));
        lock (account)
            Assert.Equal(1, account.Pve.EpicHeroProgress);

        // The event's stage: its spot (the event's SpotId), its stage's party setting, started with
        // the stage's event key (held).
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.TapWhenShown("PageEpicHeroEvent/EnterStageListener");
        mClient.RunUntil(() => M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_WorldMap_EpicHeroSpotInfo), "the epic hero spot's info");
        var spot = M2TableDB.Spot.GetDataByID((int)InfoServer.EpicHeroEvent["SpotId"]);
        var stage = M2TableDB.Stage.GetDataByNAME(spot.STAGE_[0]);
        mClient.TapWhenShown("PageWorldMapEpicHeroSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        Assert.True(Player.Instance.CheckEventKey(stage.COST_NAME, false));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    // Event stages: the event isle: the open event spot's info (the Event row's spot, open
    // today), its spot list, its stage's party setting, started with the stage's event key (held,
    // then spent).
    [Fact]
    public void EventIsleOpensItsStagesPartySetting()
    {
        int exceptions = EngineHost.Exceptions.Count;
        ToWorldView();

        mClient.TapWhenShown("SkyIsle_EventSpotRootSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_EventSpotInfo);
        var page = M2.UI.GetCurrentAdditivePage<PageWorldMapEventSpotInfo>();
        var spot = M2TableDB.Spot.GetDataByNAME(M2TableDB.Event.GetDataByID(450).SPOT);
        Assert.Equal((int)spot.ID, page.SelectedSpotId);
        var stage = M2TableDB.Stage.GetDataByNAME(spot.STAGE_[0]);
        Assert.Equal((int)stage.ID, (int)page.StageList[0].Key.ID);
        // Its reward slot: the stage's Special_Display_Reward_Info row, the gold its win gives.
        Assert.Equal((int)stage.RUBIT_STAR3, (int)M2TableDB.Special_Display_Reward_Info.GetDataBySTAGE_NAME(stage.NAME).REWARD_VALUE_[0]);
        mClient.RunUntil(() => ClientHost.Find("PageWorldMapEventSpotInfo/RecyclingGrid/Stage0/BundleData/RewardSlotGrid/SLOT(Clone)") != null, "the stage's reward slot");
        // The open event spots by isle on its side: the spot's row.
        Assert.Equal((int)spot.ID, ClientHost.Find("EventSpotListInfo/EVENT_SPOT_LIST_INFO_BUNDLE(Clone)/Grid/SPOT_LIST_BUNDLE_DATA(Clone)").GetComponent<UISpotListBundleData>().SpotId);

        // Its spot list: the spot's row, by its name; the row's tap goes to the spot (its info, the
        // list closed).
        mClient.Tap("PageWorldMapEventSpotInfo/SpotListListener");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_SpotList);
        var row = ClientHost.Find("PageWorldMapSpotList/ListRoot/RecyclingGrid/Slot0/BundleData").GetComponent<UISpotListBundleData>();
        Assert.Equal((int)spot.ID, row.SpotId);
        Assert.Equal(GStageHelper.GetSpotName(spot), row.EventSpotName.text);
        mClient.Tap("PageWorldMapSpotList/ListRoot/RecyclingGrid/Slot0/BundleData");
        mClient.WaitForTop(UIPageKind.Page_WorldMap_EventSpotInfo);
        Assert.Equal((int)spot.ID, page.SelectedSpotId);

        mClient.TapWhenShown("PageWorldMapEventSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        Assert.True(Player.Instance.CheckEventKey(stage.COST_NAME, false));

        // Its start spends the key (in the account too): the battle page, whose battle is a campaign stage's
        // (won by the auto play, which the last battle keeps, or tapped).
        var account = mClient.Servers.Account;
        var key = account.RechargeAssetMap[(int)M2TableDB.Item.GetDataByNAME(stage.COST_NAME).ID];
        int keys = Player.Instance.GetEventKeyCurrentCount(stage.COST_NAME), keyAmount;
        DateTime keyTime;
        lock (account)
        {
            keyAmount = key.Amount;
            keyTime = key.UtcTime;
        }
        int gold = Player.Instance.GetAsset(ItemCategory.RUBIT);
        mClient.Tap("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal((int)stage.ID, Player.Instance.CurrentPartyStageId);
        Assert.Equal(keys - (int)stage.COST_NUM, Player.Instance.GetEventKeyCurrentCount(stage.COST_NAME));
        lock (account)
            Assert.Equal(keyAmount - (int)stage.COST_NUM, key.Amount);
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result, 30 * 60);
        Assert.Equal(StageFinishReason.VICTORY, GBattleZoneHelper.BattleResultData.FinishReason);
        mClient.RunUntil(() => Player.Instance.GetAsset(ItemCategory.RUBIT) == gold + (int)stage.RUBIT_STAR3, "the stage's gold");
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/WorldMapListener") != null, "the result's buttons");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            mClient.Back();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.Tap("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();

        // The account as the other tests know it: the key full again, the stage uncleared, at a login.
        lock (account)
        {
            key.Amount = keyAmount;
            key.UtcTime = keyTime;
            account.StageHistoryList.RemoveAll(h => h.StageId == (int)stage.ID);
        }
        LogInAgain();
    }
}
