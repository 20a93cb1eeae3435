using System.Linq;
using M2Share.Packet.CBPacket;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Jobs 19, 20, 21 and 24 from the world map by a player's taps: the defence deck (kept in the
// account), the quick-PvP select's way to the rank rob, the town battle's party setting, a
// practice match against a friend.
[Collection("Client")]
public class PvpJobTests
{
    readonly ClientFixture mClient;

    public PvpJobTests(ClientFixture client)
    {
        mClient = client;
    }

    // Job 19: the town's roster, its defence deck page, the deck saved: the account keeps it (its
    // deck's names) and the client holds what the answer gives back.
    [Fact]
    public void DefenceDeckSavedIsKeptInTheAccount()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        int town = EngineHost.Exceptions.Count;
        mClient.TapWhenShown("PageTown/CharacterListener");
        mClient.TapWhenShown("PageCharacterSelect/DefenseDeckListener");
        mClient.WaitForTop(UIPageKind.Page_PvpDefenceParty);
        var page = M2.UI.GetCurrentAdditivePage<PagePvpDefenceParty>();
        var pcs = page.DefenceClassDbIdList.ToList();
        var npcs = page.DefenceNpcDbIdList.Where(id => id > 0).ToList();
        Assert.Equal(Player.Instance.GetDeckMainPcDbId(), pcs[0]);

        mClient.Tap("PagePvpDefenceParty/SaveListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");

