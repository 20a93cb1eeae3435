using System.Linq;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Jobs 19 and 20 from the world map by a player's taps: the defence deck (kept in the account)
// and the quick-PvP select's way to the rank rob.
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
    // ranking page on its rank rob tab, the account's rank rob list shown.
    [Fact]
    public void QuickPvpRevengeOpensTheRankRobTab()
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
        mClient.RunUntil(() => rank.RankDic.Count > 0, "the rank rob list");
        Assert.Single(rank.RankDic);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
    }
}
