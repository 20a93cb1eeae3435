using System;
using System.Collections.Generic;
using System.Linq;
using M2Android;
using M2UnityHost;
using SytaVia;
using UnityEngine;
using Xunit;

// From the world map by a player's taps: a campaign stage of the stage isle's spot info
// entered from its party setting (CGEnterStageReqPacket: the stage's spawn data, its AP spent),
// its battle won by the battle page's auto play (the player walks the stage's path to its exit:
// the clear, CGFinishStageReqPacket, the result notice sent with the answer, the stage's rewards),
// the result page, the next stages played from it, and the spot's first star reward taken from
// the spot info (CGGetSpotStarRewardReqPacket: a reward mail, read by the reward list's
// confirmation); the power-up guide, which the result page of a battle not won opens (a
// stage given up).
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
        var stages = spot.STAGE_.Take(3).Select(name => M2TableDB.Stage.GetDataByNAME(name)).ToList();
        int goldId = (int)M2TableDB.Item.GetDataByNAME("RUBIT_01").ID;
        int gold;
        DateTime apTime;
        long lastMail, lastItem;
        Dictionary<long, (int Level, int Exp)> heroes;
        lock (account)
        {
            heroes = account.NpcClassDataList.ToDictionary(n => n.Id, n => ((int)n.Level, n.Exp));
            lastMail = account.MailList.Max(m => m.MailId);
            lastItem = account.EquipItemList.Max(i => i.ItemId);
            apTime = account.ApStandardTime;
            gold = account.PlayerAssetMap[goldId];
        }

        EnterFirstStage();
        WinStage(stages[0]);
        Assert.Equal("STAGE_SPOT_1", WorldMgr.Instance.SpawnData.Name);

        // The next stages from the result page, one after the other (the same map: the first's
        // exit still stands until the next level is loaded).
        mClient.TapWhenShown("ResultBottons/NextStageListener");
        WinStage(stages[1]);
        // The third stage's boss is of an attribute that has the edge over the party's (its spawn
        // data's boss, FIRE, against NEUTRAL): the start warns of the heroes at a disadvantage first.
        mClient.TapWhenShown("ResultBottons/NextStageListener");
        var warned = new List<long>();
        WinStage(stages[2], warned: page => warned.AddRange(page.NpcClassList));
        Assert.NotEmpty(warned);
        Assert.Equal(GBattleZoneHelper.BattleEnterNpcIdList.Where(id => id > 0 && GUIHelper.GetAttributeBuffPercent(Player.Instance.GetNpcClassData(id).Attribute, ClassAttribute.FIRE) < 0), warned);
        lock (account)
            Assert.Equal(gold + stages.Sum(stage => (int)stage.RUBIT_STAR3), account.PlayerAssetMap[goldId]);

        // Back to the spot's stages: its first star reward (three stars) is there to take.
        int clientGold = Player.Instance.GetAsset(ItemCategory.RUBIT);
        mClient.TapWhenShown("ResultBottons/StageSelectListener");
        mClient.TapWhenShown("SpotAccumulateRewardInfo/QuestAccumulateRewards0/SlotPanel/SLOT(Clone)");
        mClient.WaitForTop(UIPageKind.Page_RewardList);
        Assert.True(Player.Instance.GetSpotStarRewardData(spotId).IsRecvRewardByMaskType((byte)SpotRewardMaskType.FIRST_REWARD));
        MailData mail;
        lock (account)
        {
            Assert.Contains(account.SpotRewardInfoList, i => i.SpotId == spotId && i.IsRecvRewardByMaskType((byte)SpotRewardMaskType.FIRST_REWARD));
            // The reward (the spot's first star reward) sent as a reward mail.
            mail = account.MailList.Single(m => m.MailId > lastMail);
            Assert.Equal(MailTabCategory.REWARD, mail.Category);
            Assert.Equal((int)M2TableDB.Item.GetDataByNAME(spot.STAR_REWARD_[0]).ID, mail.ItemTableId);
            Assert.Equal((int)spot.STAR_REWARD_COUNT_[0], mail.ItemAmount);
        }
        // Its confirmation reads the mail (the reward list's tab): the reward taken, the mail out.
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.RunUntil(() => Player.Instance.GetAsset(ItemCategory.RUBIT) == clientGold + mail.ItemAmount, "the star reward taken");
        lock (account)
        {
            Assert.DoesNotContain(account.MailList, m => m.MailId == mail.MailId);
            Assert.Equal(gold + stages.Sum(stage => (int)stage.RUBIT_STAR3) + mail.ItemAmount, account.PlayerAssetMap[goldId]);
        }
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();

        // At a new login the client knows the star reward taken, and the exp that the stages gave
        // the party's heroes, as the account keeps it.
        var party = GBattleZoneHelper.BattleEnterNpcIdList.Where(id => id > 0).ToList();
        LogInAgain();
        Assert.True(Player.Instance.GetSpotStarRewardData(spotId).IsRecvRewardByMaskType((byte)SpotRewardMaskType.FIRST_REWARD));
        var kept = party.Select(id => Player.Instance.GetNpcClassData(id)).Select(n => ((int)n.Level, (int)n.Exp)).ToList();
        Assert.NotEqual(party.Select(id => heroes[id]), kept);
        lock (account)
            Assert.Equal(party.Select(id => account.NpcClassDataList.Single(n => n.Id == id)).Select(n => ((int)n.Level, n.Exp)), kept);

        // The account as the other tests know it: the stages uncleared, the reward not taken, the
        // first clear's item not won, the gold and the heroes' exp as they were; its AP spent down to less than a stage's cost (a player's who played on),
        // at a login: the start refused by the client itself (its dialog), nothing sent.
        DateTime spent = DateTime.UtcNow.AddMinutes(-((int)stages[0].COST_NUM - 0.5) * (int)M2SharedConfig.Instance.AP_REGEN_TIME);
        lock (account)
        {
            account.StageHistoryList.RemoveAll(h => stages.Any(stage => h.StageId == (int)stage.ID));
            account.SpotRewardInfoList.RemoveAll(i => i.SpotId == spotId);
            account.EquipItemList.RemoveAll(i => i.ItemId > lastItem);
            foreach (var n in account.NpcClassDataList)
                (n.Level, n.Exp) = ((short)heroes[n.Id].Level, heroes[n.Id].Exp);
            account.PlayerAssetMap[goldId] = gold;
            account.ApStandardTime = spent;
        }
        LogInAgain();
        Assert.Equal((int)stages[0].COST_NUM - 1, Player.Instance.CurrentAp);
        EnterFirstStage();
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.RunUntil(() => (ClientHost.Find("SystemDialog/FixedSizeContent")?.GetComponent<UILabel>().text ?? "").Contains("MESSAGE_NOT_ENOUGH_GOODS"), "the client's dialog of too little AP");
        mClient.Tap("SystemDialog/PositiveListener");
        Assert.Equal(UIPageKind.Page_PartySetting, M2.UI.GetCurrentAdditivePageKind());
        lock (account)
            Assert.Equal(spent, account.ApStandardTime);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
        lock (account)
            account.ApStandardTime = apTime;
        LogInAgain();
    }

    /// <summary>
    /// A stage's party setting started: its cost spent (the Stage row's AP, in the account too),
    /// the battle on its spawn data won by the battle page's auto play (the player walks the
    /// stage's path to its exit, which clears the stage; the last battle's auto play, which the
    /// client keeps, has it on already): three stars and the row's rewards (its exp, its gold in
    /// the result's reward box, in the account too); the result's buttons, the quests the battle
    /// finds done closed, then the notice of what its first clear unlocks (its text returned);
    /// before them the offer of a better item won (closed, or worn: equip). The result's goods
    /// bonus rows list the gold's bonus (the guild's skills', in percent), paid on the stage's gold.
    /// </summary>
    string WinStage(Stage_Data stage, Action<PageHigherEquipItemList> higher = null, Action<PageDisadventageAttribute> warned = null, bool equip = false, int goldBonus = 0, Action quests = null)
    {
        var account = mClient.Servers.Account;
        int stageId = (int)stage.ID;
        int ap = Player.Instance.CurrentAp;
        int gold = Player.Instance.GetAsset(ItemCategory.RUBIT);
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        // The party as the phone keeps it (a new install's: the character alone), its hero slots
        // filled by the auto party (the account's heroes, one of each group), then the start.
        mClient.TapWhenShown("PagePartySetting/AutoPartySetListener");
        // Its start button shows the stage's cost.
        Assert.Equal((long)stage.COST_NUM, M2.UI.GetCurrentAdditivePage<PagePartySetting>().StartGoodsPointButton.Point.GetValueAmount());
        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        if (warned != null)
        {
            mClient.WaitForTop(UIPageKind.Page_DisadventageAttribute);
            warned(M2.UI.GetCurrentAdditivePage<PageDisadventageAttribute>());
            mClient.Tap("PageDisadventageAttribute/ConfirmListener");
        }
        // The AP spent pops up on the top bar.
        mClient.RunUntil(() => PageSystem.Instance.TopBar.CostInfo.CostEffectLabel.gameObject.activeSelf, "the top bar's AP effect");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Equal(stageId, Player.Instance.CurrentPartyStageId);
        Assert.Equal((int)stage.PARTY_NPC_NUM, GBattleZoneHelper.BattleEnterNpcIdList.Count(id => id > 0));
        Assert.Equal("AP_01", stage.COST_NAME);
        Assert.Equal(ap - (int)stage.COST_NUM, Player.Instance.CurrentAp);
        lock (account)
            Assert.Equal(ap - (int)stage.COST_NUM, Math.Min(Player.Instance.MaxAp, (int)((DateTime.UtcNow - account.ApStandardTime).TotalMinutes / (int)M2SharedConfig.Instance.AP_REGEN_TIME)));

        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        Assert.Equal(AutoPlayLevel.SEMI_AUTO, LevelController.Instance.AutoPlayLevel);
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result);
        var result = GBattleZoneHelper.BattleResultData;
        Assert.Equal(StageFinishReason.VICTORY, result.FinishReason);
        // The party's heroes' exp, a row each.
        Assert.Equal((int)stage.PARTY_NPC_NUM, ((PageBattleZoneResult)M2.UI.GetPage(UIPageKind.Page_BattleZone_Result)).ResultExpSlot.SlotBundleList.Count(row => row.gameObject.activeSelf));
        Assert.Equal(3, Player.Instance.GetStageClearLevel(stageId));
        Assert.Equal((int)stage.EXP_STAR3, result.ClearExp);
        Assert.Equal(goldBonus, (int)M2.UI.GetCurrentPage<PageBattleZoneResult>().GoodsBonusList.BonusInfoList.OfType<GoodsBonusInfo>().Where(b => b.Category == ItemCategory.RUBIT).Sum(b => b.Bonus));
        int stageGold = (int)stage.RUBIT_STAR3 + (int)stage.RUBIT_STAR3 * goldBonus / 100;
        Assert.Equal(stageGold, result.RewardObjectListDic[StageFinishRewardType.CLEAR_ITEM].Single(r => r.ItemCategory == ItemCategory.RUBIT).RewardAmount);
        mClient.RunUntil(() => Player.Instance.GetAsset(ItemCategory.RUBIT) == gold + stageGold, "the stage's gold");
        lock (account)
            Assert.Contains(account.StageHistoryList, h => h.StageId == stageId && h.HighestStageClearLevel == 3);

        // The result's buttons; the quests that the battle finds done are listed on top of them.
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/StageSelectListener") != null, "the result's buttons");
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_HigherEquipItemList, 60))
        {
            higher?.Invoke(M2.UI.GetCurrentAdditivePage<PageHigherEquipItemList>());
            mClient.Tap(equip ? "PageHigherEquipItemList/EquipListener" : "PageHigherEquipItemList/CancelListener");
            mClient.RunUntil(() => M2.UI.GetAdditivePageCount() == 0 || M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_HigherEquipItemList, "the offer closed");
        }
        if (EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Quest_Complete, 60))
            (quests ?? mClient.Back)();
        if (!EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0 && M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_ContentUnlock, 60))
            return null;
        string notice = M2.UI.GetCurrentAdditivePage<PageContentUnlock>().Desc.text;
        mClient.Tap("PageContentUnlock/ConfrimListener");
        return notice;
    }

    // A stage's first clear: the stage isle's first stage cleared for the first time
    // gives its first clear reward (the Stage row's FIRST_CLEAR_REWARD, a sword stronger than the
    // character's: a new item, in the account too), which the result offers to wear
    // (Page_HigherEquipItemList, its Equip: worn by the character, its combat power risen, in the
    // account too), the quests it finds done taken by the quest complete page's Receive (the
    // 7-day event's among them: its gold, the top bar's the account's), and shows what the clear
    // unlocks (the Quest_Mission row whose QUEST_CONDITION_STAGE it is: its UNLOCK_NOTICE),
    // confirmed; played again, neither.
    [Fact]
    public void FirstClearOfAStageGivesABetterItemAndShowsWhatItUnlocks()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        var stage = M2TableDB.Stage.GetDataByNAME("STAGE_1_1");
        var mission = M2TableDB.Quest_Mission.Rows.First(m => m.QUEST_CONDITION_STAGE == stage.NAME);
        int goldId = (int)M2TableDB.Item.GetDataByNAME("RUBIT_01").ID;
        int gold, donations, guildExp, contribution;
        long lastItem;
        DateTime apTime;
        Dictionary<long, (long, byte, byte, byte)> worn;
        List<SimpleQuestData> done;
        List<SimpleRandomQuestData> randoms;
        QuestData story;
        List<(AchievementData, int, int, bool)> achievements;
        Dictionary<long, (int Level, int Exp)> heroes;
        int power = Player.Instance.GetPcClassDataByDbId(account.PcClass.Id).GetCombatPower();
        lock (account)
        {
            worn = account.EquipItemList.ToDictionary(i => i.ItemId, i => (i.EquipOwner, i.OwnerType, i.EquipSlot, i.InvenType));
            heroes = account.NpcClassDataList.ToDictionary(n => n.Id, n => ((int)n.Level, n.Exp));
            Assert.DoesNotContain(account.StageHistoryList, h => h.StageId == (int)stage.ID);
            apTime = account.ApStandardTime;
            gold = account.PlayerAssetMap[goldId];
            lastItem = account.EquipItemList.Max(i => i.ItemId);
            done = account.DailyQuestList.Concat(account.RandomQuestList).Concat(account.EventQuestMap.Values).Concat(account.StoryPcQuests).Where(q => !q.ReceiveReward).ToList();
            (randoms, story) = (account.RandomQuestList.ToList(), account.UserData.BasicInfo.CurrentStoryPcQuest);
            achievements = account.AchievementDataList.Select(a => (a, a.Step, a.Value1, a.Achievement)).ToList();
            (donations, guildExp, contribution) = (account.PlayerAssetMap[(int)ItemCategory.REMAIN_DONATE], account.Guild.Exp, account.MemberList.First(m => m.Id == account.PcId).ContributionPoint);
        }

        EnterFirstStage();
        var offered = new List<long>();
        Assert.Equal(M2Util.OutputString(mission.UNLOCK_NOTICE, StringType.NORMAL, true), WinStage(stage, page => offered.AddRange(page.EquipList.Select(i => (long)i.EquipItemDbId)), equip: true, quests: () =>
        {
            mClient.Tap("PageQuestComplete/ReceiveListener");
            mClient.WaitForTop(UIPageKind.Page_RewardList);
            mClient.Tap("PageRewardList/ConfirmListener");
        }));
        lock (account)
        {
            Assert.True(account.EventQuestMap[9800].ReceiveReward);
            Assert.Equal(account.PlayerAssetMap[goldId], PageSystem.Instance.TopBar.Goods.GetPoint(ItemCategory.RUBIT).GetValueAmount());
        }
        Assert.True(Player.Instance.GetQuestEventData(9800).ReceiveReward);
        EquipItem won;
        lock (account)
            won = account.EquipItemList.Single(i => i.ItemId > lastItem);
        Assert.Equal((int)M2TableDB.Item.GetDataByNAME(stage.FIRST_CLEAR_REWARD).ID, won.ItemTableId);
        // The item among the result's rewards, the first clear's, each reward in a cell of its own.
        UIBattleZoneResultRewardSlot rewards = M2.UI.GetCurrentPage<PageBattleZoneResult>().ResultRewardSlot;
        Assert.Contains(rewards.RewardList, r => !r.Empty && r.RewardType == StageFinishRewardType.PERSONAL_FIRST_ITEM && r.RewardId == won.ItemId);
        Assert.Equal(rewards.RewardList.Count(r => !r.Empty), rewards.GetComponentsInChildren<UIBattleZoneResultRewardSlotBundleData>().Count(c => c.gameObject.activeInHierarchy));
        Assert.Equal(new[] { won.ItemId }, offered);
        Assert.Equal(won.ItemTableId, (int)Player.Instance.GetEquipDataByEquipItemDbId(won.ItemId).ItemTableId);
        Assert.Contains(Player.Instance.GetPcClassEquipDatas(account.PcClass.ClassId), i => i != null && i.EquipItemDbId == won.ItemId);
        Assert.True(Player.Instance.GetPcClassDataByDbId(account.PcClass.Id).GetCombatPower() > power, ClientFixture.State());
        Assert.Equal((account.PcClass.Id, (byte)EquipOwnerType.CHARACTER), (won.EquipOwner, won.OwnerType));
        // The party's heroes gain the stage's EXP_STAR3 too (short of a level; one at its grade's
        // top level, its exp full, none): the result's exp rows, in the account too.
        var party = GBattleZoneHelper.BattleEnterNpcIdList.Where(id => id > 0).ToList();
        var rows = M2.UI.GetCurrentPage<PageBattleZoneResult>().ResultExpSlot.ResultNpcClassLevelUpList;
        Assert.Equal((int)stage.EXP_STAR3, GBattleZoneHelper.BattleResultData.ClearNpcExp);
        Assert.Equal(party, rows.Select(r => r.Id));
        Assert.Contains(rows, r => r.AfterExp > heroes[r.Id].Exp);
        foreach (var r in rows)
            Assert.Equal((heroes[r.Id].Level, heroes[r.Id].Exp + (r.AfterLevel < GM2DefineValue.GetMaxClassLevel(r.AfterGrade) ? (int)stage.EXP_STAR3 : 0)), (r.AfterLevel, r.AfterExp));
        lock (account)
            Assert.Equal(rows.Select(r => (r.AfterLevel, r.AfterExp)), rows.Select(r => account.NpcClassDataList.Single(n => n.Id == r.Id)).Select(n => ((int)n.Level, n.Exp)));
        mClient.TapWhenShown("ResultBottons/RetryListener");
        Assert.Null(WinStage(stage, page => offered.Add(0)));
        Assert.Single(offered);
        lock (account)
            Assert.Equal(lastItem + 1, account.EquipItemList.Max(i => i.ItemId));
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.ToWorldMap();

        // The guild's first skill raised by a donation (GUILD_SKILL_7400: INCREASE_RUBIT
        // 10%): the next clear's result lists the gold's bonus (a row of its goods bonus list), the
        // gold paid with it, in the account too.
        mClient.ToTown();
        mClient.Tap("PageTown/GuildListener");
        mClient.TapWhenShown("PageGuild/Skill/EventListener");
        mClient.TapWhenShown("GuildSkill/GuildSkillTree/Type1Icons0");
        mClient.TapWhenShown("PageSkillDetailInfo/SkillDetailInfo/GrowthListener");
        mClient.TapWhenShown("PageGuildSkillLevelUp/SkillUpListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.TapWhenShown("CutSceneSkillLevelUp/ConfirmListener");
        mClient.ToWorldMap();
        int paid;
        lock (account)
            paid = account.PlayerAssetMap[goldId];
        EnterFirstStage();
        WinStage(stage, goldBonus: 10);
        Assert.Equal("[b]+10%[/b]", ClientHost.Find("PageBattleZoneResult/GoodsBonusList/RecyclingContent/Slot0/BundleData/Label").GetComponent<UILabel>().text);
        lock (account)
            Assert.Equal(paid + (int)stage.RUBIT_STAR3 * 110 / 100, account.PlayerAssetMap[goldId]);
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        mClient.ToWorldMap();

        // The account as the other tests know it: the stage uncleared, the sword not won (what was
        // worn as it was), its gold and AP as they were, the guild's skill and the day's donations,
        // the heroes' levels and exp, the quests' rewards not taken (the story and the achievement
        // where they were).
        lock (account)
        {
            foreach (var n in account.NpcClassDataList)
                (n.Level, n.Exp) = ((short)heroes[n.Id].Level, heroes[n.Id].Exp);
            account.GuildSkillValue.LvExpList[0] = new LvExp();
            account.PlayerAssetMap[(int)ItemCategory.REMAIN_DONATE] = donations;
            account.Guild.Exp = guildExp;
            account.MemberList.First(m => m.Id == account.PcId).ContributionPoint = contribution;
            account.StageHistoryList.RemoveAll(h => h.StageId == (int)stage.ID);
            account.EquipItemList.Remove(won);
            foreach (var i in account.EquipItemList)
                (i.EquipOwner, i.OwnerType, i.EquipSlot, i.InvenType) = worn[i.ItemId];
            account.PlayerAssetMap[goldId] = gold;
            account.ApStandardTime = apTime;
            foreach (var q in done)
                q.ReceiveReward = false;
            (account.RandomQuestList, account.UserData.BasicInfo.CurrentStoryPcQuest) = (randoms, story);
            foreach (var (a, step, count, achieved) in achievements)
                (a.Step, a.Value1, a.Achievement) = (step, count, achieved);
        }
        // The phone's preset without the sword, whose id the account's next item takes.
        Player.Instance.RemovePcClassPresetEquipmentByDbId(account.PcClass.Id, false, won.ItemId);
        LogInAgain();
    }

    // A hero placed in the party by hand: the party's first hero slot tapped (the list of the
    // account's heroes, four a row), a hero of the list not in the party tapped: in that slot, the
    // stage entered with it (its AP spent, in the account too); then given up.
    [Fact]
    public void HeroPlacedInThePartyByHandEntersTheStage()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        DateTime apTime;
        lock (account)
            apTime = account.ApStandardTime;
        int ap = Player.Instance.CurrentAp;
        var stage = M2TableDB.Stage.GetDataByNAME(M2TableDB.Spot.GetDataByNAME("SPOT_1").STAGE_[0]);

        EnterFirstStage();
        mClient.WaitForTop(UIPageKind.Page_PartySetting);
        mClient.TapWhenShown("PagePartySetting/AutoPartySetListener");
        mClient.Tap("PARTY_SETTING_NPC(Clone)/SlotList0/SLOT(Clone)");
        var list = M2.UI.GetCurrentAdditivePage<PagePartySetting>().PartySettingCharList;
        Assert.Equal(Player.Instance.NpcDic.Count, list.PartySettingCharList.Count);
        int at = list.PartySettingCharList.FindIndex(id => !list.SelectCharList.Contains(id) && list.SelectPartySettingInfoSlot.IsSettingEnableId(0, id));
        long hero = list.PartySettingCharList[at];
        int perRow = list.CharRecyclingContent.ItemCountPerLine;
        mClient.Tap($"CharRecyclingContent/Slot{at / perRow}/SLOT(Clone) #{at % perRow}");
        Assert.Equal(hero, list.SelectCharList[0]);

        mClient.TapWhenShown("PagePartySetting/StartGoodsPointButton/EventListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Battle);
        Assert.Contains(hero, GBattleZoneHelper.BattleEnterNpcIdList);
        lock (account)
            Assert.True(account.ApStandardTime > apTime);
        Assert.Equal(ap - (int)stage.COST_NUM, Player.Instance.CurrentAp);

        mClient.RunUntil(() => PageSystem.Instance.JoystickRoot.activeInHierarchy, "the battle's controls");
        // The battle's buttons: the character's class, and a skill button for each hero of the
        // party, in its order (the hand-placed hero's among them), the others hidden. The hand-placed
        // hero's, once its signature skill (its class's SIG_SKILL) is ready, casts it: its cooldown
        // starts. The player plays by hand for it (auto play, where an earlier battle left it on,
        // put back in the pause).
        bool auto = LevelController.Instance.AutoPlayLevel != AutoPlayLevel.MANUAL;
        while (LevelController.Instance.AutoPlayLevel != AutoPlayLevel.MANUAL)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        var battle = M2.UI.GetCurrentPage<PageBattleZoneBattle>();
        Assert.Equal(GBattleZoneHelper.PcClassResultDataList.Count, battle.PlayerClassIcons.Count(b => b.gameObject.activeSelf));
        Assert.Equal(GBattleZoneHelper.NpcResultDataList, battle.SummonClassIcons.Where(b => b.gameObject.activeSelf).Select(b => b.Slot.NpcDbId));
        var placed = LevelController.Instance.SummonManager.GetSummonData(new StageObjectKey(StageObjectKind.NPC, hero, Player.Instance.GetNpcClassData(hero).ClassId)).Character;
        var skill = placed.SkillSystem.GetSignatureSkill();
        Assert.Equal(M2TableDB.Skill_Switch.GetDataByNAME(M2TableDB.NPC_Class.GetDataByID(placed.ObjectKey.TableId).SIG_SKILL).SKILL[0], skill.SkillData.SkillTableData.NAME);
        mClient.RunUntil(() => placed.CanAvailableSkill(skill), "the hero's skill ready");
        mClient.Tap($"SummonClassGrid/SummonClassIcons{GBattleZoneHelper.NpcResultDataList.IndexOf(hero)}/Listener");
        Assert.Same(skill, placed.SkillSystem.LastActivateSkillSlotInfo);
        Assert.True(skill.GetCooltimeRatio() > 0f);
        mClient.Tap("PageBattleZoneBattle/PauseListener");
        mClient.WaitForTop(UIPageKind.Page_BattleZone_Option);
        if (auto)
            mClient.Tap("PageBattleZoneBattle/AutoPlayListener");
        Assert.Equal(auto, LevelController.Instance.AutoPlayLevel != AutoPlayLevel.MANUAL);
        mClient.Tap("PageBattleZoneOption/QuitListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.WaitForPage(UIPageKind.Page_BattleZone_Result);
        mClient.RunUntil(() => ClientHost.Find("ResultBottons/WorldMapListener") != null, "the result's buttons");
        for (int i = 0; i < 2 && EngineHost.RunUntil(() => M2.UI.GetAdditivePageCount() > 0, 60); i++)
            mClient.Back();
        mClient.TapWhenShown("ResultBottons/WorldMapListener");
        Assert.True(exceptions == EngineHost.Exceptions.Count, ClientFixture.State());
        mClient.ToWorldMap();
        lock (account)
            account.ApStandardTime = apTime;
        LogInAgain();
    }

    /// <summary>From the world map (its camera at rest), the stage isle's spot and its first stage's entry.</summary>
    void EnterFirstStage()
    {
        mClient.RunUntil(() => !WorldMapController.Instance.IsCameraMoving, "the world map's camera still");
        mClient.Tap("PageWorldMap/SpotRootListener");
        mClient.TapWhenShown("SkyIsle_SpotSkyIsle/NamePanelListener");
        mClient.TapWhenShown("PageWorldMapNormalSpotInfo/RecyclingGrid/Stage0/BundleData/NormalRoot/EnterListener");
    }

    /// <summary>
    /// The player logs in again (the sign-in SDK's account menu, the title's tap): the client
    /// takes the account's state at login.
    /// </summary>
    void LogInAgain()
    {
        RalleTixSDK.getInstance().SignOut();
        mClient.RunUntil(() => M2.UI.GetCurrentPageKind() == UIPageKind.Main_Title && M2.UI.GetCurrentPage<UITitle>().LoginFSM.GetCurrentState() == (int)LoginState.READY, "the title");
        mClient.Tap("UITitle/BackgroundListener");
        mClient.RunUntil(() => User.Instance.HasServerData && M2.UI.GetCurrentPageKind() == UIPageKind.Page_WorldMap_Main, "the world map after login", 30 * 60);
        mClient.ToWorldMap();
    }

    // The power-up guide: the stage given up from the battle's pause menu (its quit,
    // confirmed: CGFinishStageReqPacket with GIVEUP): the result page of a battle not won, nothing
    // cleared, and on it the power-up guide.
    [Fact]
    public void StageGivenUpShowsThePowerUpGuide()
    {
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        int clears;
        DateTime apTime;
        lock (account)
        {
            clears = account.StageHistoryList.Where(h => h.StageId == 1).Sum(h => h.StageClearCount);
            apTime = account.ApStandardTime;
        }

        EnterFirstStage();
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
        // The account's AP as the other tests know it (the client takes it at a new login).
        lock (account)
            account.ApStandardTime = apTime;
        LogInAgain();
    }
}
