using System.Linq;
using M2Android;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// Job 14 from the world map by a player's taps: a campaign stage of the stage isle's spot info
// entered from its party setting (CGEnterStageReqPacket: the stage's spawn data), its battle won
// by the battle page's auto play (the player walks the stage's path to its exit: the clear,
// CGFinishStageReqPacket, the result notice sent with the answer), the result page, and the spot's
// first star reward taken from the spot info (CGGetSpotStarRewardReqPacket); job 38's power-up
// guide, which the result page of a battle not won opens (a stage given up).
[Collection("Client")]
public class StageJobTests
{
    readonly ClientFixture mClient;

    public StageJobTests(ClientFixture client)
    {
        mClient = client;
    }

    [Fact]
    public void CampaignStageWonByAutoPlayGivesItsStarsAndTheSpotStarReward()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var spot = M2TableDB.Spot.GetDataByNAME("SPOT_1");
        int spotId = (int)spot.ID;
        long lastMail;
        lock (account)
            lastMail = account.MailList.Max(m => m.MailId);

        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.Tap("PageWorldMap/SpotRootListener");
        mClient.TapWhenShown("SkyIsle_SpotSkyIsle/NamePanelListener");
        mClient.TapWhenShown("PageWorldMapNormalSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        // The party as the phone keeps it (a new install's: the character alone), its hero slots
        // filled by the auto party (the account's heroes, one of each group), then the start.
        mClient.TapWhenShown("PagePartySetting/AutoPartySetListener");
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(1, Player.Instance.CurrentPartyStageId);
        Assert.Equal((int)M2TableDB.Stage.GetDataByID(1).PARTY_NPC_NUM, GBattleZoneHelper.BattleEnterNpcIdList.Count(id => id > 0));
        Assert.Equal("STAGE_SPOT_1", WorldMgr.Instance.SpawnData.Name);

        // Once the stage's opening has played (the player's controls shown), the auto play button:
        // the player walks the stage's path to its exit, which clears the stage (the last battle's
        // auto play, which the client keeps, has it on already).
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        Assert.Equal(AutoPlayLevel.SEMI_AUTO, LevelController.Instance.AutoPlayLevel);
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result);
        Assert.Equal(StageFinishReason.VICTORY, GBattleZoneHelper.BattleResultData.FinishReason);
        Assert.Equal(3, Player.Instance.GetStageClearLevel(1));
        lock (account)
            Assert.Contains(account.StageHistoryList, h => h.StageId == 1 && h.HighestStageClearLevel == 3);

        // The result's buttons; the quests that the battle finds done are listed on top of them.
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/StageSelectListener") != null, "the result's buttons");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            mClient.Back();

        // Back to the spot's stages: its first star reward (three stars) is there to take.
        mClient.TapWhenShown("ResultBottons/StageSelectListener");
        mClient.TapWhenShown("SpotAccumulateRewardInfo/QuestAccumulateRewards0/SlotPanel/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        Assert.True(Player.Instance.GetSpotStarRewardData(spotId).IsRecvRewardByMaskType((byte)SpotRewardMaskType.FIRST_REWARD));
        lock (account)
        {
            Assert.Contains(account.SpotRewardInfoList, i => i.SpotId == spotId && i.IsRecvRewardByMaskType((byte)SpotRewardMaskType.FIRST_REWARD));
            // The reward (the spot's first star reward) sent as a mail.
            var mail = account.MailList.Single(m => m.MailId > lastMail);
            Assert.Equal((int)M2TableDB.Item.GetDataByNAME(spot.STAR_REWARD_[0]).ID, mail.ItemTableId);
            Assert.Equal((int)spot.STAR_REWARD_COUNT_[0], (int)mail.ItemAmount);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // The account as the other tests know it: the stage uncleared, the reward not taken, at a login.
        lock (account)
        {
            account.MailList.RemoveAll(m => m.MailId > lastMail);
            account.StageHistoryList.RemoveAll(h => h.StageId == 1);
            account.SpotRewardInfoList.RemoveAll(i => i.SpotId == spotId);
        }
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        mClient.ToWorldMap();
    }

    // Job 38 (the power-up guide): the stage given up from the battle's pause menu (its quit,
    // confirmed: CGFinishStageReqPacket with GIVEUP): the result page of a battle not won, nothing
    // cleared, and on it the power-up guide.
    [Fact]
    public void StageGivenUpShowsThePowerUpGuide()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        int clears;
        lock (account)
            clears = account.StageHistoryList.Where(h => h.StageId == 1).Sum(h => h.StageClearCount);

        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.Tap("PageWorldMap/SpotRootListener");
        mClient.TapWhenShown("SkyIsle_SpotSkyIsle/NamePanelListener");
        mClient.TapWhenShown("PageWorldMapNormalSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/AutoPartySetListener");
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        mClient.Tap("PageBattleZoneBattle/PauseListener");
        mClient.WaitForTop(UIPageKind.Page_BattleZone_Option);
        mClient.Tap("PageBattleZoneOption/QuitListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");

        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result);
        Assert.Equal(StageFinishReason.GIVEUP, GBattleZoneHelper.BattleResultData.FinishReason);
        lock (account)
            Assert.Equal(clears, account.StageHistoryList.Where(h => h.StageId == 1).Sum(h => h.StageClearCount));
        // The quests that the battle finds done are listed first (closed), then the guide.
        mClient.WaitForTop(UIPageKind.Page_Quest_Complete);
        mClient.Back();
        mClient.WaitForTop(UIPageKind.Page_CharPowerUpGuide);
        // Its guides (the Defeat_Guide rows open to the character), the first: its way to the
        // heroes' equipment.
        var guide = M2.UI.GetCurrentAdditivePage<PageCharPowerUpGuide>();
        Assert.Equal(new[] { true, true, false }, guide.GuideButtons.Take(3).Select(b => b.gameObject.activeSelf));
        mClient.Tap("PageCharPowerUpGuide/GuideButtons0/ButtonListener");
        mClient.WaitForTop(UIPageKind.Page_CharacterSelect);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.Back();
        mClient.Back();
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.ToWorldMap();
    }
}
