using System.Linq;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Jobs 37 and 38 from the world map by a player's taps: quests, achievements and the story; the
// shops (the cash shop's purchase stays unpaid), membership, events and guides.
[Collection("Client")]
public class ShopQuestJobTests
{
    readonly ClientFixture mClient;

    public ShopQuestJobTests(ClientFixture client)
    {
        mClient = client;
    }

    void ToTown()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        mClient.Tap("TownListener");
        mClient.WaitForPage(UIPageKind.Page_Town_Main);
    }

    void WaitForTop(UIPageKind kind)
    {
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == kind, kind.ToString());
    }

    // Job 37: the town's slide menu, the story page, the reward of the story quest whose objective
    // is met; the story moves on to the next quest in the client and in the account.
    [Fact]
    public void StoryQuestRewardTakenMovesTheStoryOn()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var first = account.StoryPcQuests[0];

        mClient.TapWhenShown("SlideMenu/QuestOpenListener");
        mClient.TapWhenShown("SlideMenu/StoryPcListener");
        WaitForTop(UIPageKind.Page_Quest_Story);
        Assert.Equal(first.Id, Player.Instance.GetCurrentStoryQuest(QuestType.STORY_PC).Id);

        mClient.TapWhenShown("PageQuestStory/StoryContent/RecyclingContent/Slot0/BundleData/ReceiveListener");
        WaitForTop(UIPageKind.Page_RewardList);

        Assert.Equal(account.StoryPcQuests[1].Id, Player.Instance.GetCurrentStoryQuest(QuestType.STORY_PC).Id);
        Assert.True(Player.Instance.GetStoryQuestData(QuestType.STORY_PC, first.Id).ReceiveReward);
        lock (account)
        {
            Assert.True(first.ReceiveReward);
            Assert.Same(account.StoryPcQuests[1], account.UserData.BasicInfo.CurrentStoryPcQuest);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());

        mClient.ToWorldMap();
    }
}