        var account = mClient.Servers.Account;
        lock (account)
        {
            Assert.Equal(pcs, new[] { account.DeckId.PcDbIdMain, account.DeckId.PcDbIdSub0, account.DeckId.PcDbIdSub1 });
            Assert.Equal(npcs, account.DeckId.NpcIdList);
        }
        Assert.Equal(pcs, Player.Instance.GetPcDbIdDeckList());
        Assert.Equal(npcs, Player.Instance.GetNpcDbIdDeckList());
        Assert.True(town == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    // Job 20: the quick-PvP button, its list of the Quick_Matching rows, the revenge row: the
    // ranking page on its rank rob tab, the rank rob list (the account's character, then the other
    // players), another player's rank rob: its party setting.
    [Fact]
    public void QuickPvpRevengeLeadsToARankRobPartySetting()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.Tap("PAGE_SYSTEM/QuickPVP/QuickPVPListener");
        mClient.WaitForTop(UIPageKind.Page_QuickPVPSelect);
        var select = M2.UI.GetCurrentAdditivePage<PageQuickPVPSelect>();
        Assert.Equal(new[] { "STAGE_ARENA", "STAGE_REVENGE" }, select.MatchingDataList.Select(d => (string)d.STAGE_TYPE));

        mClient.TapWhenShown("PageQuickPVPSelect/RecyclingContent/Slot1/ShortcutListener");
        mClient.WaitForTop(UIPageKind.Page_Rank);
        var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        Assert.Equal(RankTabType.RANK_ROB, rank.RankTabType);
        Assert.Equal(RankSubTabType.RANK_ROB_BATTLE, rank.RankSubTabType);
        var account = mClient.Servers.Account;
        mClient.RunUntil(() => rank.RankDic.Count > 0, "the rank rob list");
        lock (account)
            Assert.Equal(1 + account.OtherPcList.Count, rank.RankDic.Count);

        // The second of the list (another player): its rank rob's party setting.
        mClient.TapWhenShown("PageRank/RankContent/Rank1/BundleData/ButtonListener_1");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.RANK_ROB, party.mStageType);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB).ID, party.StageId);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    // Job 24: the town's friends, their practice tab, a friend's PvP practice: the server's
    // answer (the request's stage, the friend as the opponent) opens the practice party setting.
    [Fact]
    public void PracticeMatchAgainstAFriendOpensItsPartySetting()
    {
        mClient.ToTown();
        int town = EngineHost.Exceptions.Count;
        mClient.TapWhenShown("PageTown/FriendListener");
        mClient.WaitForTop(UIPageKind.Page_Friend_Main);
        mClient.Tap("PageFriend/PracticeTab/EventListener");
        var practice = ClientHost.Find("PageFriend/PracticeRoot").GetComponent<UIFriendPractice>();
        lock (mClient.Servers.Account)
            Assert.Equal(mClient.Servers.Account.FriendDataMap.Keys, practice.FriendList.Select(f => (long)f.Id));

        mClient.TapWhenShown("PracticeRoot/RecyclingContent/Slot0/BundleData/PvPPracticeListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.PRACTICE_PVP, party.mStageType);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.PRACTICE_PVP_STAGE).ID, party.StageId);
        Assert.True(town == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    // Job 21: the town's rankings, their town battle tab, its way in: the town battle page, its
    // ready button: the town battle's party setting (the tutorial's first, as the account hasn't
    // cleared it).
    [Fact]
    public void TownBattleFromTheRankingsOpensItsPartySetting()
    {
        mClient.ToTown();
        int town = EngineHost.Exceptions.Count;
        mClient.TapWhenShown("PageTown/RankingListener");
        mClient.WaitForTop(UIPageKind.Page_Rank);
        mClient.TapWhenShown("RankTabTypeRecyclingContent/Tab2/BundleData/EventListener");
        var rank = M2.UI.GetCurrentAdditivePage<PageRank>();
        mClient.RunUntil(() => rank.RankTabType == RankTabType.TOWN_BATTLE, "the town battle tab");
        mClient.TapWhenShown("PageRank/RankRewardSideListener_1");
        mClient.WaitForTop(UIPageKind.Page_TownBattle);
        mClient.TapWhenShown("PageTownBattle/TownBattleReady");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.TOWNBATTLE, party.mStageType);
        Assert.False(GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial());
        Assert.True(town == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }

    /// <summary>
    /// The quick-PvP select's arena row, open by the info server's PvP schedule (the 1vs1's,
    /// StageType.PVP1): the party room made of the request and the account, its party setting; the
    /// start registers the match: the matching starts (the party setting closes), the match is made
    /// and the client logs in to the battle server for the match's room; the room's stage and
    /// players, the battle (synced) once the client is ready.
    /// </summary>
    void StartRealtimeArenaMatch()
    {
        mClient.Tap("PAGE_SYSTEM/QuickPVP/QuickPVPListener");
        mClient.WaitForTop(UIPageKind.Page_QuickPVPSelect);
        Assert.True(Player.Instance.CheckPvpEventOpenData(StageType.PVP1, false) && Player.Instance.IsPvpEventOpenTime(StageType.PVP1, false), ClientFixture.State());

        mClient.TapWhenShown("PageQuickPVPSelect/RecyclingContent/Slot0/ShortcutListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.PVP1, party.mStageType);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.REALTIME_1VS1_PVP).ID, party.StageId);

        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.RunUntil(() => M2Network.GBattleServer.Instance.Connected && mClient.Servers.Battle.Peers.Any(p => p.PcId == Player.Instance.PcDbId && p.RoomId == (long)GPvpBattleHelper.BattleRoomId), "the battle room joined");
        Assert.False(M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_PartySetting));
        Assert.Equal(RealtimeMatchType.None, Player.Instance.GetMatchingType());

        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.True(GBattleZoneHelper.IsSyncContents(), ClientFixture.State());
        Assert.Equal(2, GPvpBattleHelper.GetClientBattlePlayerList().Count);
    }

    /// <summary>
    /// The battle server's end of the match when the stage's time runs out (a draw): the result
    /// page, the account in no match.
    /// </summary>
    void FightUntilTheResult()
    {
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_RealTime_Result, "the result page", 30 * 60);
        Assert.Equal(BattleTeamType.TEAM_DRAW, GBattleZoneHelper.BattleResultData.RealTimeBattleResult);
        Assert.Single(GBattleZoneHelper.BattleResultData.RealTimeBattleEnemyTeamResultDataList);
        lock (mClient.Servers.Account)
            Assert.Null(mClient.Servers.Account.RealtimeMatch);
    }

    // Job 22: a real-time arena match (StartRealtimeArenaMatch), fought until the battle server
    // ends it: the result page.
    [Fact]
    public void QuickPvpArenaMatchFoughtToItsResult()
    {
        int exceptions = EngineHost.Exceptions.Count;
        StartRealtimeArenaMatch();
        FightUntilTheResult();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();
    }

    // Job 23: in a real-time arena battle, once it has started, the battle page's emoticon button:
    // the emoticon page (the Emoticon rows of the stage's type); an emoticon's tap sends it to the
    // battle server, which relays it to the room's players (the player's own among them: the
    // client shows it over its character).
    [Fact]
    public void RealtimeArenaEmoticonRelayedByTheBattleServer()
    {
        int exceptions = EngineHost.Exceptions.Count;
        StartRealtimeArenaMatch();
        mClient.RunUntil(() => GPvpBattleHelper.RealtimePVPMatchStart, "the match's start");
        mClient.Tap("PageBattleZoneBattle/EmoticonListener");
        mClient.WaitForTop(UIPageKind.Page_Emoticon);
        var page = M2.UI.GetCurrentAdditivePage<PageEmoticon>();
        Assert.Equal(M2TableDB.Emoticon.Rows.Count(r => r.TYPE.ToEnumFast<StageType>((StageType)(-1)) == StageType.PVP1), page.EmoticonDataList.Count);
        var relayed = new System.Collections.Generic.List<BCEmoticonBroadCastAnsPacket>();
        System.Action<PacketBase> observe = p => relayed.Add((BCEmoticonBroadCastAnsPacket)p);
        M2Network.GBattleServer.Instance.AddPacketHandler(CBPacketId.BC_EmoticonBroadCastAnsPacketId, observe);
        mClient.TapWhenShown("PageEmoticon/RecyclingContent/Slot0/Emoticon0");
        mClient.RunUntil(() => relayed.Count > 0, "the emoticon relayed");
        Assert.False(M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_Emoticon));
        M2Network.GBattleServer.Instance.RemovePacketHandler(CBPacketId.BC_EmoticonBroadCastAnsPacketId, observe);
        Assert.Equal((int)page.EmoticonDataList[0].ID, (int)relayed[0].Index);
        Assert.Equal((int)WorldMgr.Instance.PlayerInstance.RoomObjId, (int)relayed[0].RoomObjectId);
        FightUntilTheResult();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();
    }
}
