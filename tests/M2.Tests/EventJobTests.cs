using System.Linq;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Jobs 37 and 38 from the world map by a player's taps, the rest of issue 25: a mission's and a
// day's quest's rewards, and the bingo event's board and quest reward.
[Collection("Client")]
public class EventJobTests
{
    const int Gold = 800;

    readonly ClientFixture mClient;

    public EventJobTests(ClientFixture client)
    {
        mClient = client;
    }

    // Job 37, missions: the town's slide menu, the missions' page, the reward of the account's done
    // mission taken (its Quest_Mission row's gold), in the account and on the player; the mission
    // shows it taken.
    [Fact]
    public void MissionRewardTaken()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[Gold];

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/ScenarioListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Mission);
        mClient.TapWhenShown("PageQuestMission/RecyclingContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.QuestMissionDataMap[1].ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.True(Player.Instance.GetQuestMissionData(1).ReceiveReward);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.RunUntil(() => ClientHost.Find("PageQuestMission/RecyclingContent/Slot0/BundleData/Complete") != null, "the mission shown taken");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }

    // Job 37, the day's quests: the town's slide menu, the quest page's daily tab (the day's quests
    // asked for), the reward of the day's quest whose objective is met taken (its Quest row's gold),
    // in the account and on the player; the quest shows it taken.
    [Fact]
    public void DailyQuestRewardTaken()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[Gold];

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/QuestListener");
        mClient.WaitForTop(UIPageKind.Page_Quest_Main);
        mClient.TapWhenShown("PageQuestMain/DailyContent/RecyclingContent/Slot0/BundleData/ReceiveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.DailyQuestList.Single(q => q.Id == 851).ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.True(Player.Instance.GetDailyQuestData(QuestType.DAILY_PC, 851).ReceiveReward);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.ToWorldMap();
    }

    // Job 38, bingo event: the town's bingo icon (the info server's bingo table runs an event), the
    // page showing the account's board and the event's period; its quest tab, the reward of the
    // quest whose objective is met taken (gold, in the account and on the player).
    [Fact]
    public void BingoEventShowsItsBoardAndGivesItsQuestReward()
    {
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;
        int gold;
        lock (account)
            gold = account.PlayerAssetMap[Gold];

        mClient.TapWhenShown("LobbyIconList/BingoEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_BingoEvent);
        mClient.RunUntil(() => Player.Instance.BingoDataList.Count > 0 && Player.Instance.GetDailyQuestCount(QuestType.BINGO) > 0, "the bingo board and quests");
        lock (account)
            Assert.Equal(account.BinogDataList.Select(b => b.Value), Player.Instance.BingoDataList.Select(b => b.Value));
        Assert.Equal((int)InfoServerBingoId(), Player.Instance.BingoEventId);
        var page = M2.UI.GetCurrentAdditivePage<PageBingoEvent>();
        Assert.NotEmpty(page.BingoEventPeriodLabel.text);

        mClient.Tap("PageBingoEvent/Tabs1/EventListener");
        mClient.TapWhenShown("PageBingoEvent/BingoQuest/RecyclingContent/Slot0/BundleData/RecieveListener");
        mClient.WaitForTop(UIPageKind.Page_RewardList);

        lock (account)
        {
            Assert.True(account.BingoQuestList.Single(q => q.Id == 850).ReceiveReward);
            Assert.Equal(gold + 100, account.PlayerAssetMap[Gold]);
        }
        Assert.Equal(gold + 100, Player.Instance.GetAsset(Gold));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.ToWorldMap();
    }

    // Job 38, bingo marking: on the bingo page, the pick button (the account's pick tickets, one
    // pick's worth) turns the board to picking, and the number tapped on it is marked, in the account
    // and on the player, the tickets spent; the cell shows it taken.
    [Fact]
    public void BingoNumberPickedIsMarked()
    {
        const int PickTicket = 851;
        int exceptions = EngineHost.Exceptions.Count;
        mClient.ToTown();
        var account = mClient.Servers.Account;

        mClient.TapWhenShown("LobbyIconList/BingoEventIcon/Listener");
        mClient.WaitForTop(UIPageKind.Page_BingoEvent);
        mClient.RunUntil(() => Player.Instance.BingoDataList.Count == 9 && Player.Instance.GetAsset(PickTicket) == 5, "the board and the pick tickets");
        var table = M2.UI.GetCurrentAdditivePage<PageBingoEvent>().BingoTable;
        mClient.Tap("PageBingoEvent/BingoPickButton/EventListener");
        Assert.Equal(UIBingoEventTable.TableMode.PICK, table.CurrentTableMode);
        int value = table.Table[4].Value;
        mClient.Tap("PageBingoEvent/BingoTable/Cell4/BingoPickListener");
        mClient.RunUntil(() => table.Table[4].CurrentCellMode == UIBingoEventCellBundleData.Mode.GET, "the number marked");

        lock (account)
        {
            Assert.True(account.BinogDataList.Single(b => b.Value == value).Check);
            Assert.Equal(0, account.PlayerAssetMap[PickTicket]);
        }
        Assert.True(Player.Instance.BingoDataList.Single(b => b.Value == value).Check);
        Assert.Equal(0, Player.Instance.GetAsset(PickTicket));
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        // The board unmarked and the tickets back, as the other tests know the account.
        lock (account)
        {
            account.BinogDataList.Single(b => b.Value == value).Check = false;
            account.PlayerAssetMap[PickTicket] = 5;
        }
        Player.Instance.BingoDataList.Single(b => b.Value == value).Check = false;
        Player.Instance.SetAsset(PickTicket, 5);
        mClient.ToWorldMap();
    }

    static int InfoServerBingoId()
    {
        return (int)M2Servers.InfoServer.BingoEvents[0]["Id"];
    }
}
