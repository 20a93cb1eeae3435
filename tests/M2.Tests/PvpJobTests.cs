using System.Linq;
using M2Share.Packet.CBPacket;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// From the world map by a player's taps: the defence deck (kept in the
// account), the real-time arena match and its emoticon, the battle field (the rank rob, the
// practice match and the town battle: PvpMatchJobTests, TownBattleJobTests).
[Collection("Client")]
public class PvpJobTests
{
    readonly ClientFixture mClient;

    public PvpJobTests(ClientFixture client)
    {
        mClient = client;
    }

    // The defence deck: the town's roster, its defence deck page, the deck saved: the account keeps it (its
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
        // The deck's heroes (which a rank rob's deck keeps).
        Assert.NotEmpty(npcs);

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

    /// <summary>
    /// The quick-PvP select's arena row, open by the info server's PvP schedule (the 1vs1's,
    /// StageType.PVP1): the party room made of the request and the account, its party setting; the
    /// start registers the match: the matching starts (the party setting closes), the match is made
    /// and the client logs in to the battle server for the match's room; the room's stage and
    /// players, the battle (synced) once the client is ready. False where the ranking's
    /// settlement hour refuses the row (TapRankedEntry).
    /// </summary>
    bool StartRealtimeArenaMatch()
    {
        mClient.OpenQuickPvp();
        Assert.True(Player.Instance.CheckPvpEventOpenData(StageType.PVP1, false) && Player.Instance.IsPvpEventOpenTime(StageType.PVP1, false), ClientFixture.State());

        if (!mClient.TapRankedEntry("PageQuickPVPSelect/RecyclingContent/Slot0/ShortcutListener"))
            return false;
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
        return true;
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

    // A real-time arena match (StartRealtimeArenaMatch), fought until the battle server
    // ends it: the result page; its Rematch opens the 1vs1's party room again, its ReverseMatch
    // the 3vs3's, its three slots (the 3vs3 stage's REQUIRE_STAGE cleared for it), whose AutoMatch
    // plays the 3vs3's match to its result as the 1vs1's, an emoticon and a team radio sent in
    // it; its Rematch, the 3vs3's room again: that match given up ends at once (the
    // battle server's match ended), back on the world map.
    [Fact]
    public void QuickPvpArenaMatchFoughtToItsResult()
    {
        var account = mClient.Servers.Account;
        var stage3 = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.REALTIME_3VS3_PVP);
        int require = (int)M2TableDB.Stage.GetDataByNAME(stage3.REQUIRE_STAGE).ID;
        bool added = mClient.GiveTheClearOf(require);
        int exceptions = EngineHost.Exceptions.Count;
        if (!StartRealtimeArenaMatch())
        {
            Unclear();
            return;
        }
        FightUntilTheResult();
        mClient.TapWhenShown("ResultBottons/RematchListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.PVP1, party.mStageType);
        Assert.Equal((int)M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.REALTIME_1VS1_PVP).ID, party.StageId);
        mClient.Tap("PagePartySetting/PAGE_WINDOW(Clone)/CloseListener");
        mClient.TapWhenShown("ResultBottons/ReverseMatchListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.TEAM_PVP_3VS3, party.mStageType);
        Assert.Equal((int)stage3.ID, party.StageId);
        Assert.NotNull(party.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_3));
        Assert.Null(party.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_4));
        mClient.TapWhenShown("PagePartySetting/AutoMatchGoodsPoint/EventListener");
        mClient.RunUntil(() => M2Network.GBattleServer.Instance.Connected && mClient.Servers.Battle.Peers.Any(p => p.PcId == Player.Instance.PcDbId && p.RoomId == (long)GPvpBattleHelper.BattleRoomId), "the battle room joined");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(StageType.REALTIME_3VS3_PVP, GBattleZoneHelper.StageType);
        Assert.True(GBattleZoneHelper.IsSyncContents(), ClientFixture.State());
        mClient.RunUntil(() => GPvpBattleHelper.RealtimePVPMatchStart, "the match's start");
        SendEmoticon(StageType.REALTIME_3VS3_PVP);
        SendTeamRadio(StageType.REALTIME_3VS3_PVP);
        FightUntilTheResult();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.TapWhenShown("ResultBottons/RematchListener");
        mClient.TapWhenShown("PagePartySetting/AutoMatchGoodsPoint/EventListener");
        mClient.GiveUpTheRealtimeMatch();
        lock (account)
            Assert.Null(account.RealtimeMatch);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
        Unclear();

        // The account as the other tests know it: the stage uncleared again, taken at a login.
        void Unclear()
        {
            if (!added)
                return;
            lock (account)
                account.StageHistoryList.RemoveAll(h => h.StageId == require);
            mClient.ToTheAccount(account);
        }
    }

    // The battle field: the world map's battle field isle, open on a day of play (its
    // Battle_Field_Spot row; on its pick day, the day before by the stand-in's clock): the guild's
    // spot, none picked yet, taken at random (kept as the guild's), its info page and its stages
    // (Battle_Field_Stage); a stage's party room, the team party setting, its match (the battle
    // server's room, as the arena's): the battle field's battle until its time (TIME) runs out, the
    // battle server's battle field end (a draw, the spot's reward): the real-time result page.
    [Fact]
    public void BattleFieldFoughtToItsResult()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        bool pickDay = ToTheDayBeforeThePick();
        byte picked;
        lock (account)
            picked = account.Guild.SelectedBattleField;
        var stage = M2TableDB.Stage.GetDataByNAME(M2TableDB.Battle_Field_Stage.Rows.First().STAGE_NAME);
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        if (!mClient.TapRankedEntry("SkyIsle_BattleFieldSkyIsle/NamePanelListener"))
            return;
        mClient.WaitForTop(UIPageKind.Page_BattleFieldSpotInfo);
        lock (account)
        {
            Assert.Contains(M2TableDB.Battle_Field_Spot.Rows, r => (int)r.SPOT_INDEX == account.Guild.SelectedBattleField);
            Assert.Equal(account.Guild.SelectedBattleField, Player.Instance.GetBattleFieldSelectSpotIndex());
        }

        mClient.TapWhenShown("PageBattleFieldSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        var party = M2.UI.GetCurrentAdditivePage<PagePartySetting>();
        Assert.Equal(StageType.TEAM_PVP, party.mStageType);
        Assert.Equal((int)stage.ID, party.StageId);
        mClient.TapWhenShown("PagePartySetting/AutoMatchGoodsPoint/EventListener");
        mClient.RunUntil(() => M2Network.GBattleServer.Instance.Connected && mClient.Servers.Battle.Peers.Any(p => p.PcId == Player.Instance.PcDbId && p.RoomId == (long)GPvpBattleHelper.BattleRoomId), "the battle room joined");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(StageType.BATTLE_FIELD_1, GBattleZoneHelper.StageType);
        Assert.True(GBattleZoneHelper.IsSyncContents(), ClientFixture.State());

        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_RealTime_Result, "the result page", 30 * 60);
        Assert.Equal(BattleTeamType.TEAM_DRAW, GBattleZoneHelper.BattleResultData.RealTimeBattleResult);
        Assert.Equal(ItemCategory.RUBIT, GBattleZoneHelper.BattleResultData.RealtimeBattleClearRewardCategory);
        lock (account)
        {
            Assert.Null(account.RealtimeMatch);
            account.Guild.SelectedBattleField = picked;
        }
        Player.Instance.SetBattleFieldSelectSpotIndex(picked);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();
        if (pickDay)
            mClient.ToTheClock(System.TimeSpan.Zero);
    }

    /// <summary>
    /// On the battle field's pick day (Battle_Field_Spot's OPEN_SUN: PICK) the day before, a day
    /// of play, by the stand-in's clock and a login: true where it moved.
    /// </summary>
    bool ToTheDayBeforeThePick()
    {
        if (!M2TablesExt.IsBattleFieldSelectTime())
            return false;
        mClient.ToTheClock(System.TimeSpan.FromDays(-1));
        return true;
    }

    // The battle field's pick: its pick day (Battle_Field_Spot's OPEN_SUN: PICK), reached
    // by the stand-in's clock and a login: the battle field isle opens the pick page (the
    // Battle_Field_Spot rows); the master's pick of a spot asked and answered: kept as the guild's,
    // in the account and on the player.
    [Fact]
    public void BattleFieldSpotPickedOnItsPickDay()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        byte picked;
        lock (account)
            picked = account.Guild.SelectedBattleField;
        var now = TimeUtil.GetCurrentServerLocalDateTime();
        mClient.ToTheClock(System.TimeSpan.FromDays(((int)System.DayOfWeek.Sunday - (int)now.DayOfWeek + 7) % 7));
        Assert.True(M2TablesExt.IsBattleFieldSelectTime());

        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.TapWhenShown("SkyIsle_BattleFieldSkyIsle/NamePanelListener");
        mClient.WaitForTop(UIPageKind.Page_BattleFieldSelect);
        var page = M2.UI.GetCurrentAdditivePage<PageBattleFieldSelect>();
        Assert.Equal(M2TableDB.Battle_Field_Spot.Rows.Select(r => (int)r.SPOT_INDEX), page.BattleFieldSpotDataList.Select(r => (int)r.SPOT_INDEX));
        int spot = (int)page.BattleFieldSpotDataList[0].SPOT_INDEX;
        Assert.NotEqual(spot, picked);
        mClient.TapWhenShown("PageBattleFieldSelect/RecyclingContent/Slot0/BundleDatas0/Listener");
        Assert.Equal(spot, page.SelectSpotIndex);
        mClient.Tap("PageBattleFieldSelect/ConfirmListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => Player.Instance.GetBattleFieldSelectSpotIndex() == spot && !M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_BattleFieldSelect), "the spot picked");
        lock (account)
        {
            Assert.Equal(spot, account.Guild.SelectedBattleField);
            account.Guild.SelectedBattleField = picked;
        }
        Player.Instance.SetBattleFieldSelectSpotIndex(picked);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToTheClock(System.TimeSpan.Zero);
    }

    // The battle field's team radio: in the battle field's battle, once it has started,
    // its team radio and an emoticon (SendTeamRadio, SendEmoticon).
    [Fact]
    public void BattleFieldTeamRadioRelayedByTheBattleServer()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        bool pickDay = ToTheDayBeforeThePick();
        byte picked;
        lock (account)
            picked = account.Guild.SelectedBattleField;
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        if (!mClient.TapRankedEntry("SkyIsle_BattleFieldSkyIsle/NamePanelListener"))
            return;
        mClient.TapWhenShown("PageBattleFieldSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/AutoMatchGoodsPoint/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        mClient.RunUntil(() => GPvpBattleHelper.RealtimePVPMatchStart, "the match's start");
        SendTeamRadio(StageType.BATTLE_FIELD_1);
        SendEmoticon(StageType.BATTLE_FIELD_1);

        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_RealTime_Result, "the result page", 30 * 60);
        lock (account)
            account.Guild.SelectedBattleField = picked;
        Player.Instance.SetBattleFieldSelectSpotIndex(picked);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();
        if (pickDay)
            mClient.ToTheClock(System.TimeSpan.Zero);
    }

    /// <summary>
    /// In a real-time battle, once it has started, the battle page's emoticon button: the emoticon
    /// page (the Emoticon rows of the stage's type); an emoticon's tap sends it to the battle
    /// server, which relays it to the room's players (the player's own among them: the client
    /// shows it over its character).
    /// </summary>
    void SendEmoticon(StageType stageType)
    {
        mClient.Tap("PageBattleZoneBattle/PvpEmotionGrid/EmoticonListener");
        mClient.WaitForTop(UIPageKind.Page_Emoticon);
        var page = M2.UI.GetCurrentAdditivePage<PageEmoticon>();
        Assert.Equal(M2TableDB.Emoticon.Rows.Where(r => r.TYPE.ToEnumFast<StageType>((StageType)(-1)) == stageType).Select(r => (int)r.ID), page.EmoticonDataList.Select(r => (int)r.ID));
        var relayed = new System.Collections.Generic.List<BCEmoticonBroadCastAnsPacket>();
        System.Action<PacketBase> observe = p => relayed.Add((BCEmoticonBroadCastAnsPacket)p);
        M2Network.GBattleServer.Instance.AddPacketHandler(CBPacketId.BC_EmoticonBroadCastAnsPacketId, observe);
        mClient.TapWhenShown("PageEmoticon/RecyclingContent/Slot0/Emoticon0");
        mClient.RunUntil(() => relayed.Count > 0, "the emoticon relayed");
        Assert.False(M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_Emoticon));
        M2Network.GBattleServer.Instance.RemovePacketHandler(CBPacketId.BC_EmoticonBroadCastAnsPacketId, observe);
        Assert.Equal((int)page.EmoticonDataList[0].ID, relayed[0].Index);
        Assert.Equal(WorldMgr.Instance.PlayerInstance.RoomObjId, relayed[0].RoomObjectId);
    }

    /// <summary>
    /// In a 3vs3 or battle field battle, once it has started, the battle page's team radio button:
    /// the radio page (the Team_Radio rows of the stage's type); a radio's tap sends it to the
    /// battle server, which relays it to the room's players (the player's own among them: the
    /// client shows it as a system message).
    /// </summary>
    void SendTeamRadio(StageType stageType)
    {
        mClient.Tap("PageBattleZoneBattle/PvpEmotionGrid/TeamRadioListener");
        mClient.WaitForTop(UIPageKind.Page_TeamRadio);
        var page = M2.UI.GetCurrentAdditivePage<PageTeamRadio>();
        Assert.Equal(M2TableDB.Team_Radio.Rows.Where(r => r.TYPE.ToEnumFast<StageType>((StageType)(-1)) == stageType).Select(r => (int)r.ID), page.TeamRadioDataList.Select(r => (int)r.ID));
        var relayed = new System.Collections.Generic.List<BCTeamRadioBroadCastAnsPacket>();
        System.Action<PacketBase> observe = p => relayed.Add((BCTeamRadioBroadCastAnsPacket)p);
        M2Network.GBattleServer.Instance.AddPacketHandler(CBPacketId.BC_TeamRadioBroadCastAnsPacketId, observe);
        int shown = PageSystem.Instance.SystemMessage.GetComponentsInChildren<NGUIHTML>().Length;
        mClient.TapWhenShown("PageTeamRadio/RecyclingContent/Slot0/TeamRadio");
        mClient.RunUntil(() => relayed.Count > 0, "the radio relayed");
        M2Network.GBattleServer.Instance.RemovePacketHandler(CBPacketId.BC_TeamRadioBroadCastAnsPacketId, observe);
        Assert.False(M2.UI.IsExistsAdditivePageKind(UIPageKind.Page_TeamRadio));
        Assert.Equal((int)page.TeamRadioDataList[0].ID, relayed[0].Index);
        Assert.Equal(WorldMgr.Instance.PlayerInstance.RoomObjId, relayed[0].RoomObjectId);
        mClient.RunUntil(() => PageSystem.Instance.SystemMessage.GetComponentsInChildren<NGUIHTML>().Length > shown, "the radio's message shown");
    }

    // In a real-time arena battle, once it has started, an emoticon sent (SendEmoticon);
    // the battle page as a PvP one: no stars, no team radio (3vs3 and battle field only).
    [Fact]
    public void RealtimeArenaEmoticonRelayedByTheBattleServer()
    {
        int exceptions = EngineHost.Exceptions.Count;
        if (!StartRealtimeArenaMatch())
            return;
        mClient.RunUntil(() => GPvpBattleHelper.RealtimePVPMatchStart, "the match's start");
        var battle = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
        Assert.False(battle.StarRoot.activeSelf || battle.TeamRadioListener.gameObject.activeSelf);
        SendEmoticon(StageType.PVP1);
        FightUntilTheResult();
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.WaitForPage(UIPageKind.Page_WorldMap_Main);
        mClient.ToWorldMap();
    }
}
