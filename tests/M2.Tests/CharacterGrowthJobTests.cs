using System.Linq;
using M2Android;
using M2Servers;
using M2UnityHost;
using M2Client;
using SytaVia;
using UnityEngine;
using Xunit;

// Hero and character growth, profile and rename, the parts beyond
// CharacterJobTests, each run by a player's taps from the world map against the server stand-ins.
[Collection("Client")]
public class CharacterGrowthJobTests
{
    readonly ClientFixture mClient;

    public CharacterGrowthJobTests(ClientFixture client)
    {
        mClient = client;
    }

    void OnTop(UIPageKind kind)
    {
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == kind, kind.ToString());
    }

    // The roster's player-character tab, the character (or its class of that bundle), its skill tab.
    void ToTheCharactersSkillTab(int bundle = 0)
    {
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("PcClassTab/EventListener");
        mClient.Tap("CharacterContent/Slot0/Bundles" + bundle + "/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/SkillTab/EventListener");
    }

    // The check page asks first when the roster would keep four heroes or fewer.
    void ConfirmCheckCondition()
    {
        EngineHost.RunFrames(5);
        if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Npc_CheckCondition)
            mClient.Tap("PageNpcCheckCondition/ConfirmListener");
    }

    /// <summary>
    /// A hero of the roster's list sold from its info page (its info tab's sell, the check page,
    /// the price list's confirm).
    /// </summary>
    void SellFromItsInfoPage(long hero)
    {
        int slot = M2.UI.GetCurrentAdditivePage<PageCharacterSelect>().CurrentCharacterLongList.IndexOf(hero);
        mClient.Tap("CharacterContent/Slot" + slot / 4 + "/Bundles" + slot % 4 + "/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/InfoTab/EventListener");
        mClient.Tap("CharacterStatInfo/SellListener");
        ConfirmCheckCondition();
        OnTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
    }

    static void NoNewExceptions(int before)
    {
        Assert.True(EngineHost.Exceptions.Count == before, "exceptions on the job's path; " + string.Join(" | ", EngineHost.Exceptions.Skip(before).Select(e => e.GetType().Name + ": " + e.Message + " " + e.StackTrace)));
    }

    [Fact]
    public void ProfileImageAndFrameApplied()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The town's top bar: its profile picture, an image, a frame, apply.
        mClient.Tap("TopBar/UserInfo/ProfileImageListener");
        OnTop(UIPageKind.Page_Vip_Profile);
        mClient.Tap("ProfileImageContent/Slot0/BundleDatas0/Listener");
        mClient.Tap("ProfileFrameContent/Slot0/BundleData/Listener");
        mClient.Tap("PageVipProfile/ProfileApplyListener");
        mClient.RunUntil(() => Player.Instance.ProfileImageTableId == 650, "the profile's change");

        Assert.Equal(651, Player.Instance.ProfileFrameTableId);
        Assert.Equal(650, mClient.Servers.Account.UserData.PcData.ProfileId);
        Assert.Equal(651, mClient.Servers.Account.UserData.PcData.FrameId);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void CharacterSkillRaisedFreeThenForAStone()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The roster's player-character tab, the character, its skill tab, the active skills, the
        // class's skill (its level-up panel), level up.
        void ToTheSkill()
        {
            ToTheCharactersSkillTab();
            mClient.Tap("CharacterSkillContent/ActiveTab/EventListener");
            mClient.Tap("SkillInfoRecycling/Slot0/SkillInfoData/SkillClickListener");
        }
        ToTheSkill();
        mClient.Tap("SkillLevelUp/SkillLevelUpClickListener");
        // Its cut scene skipped while the feed plays: the result shown, the page kept until its
        // confirm.
        OnTop(UIPageKind.CutScene_SkillLevelUp);
        mClient.Tap("CutSceneSkillLevelUp/SkipListener");
        EngineHost.RunFrames(10);
        Assert.Equal(UIPageKind.CutScene_SkillLevelUp, M2.UI.GetCurrentAdditivePageKind());
        M2Client.PcClassData pc = Player.Instance.GetPcClassDataByDbId(mClient.Servers.Account.PcId);
        mClient.RunUntil(() => pc.SkillDatas.Single(k => k.SkillId == 650).SkillLevel == 2, "the skill's level up");

        // Its first level costs no stone and no gold (Skill_Level_Up_Cost COST_LV1, RUBIT_LV1).
        Assert.Equal(2, mClient.Servers.Account.PcClass.SkillDataList.Single(k => k.SkillId == 650).SkillLevel);

        // The level-up's cut scene closed once it has played, the next level: one skill stone
        // (ITEM_SKILL_STONE_650, COST_LV2) and 100 gold (RUBIT_LV2).
        int stones = Player.Instance.GetAsset(ItemCategory.SKILL_STONE);
        int gold = mClient.Servers.Account.PlayerAssetMap[800];
        Assert.Equal(mClient.Servers.Account.PlayerAssetMap[650], stones);
        mClient.TapWhenShown("CutSceneSkillLevelUp/ConfirmListener");
        mClient.Tap("SkillLevelUp/SkillLevelUpClickListener");
        mClient.RunUntil(() => pc.SkillDatas.Single(k => k.SkillId == 650).SkillLevel == 3, "the skill's second level up");

        Assert.Equal(stones - 1, Player.Instance.GetAsset(ItemCategory.SKILL_STONE));
        lock (mClient.Servers.Account)
        {
            Assert.Equal(3, mClient.Servers.Account.PcClass.SkillDataList.Single(k => k.SkillId == 650).SkillLevel);
            Assert.Equal(stones - 1, mClient.Servers.Account.PlayerAssetMap[650]);
            Assert.Equal(gold - 100, mClient.Servers.Account.PlayerAssetMap[800]);
        }

        // The next level's gold (RUBIT_LV3, the level-up button's price, of the gold's category)
        // white while the gold held is enough.
        mClient.TapWhenShown("CutSceneSkillLevelUp/ConfirmListener");
        int price = (int)M2TableDB.Skill_Level_Up_Cost.GetDataByNAME("SKILL_COST_650").RUBIT_LV[2];
        UIPoint shown = ClientHost.Find("SkillLevelUp").GetComponent<UISkillLevelUp>().GoodsSkillPoint.Point;
        mClient.RunUntil(() => shown.GetValueAmount() == price, "the next level's price");
        Assert.Equal(Color.white, shown.GetValueLabel().color);

        // The gold spent down to less than the price (a player's who spent it), at a login: the
        // price red, the level-up refused by the client itself (its dialog of the gold), nothing
        // sent.
        var account = mClient.Servers.Account;
        lock (account)
        {
            gold = account.PlayerAssetMap[800];
            account.PlayerAssetMap[800] = price - 1;
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        mClient.ToTown();
        ToTheSkill();
        shown = ClientHost.Find("SkillLevelUp").GetComponent<UISkillLevelUp>().GoodsSkillPoint.Point;
        mClient.RunUntil(() => shown.GetValueAmount() == price, "the next level's price");
        Assert.Equal(Color.red, shown.GetValueLabel().color);
        mClient.Tap("SkillLevelUp/SkillLevelUpClickListener");
        mClient.RunUntil(() => (ClientHost.Find("SystemDialog/FixedSizeContent")?.GetComponent<UILabel>().text ?? "").Contains("MESSAGE_NOT_ENOUGH_GOODS"), "the client's dialog of too little gold");
        mClient.Tap("SystemDialog/NegativeListener");
        lock (account)
        {
            Assert.Equal(3, account.PcClass.SkillDataList.Single(k => k.SkillId == 650).SkillLevel);
            Assert.Equal(price - 1, account.PlayerAssetMap[800]);
            // The gold as it was, at a login.
            account.PlayerAssetMap[800] = gold;
        }
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    // The character skill's all-levels item: a new account's character (its class's skill at level 1, the
    // item held), its skill's panel, the item (ITEM_SKILL_LEVEL_UP_ALL_651), level up: the skill
    // at the item's POINT 3 (under PC_Class_Grade MAX_SKILL_LEVEL 5), the item used up, in the
    // account too, kept after a login.
    [Fact]
    public void CharacterSkillRaisedByTheAllLevelsItem()
    {
        var standard = mClient.Servers.Account;
        var account = new Account();
        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        M2Client.PcClassData pc = Player.Instance.GetPcClassDataByDbId(account.PcId);
        Assert.Equal(1, (int)pc.SkillDatas.Single(k => k.SkillId == 650).SkillLevel);
        Assert.Equal(1, Player.Instance.GetAsset(651));

        ToTheCharactersSkillTab();
        mClient.Tap("CharacterSkillContent/ActiveTab/EventListener");
        mClient.Tap("SkillInfoRecycling/Slot0/SkillInfoData/SkillClickListener");
        mClient.Tap("SkillLevelUp/FeedItems1/Listener");
        mClient.Tap("SkillLevelUp/SkillLevelUpClickListener");
        mClient.RunUntil(() => pc.SkillDatas.Single(k => k.SkillId == 650).SkillLevel == 3 && Player.Instance.GetAsset(651) == 0, "the all-levels item's level");
        lock (account)
        {
            Assert.Equal(3, account.PcClass.SkillDataList.Single(k => k.SkillId == 650).SkillLevel);
            Assert.Equal(0, account.PlayerAssetMap[651]);
        }
        mClient.TapWhenShown("CutSceneSkillLevelUp/ConfirmListener");
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
        mClient.ToTheAccount(account);
        Assert.Equal(3, (int)Player.Instance.GetPcClassDataByDbId(account.PcId).SkillDatas.Single(k => k.SkillId == 650).SkillLevel);
        Assert.Equal(0, Player.Instance.GetAsset(651));
        mClient.ToTheAccount(standard);
    }

    [Fact]
    public void CharacterPromotedAGrade()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The roster's player-character tab, the character (at its grade's top level), its class
        // develop page (grade up), promote.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("PcClassTab/EventListener");
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/ClassDevelopListener");
        OnTop(UIPageKind.Page_PC_Develop);
        mClient.Tap("OneBtnGoodsPoint/EventListener");
        M2Client.PcClassData pc = Player.Instance.GetPcClassDataByDbId(mClient.Servers.Account.PcId);
        mClient.RunUntil(() => pc.Grade == 2, "the character's promotion");

        // PC_Class_Grade_Up (DEAL): one ITEM_PC_GRADEUP_653 and 100 gold.
        Assert.Equal(2, mClient.Servers.Account.PcClass.Grade);
        Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[653]);
        Assert.Equal(0, Player.Instance.GetAsset(653));
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void CharacterSkillTreeResetIsKept()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The character's skill tab, its tree's reset (PC_SKILL_TREE_RESET_COST gold), buy.
        ToTheCharactersSkillTab();
        mClient.Tap("CharacterSkillContent/InitListener");
        OnTop(UIPageKind.Page_BuyCustom);
        var account = mClient.Servers.Account;
        int gold = account.PlayerAssetMap[800];
        mClient.Tap("PageBuyCustom/ValueGoodsPointButton/EventListener");
        M2Client.PcClassData pc = Player.Instance.GetPcClassDataByDbId(account.PcId);
        mClient.RunUntil(() => pc.SkillTreeType == SkillTreeType.Normal, "the tree's reset");

        // The tree the request names kept in the account (the next login keeps it), for the gold.
        lock (account)
        {
            Assert.Equal(SkillTreeType.Normal, account.PcClass.SkillTreeType);
            Assert.Equal(gold - 100, account.PlayerAssetMap[800]);
            // The first tree as it was, for the other tests.
            account.PcClass.SkillTreeType = SkillTreeType.SKILL_TREE1;
        }
        pc.SetSelectTree(SkillTreeType.SKILL_TREE1);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void VeteranClassPicksItsTreeAndIsReborn()
    {
        // The servers' --veteran account: its character's KNIGHT at the top grade and level.
        Account standard = mClient.Servers.Account;
        Account veteran = Account.Veteran();
        mClient.ToTheAccount(veteran);
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The roster's second class, its skill tab, the tree choice (its level past
        // PC_SKILL_TREE_REQUIRE_LEVEL), the first tree, yes.
        ToTheCharactersSkillTab(1);
        mClient.Tap("CharacterSkillContent/SelectTreeListener");
        OnTop(UIPageKind.Page_Skill_SelectSkillTree);
        // Each tree lists its skill (the class's SKILL_GROUP_TREE1/2 groups), the picked one its title.
        PC_Class_Data knightRow = M2TableDB.PC_Class.GetDataByID(7900);
        System.Func<int, int> treeSkill = i => (int)M2TableDB.Skill.GetDataByNAME(M2TableDB.Skill_Group.GetDataByNAME(knightRow.SKILL_GROUP_TREE[i]).SKILL[0]).ID;
        var trees = M2.UI.GetCurrentAdditivePage<PageSkillTreeSelect>();
        Assert.Equal(treeSkill(0), (int)trees.SkillTree1Bundle.BundleDatas[0].SkillIcon.GetSkillData().SkillId);
        Assert.Equal(treeSkill(1), (int)trees.SkillTree2Bundle.BundleDatas[0].SkillIcon.GetSkillData().SkillId);
        mClient.Tap("PageSkillTreeSelect/SelectTree1");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        M2Client.PcClassData knight = Player.Instance.GetPcClassDataByClassId(7900);
        mClient.RunUntil(() => knight.SkillTreeType == SkillTreeType.TYPE1, "the tree's choice");
        OnTop(UIPageKind.Page_SelectedSkillTree);
        var picked = M2.UI.GetCurrentAdditivePage<PageSelectedSkillTree>();
        Assert.Equal(M2Util.OutputString(M2StrID.COMMON_TEXT_PC_SKILL_TREE1, StringType.UI), picked.TreeName.text);
        Assert.Equal(treeSkill(0), (int)picked.SkillTreeBundle.BundleDatas[0].SkillIcon.GetSkillData().SkillId);
        lock (veteran)
            Assert.Equal(SkillTreeType.TYPE1, veteran.UserData.BasicInfo.PcClassData.Single(c => c.ClassId == 7900).SkillTreeType);

        // Kept after a sign-out: its skill tab's tree tab lists the trees' skills, the first
        // under its title as the tree picked.
        mClient.ToTheAccount(veteran);
        mClient.ToTown();
        ToTheCharactersSkillTab(1);
        mClient.Tap("CharacterSkillContent/TreeTab/EventListener");
        knight = Player.Instance.GetPcClassDataByClassId(7900);
        Assert.Equal(SkillTreeType.TYPE1, knight.SkillTreeType);
        UICharacterSkillContent skills = M2.UI.GetCurrentAdditivePage<PageCharacterInfo>().CharacterContentsInfo.CharacterSkillContent;
        Assert.Equal(M2Util.OutputStringFormat(M2StrID.PAGE_CHARACTER_INFO_SKILLTREE_INFO, M2Util.OutputString(M2StrID.SKILLTREE1_NAME, StringType.UI)), skills.SkillTree1Label.text);
        Assert.Equal(treeSkill(0), (int)skills.SkillTree1Grid.GetComponentInChildren<SkillInfoBundleData>().SkillData.SkillId);
        Assert.Equal(treeSkill(1), (int)skills.SkillTree2Grid.GetComponentInChildren<SkillInfoBundleData>().SkillData.SkillId);

        // Its class develop page opens on the rebirth tab; reborn for its class book
        // (ITEM_CLASS_BOOK_7900, BOOK_COST_01) and REBIRTH_RUBIT_COST gold: level 1 of its base
        // grade, a rebirth more, its cut scene.
        mClient.Tap("CharacterContentsInfo/ClassDevelopListener");
        OnTop(UIPageKind.Page_PC_Develop);
        Assert.Equal(PagePCDevelop.TabType.PC_REBIRTH_TAB, M2.UI.GetCurrentAdditivePage<PagePCDevelop>().Type);
        int gold = veteran.PlayerAssetMap[800];
        mClient.Tap("OneBtnGoodsPoint/EventListener");
        mClient.RunUntil(() => knight.GetRebirthCount() == 1, "the class's rebirth");
        OnTop(UIPageKind.CutScene_ClassUp);

        Assert.Equal(1, (int)knight.Level);
        Assert.Equal(1, (int)knight.Grade);
        Assert.Equal(0, Player.Instance.GetAsset(7900));
        lock (veteran)
        {
            SytaVia.PcClassData kept = veteran.UserData.BasicInfo.PcClassData.Single(c => c.ClassId == 7900);
            Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { kept.Level, kept.Grade, kept.Exp, kept.RebirthCount });
            Assert.Equal(0, veteran.PlayerAssetMap[7900]);
            Assert.Equal(gold - 100, veteran.PlayerAssetMap[800]);
        }
        mClient.TapWhenShown("CutSceneClassUp/ConfiremListener");
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
        mClient.ToTheAccount(standard);
    }

    [Fact]
    public void CharacterRenamedWithATicket()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        string before = Player.Instance.Name;

        // The bag's normal items, the rename ticket (a use item; the cubes held list first), use,
        // the new name, change, the success dialog.
        mClient.Tap("ExpendableListener");
        OnTop(UIPageKind.Page_ItemInventory);
        mClient.Tap("NormalItemTab/EventListener");
        int at = M2.UI.GetCurrentAdditivePage<PageItemInventory>().NormalItemTableIdList.FindIndex(p => (int)p.Key == 7300);
        mClient.Tap("ItemRecyclingContent/Slot" + at / 4 + "/SLOT(Clone) #" + at % 4);
        OnTop(UIPageKind.Page_Item_Info);
        mClient.Tap("PageItemInfo/itemInfo/UseListener");
        OnTop(UIPageKind.Page_ChangeInfo);
        mClient.Type("PageChangeInfo/NewNameInput", "Renamed");
        mClient.Tap("PageChangeInfo/ChangeNameListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_ChangeInfo, "the change page's close");

        Assert.Equal("Renamed", Player.Instance.Name);
        // The rename ticket (ITEM_RENAME_TICKET_7300) used up.
        Assert.Equal(0, Player.Instance.GetAsset(7300));
        lock (mClient.Servers.Account)
        {
            Assert.Equal("Renamed", mClient.Servers.Account.Name);
            Assert.Equal("Renamed", mClient.Servers.Account.UserData.PcData.Name);
            Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[7300]);
            // The name and the ticket as they were, for the other tests.
            mClient.Servers.Account.Name = before;
            mClient.Servers.Account.UserData.PcData.Name = before;
            mClient.Servers.Account.PlayerAssetMap[7300] = 1;
        }
        Player.Instance.SetName(before);
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void HeroFedToALevelUpShowsIt()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // A hero of the roster, its growth page, the level 2 hero and the storage's hero (8025) of
        // the feed list, level up.
        PageClassDevelop develop = OpenGrowthPage();
        long target = develop.DevelopInfo.TargetSlot.Key;
        M2Client.NpcClassData hero = Player.Instance.GetNpcClassData(target);
        int level = hero.Level, exp = hero.Exp, gold = mClient.Servers.Account.PlayerAssetMap[800];
        TapListed(develop, 7300);
        TapListed(develop, 8025);
        // The page's price: each feed's FEED_EXP_COST_G1 of its level (20 at 2, 10 at 1) at its
        // class's FEED_EXP_COST_ADJ 100%.
        Assert.Equal(30, develop.DevelopInfo.TwoBtnGoodsPoint.Point.GetValueAmount());
        mClient.Tap("TwoBtnGoodsPoint/EventListener");
        ConfirmCheckCondition();

        // The level 2 hero gives FEED_EXP_G1 100 and the stored one 50, at 150% for the same
        // attribute: a level (REQUIRE_EXP_G1 100 at level 1), shown by the class-up cut scene; the
        // price paid in gold, the stored hero out of the storage.
        OnTop(UIPageKind.CutScene_ClassUp);
        Assert.Equal(level + 1, (int)hero.Level);
        Assert.False(Player.Instance.NpcDic.ContainsKey(7300));
        Assert.Null(Player.Instance.GetNpcStorageData(8025));
        Assert.Equal(gold - 30, Player.Instance.GetAsset(ItemCategory.RUBIT));
        lock (mClient.Servers.Account)
        {
            SytaVia.NpcClassData kept = mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == target);
            Assert.Equal(level + 1, kept.Level);
            Assert.Equal((int)hero.Exp, kept.Exp);
            Assert.DoesNotContain(mClient.Servers.Account.NpcClassDataList, n => n.Id == 7300);
            Assert.DoesNotContain(mClient.Servers.Account.NpcStorageDataItemList, n => n.Id == 8025);
            Assert.Equal(gold - 30, mClient.Servers.Account.PlayerAssetMap[800]);
            // The hero as it was, for the other tests.
            kept.Level = (short)level;
            kept.Exp = exp;
        }
        hero.Level = level;
        hero.Exp = exp;
        mClient.TapWhenShown("CutSceneClassUp/ConfiremListener");
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void HeroOfTheDeckFedLeavesTheDeckThenASummonJoinsIt()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;

        // A hero of the roster, its growth page, a hero of the deck (3003) fed to it.
        PageClassDevelop develop = OpenGrowthPage();
        M2Client.NpcClassData hero = Player.Instance.GetNpcClassData(develop.DevelopInfo.TargetSlot.Key), fed = Player.Instance.GetNpcClassData(3003);
        int level = hero.Level, exp = hero.Exp;
        SytaVia.NpcClassData kept = account.NpcClassDataList.Single(n => n.Id == hero.DbId), gone = account.NpcClassDataList.Single(n => n.Id == 3003);
        int at = account.NpcClassDataList.IndexOf(gone), inDeck = account.DeckId.NpcIdList.IndexOf(3003);
        Assert.True(inDeck >= 0);
        TapListed(develop, 3003);
        mClient.Tap("TwoBtnGoodsPoint/EventListener");
        ConfirmCheckCondition();
        mClient.RunUntil(() => !Player.Instance.NpcDic.ContainsKey(3003), "the fed hero's removal");

        // Out of the account and its deck (the next login's deck).
        lock (account)
        {
            Assert.DoesNotContain(account.NpcClassDataList, n => n.Id == 3003);
            Assert.DoesNotContain(3003L, account.DeckId.NpcIdList);
        }
        // Its exp may give a level, shown by the class-up cut scene.
        EngineHost.RunFrames(30);
        if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.CutScene_ClassUp)
            mClient.Tap("CutSceneClassUp/ConfiremListener");
        mClient.ToWorldMap();
        mClient.ToTown();

        // Then the roster's soul stone tab, the stone (its hero's info), summon, yes.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("NpcSoulStoneTab/EventListener");
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/NpcSoulstoneSummonListener");
        mClient.TapWhenShown("SystemDialog/PositiveListener");
        mClient.RunUntil(() => Player.Instance.NpcDic.ContainsKey(8040), "the summoned hero");
        EngineHost.RunFrames(10);

        // The stone (ITEM_SOULSTONE_9641, its Cube row's USE_COUNT 1) spent for a level 1 hero of its
        // SOULSTONE_REWARD, KNIGHT_9140, in the account too; the client's auto deck saves the deck
        // with it (and the fed hero, which the client's deck still names): kept with the heroes
        // the account holds.
        Assert.Equal(9140, Player.Instance.GetNpcClassData(8040).ClassId);
        Assert.Null(Player.Instance.GetNpcSoulStoneData(9641));
        lock (account)
        {
            SytaVia.NpcClassData summoned = account.NpcClassDataList.Single(n => n.Id == 8040);
            Assert.Equal(9140, summoned.ClassId);
            Assert.Equal(1, summoned.Level);
            Assert.Equal(0, account.PlayerAssetMap[9641]);
            Assert.Equal(Player.Instance.DeckData.NpcDbIdList.Where(id => id != 3003), account.DeckId.NpcIdList);
            Assert.Contains(8040L, account.DeckId.NpcIdList);
            // The heroes and the deck as they were, for the other tests.
            account.NpcClassDataList.Remove(summoned);
            account.DeckId.NpcIdList.Remove(8040);
            account.NpcClassDataList.Insert(at, gone);
            account.DeckId.NpcIdList.Insert(inDeck, 3003);
            kept.Level = (short)level;
            kept.Exp = exp;
        }
        Player.Instance.NpcDic.Remove(8040);
        Player.Instance.DeckData.NpcDbIdList.Remove(8040);
        Player.Instance.NpcDic.Add(3003, fed);
        hero.Level = level;
        hero.Exp = exp;
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void HeroSkillRaisedThenByTheAllLevelsItem()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // A hero of the roster (the first, its class's skill at level 1), its skill tab, the active
        // skills, the skill (its level-up panel), level up.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/SkillTab/EventListener");
        mClient.Tap("CharacterSkillContent/ActiveTab/EventListener");
        mClient.Tap("SkillInfoRecycling/Slot0/SkillInfoData/SkillClickListener");
        mClient.Tap("SkillLevelUp/SkillLevelUpClickListener");
        M2Client.NpcClassData hero = Player.Instance.GetNpcClassData(3001);
        mClient.RunUntil(() => hero.SkillDatas.Single(k => k.SkillId == 650).SkillLevel == 2, "the hero skill's level up");

        // Its first level costs nothing, as the character's (Skill_Level_Up_Cost COST_LV1, RUBIT_LV1).
        Assert.Equal(2, mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == 3001).SkillDataList.Single(k => k.SkillId == 650).SkillLevel);

        // Once its cut scene has played, the all-levels item (ITEM_SKILL_LEVEL_UP_ALL_651): to its
        // POINT 3, under the grade's NPC_Grade_Current MAX_SKILL_LEVEL 5, the item used up.
        mClient.TapWhenShown("CutSceneSkillLevelUp/ConfirmListener");
        // The panel is set again once the cut scene has closed.
        EngineHost.RunFrames(10);
        mClient.Tap("SkillLevelUp/FeedItems1/Listener");
        mClient.Tap("SkillLevelUp/SkillLevelUpClickListener");
        mClient.RunUntil(() => hero.SkillDatas.Single(k => k.SkillId == 650).SkillLevel == 3 && Player.Instance.GetAsset(651) == 0, "the all-levels item's level");

        lock (mClient.Servers.Account)
        {
            Assert.Equal(3, mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == 3001).SkillDataList.Single(k => k.SkillId == 650).SkillLevel);
            Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[651]);
        }
        mClient.TapWhenShown("CutSceneSkillLevelUp/ConfirmListener");
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    // Stored heroes back to the roster: a new account's stored hero (8025) contracted on
    // the clear page's contract tab, and on another new account moved from its own info page: out
    // of the storage, a level 1 hero of its class in the roster, in the account too, kept after a
    // login.
    [Fact]
    public void StoredHeroesMovedBackToTheRoster()
    {
        var standard = mClient.Servers.Account;
        void MovedToTheRoster(Account account, System.Action taps)
        {
            mClient.ToWorldMap();
            mClient.ToTheAccount(account);
            mClient.ToTown();
            int exceptions = EngineHost.Exceptions.Count;
            var stored = account.NpcStorageDataItemList.Single();
            int heroes = account.NpcClassDataList.Count;
            Assert.True(Player.Instance.NpcStorageDic.ContainsKey(stored.Id));
            mClient.Tap("CharacterListener");
            OnTop(UIPageKind.Page_CharacterSelect);
            taps();
            mClient.RunUntil(() => !Player.Instance.NpcStorageDic.ContainsKey(stored.Id) && Player.Instance.NpcDic.Count == heroes + 1, "the stored hero in the roster");
            long hero;
            lock (account)
            {
                Assert.Empty(account.NpcStorageDataItemList);
                var moved = account.NpcClassDataList.Last();
                Assert.Equal(heroes + 1, account.NpcClassDataList.Count);
                Assert.Equal(stored.ClassId, moved.ClassId);
                Assert.Equal(1, moved.Level);
                hero = moved.Id;
            }
            Assert.Equal(stored.ClassId, Player.Instance.NpcDic[hero].ClassId);
            // The roster's hero tab lists it.
            if (M2.UI.GetCurrentAdditivePageKind() != UIPageKind.Page_CharacterSelect)
                mClient.Back();
            OnTop(UIPageKind.Page_CharacterSelect);
            mClient.Tap("NpcTab/EventListener");
            Assert.Contains(hero, M2.UI.GetCurrentAdditivePage<PageCharacterSelect>().CurrentCharacterLongList);
            NoNewExceptions(exceptions);
            mClient.ToWorldMap();
            mClient.ToTheAccount(account);
            Assert.True(Player.Instance.NpcDic.ContainsKey(hero) && Player.Instance.NpcStorageDic.Count == 0, ClientFixture.State());
        }

        // The clear page's contract tab (the storage's heroes, one a class), the hero, contract.
        MovedToTheRoster(new Account(), () =>
        {
            mClient.Tap("PageCharacterSelect/ClearListener");
            OnTop(UIPageKind.Page_Class_Clear);
            mClient.Tap("PageClassClear/Contract/EventListener");
            mClient.Tap("ClassInventory/RecyclingContent/Slot0/SLOT(Clone)");
            mClient.Tap("PageClassClear/ContractListener");
            mClient.RunUntil(() => (ClientHost.Find("SystemDialog/FixedSizeContent")?.GetComponent<UILabel>().text ?? "").Contains("CLASS_CONTRACT_COMPLETE"), "the contract's dialog");
            mClient.Tap("SystemDialog/PositiveListener");
        });
        // The roster's storage tab, the hero's info page, its move to the roster, yes.
        MovedToTheRoster(new Account(), () =>
        {
            mClient.Tap("NpcStorageTab/EventListener");
            mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
            OnTop(UIPageKind.Page_CharacterInfo);
            mClient.Tap("CharacterContentsInfo/NpcStorageSummonListener");
            mClient.TapWhenShown("SystemDialog/PositiveListener");
        });
        mClient.ToTheAccount(standard);
    }

    [Fact]
    public void HeroSetToAnExpBooksLevel()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // A hero of the roster, its growth page, the exp book of the feed list, level up.
        PageClassDevelop develop = OpenGrowthPage();
        long target = develop.DevelopInfo.TargetSlot.Key;
        M2Client.NpcClassData hero = Player.Instance.GetNpcClassData(target);
        int level = hero.Level, exp = hero.Exp;
        TapListed(develop, 9640);
        mClient.Tap("TwoBtnGoodsPoint/EventListener");

        // The book (ITEM_EXP_BOOK_9640) sets its POINT, level 5, shown by the class-up cut scene;
        // the book used up.
        OnTop(UIPageKind.CutScene_ClassUp);
        Assert.Equal(5, (int)hero.Level);
        Assert.Equal(0, Player.Instance.GetAsset(9640));
        lock (mClient.Servers.Account)
        {
            SytaVia.NpcClassData kept = mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == target);
            Assert.Equal(5, kept.Level);
            Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[9640]);
            // The hero as it was, for the other tests.
            kept.Level = (short)level;
            kept.Exp = exp;
        }
        hero.Level = level;
        hero.Exp = exp;
        mClient.TapWhenShown("CutSceneClassUp/ConfiremListener");
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void LevelUpsExpPercentNotLeftOnTheGradeUpTab()
    {
        // A feed on the level-up tab shows the exp percent; the grade-up tab has none. The feed is a
        // hero of the deck (3003), which the other tests that feed it put back.
        mClient.ToTown();
        PageClassDevelop develop = OpenGrowthPage();
        TapListed(develop, 3003);
        Assert.True(develop.DevelopInfo.TargetItemExpPercent.gameObject.activeSelf);
        mClient.Tap("PageClassDevelop/GradeUp/EventListener");
        Assert.False(develop.DevelopInfo.TargetItemExpPercent.gameObject.activeSelf);
        mClient.ToWorldMap();
    }

    /// <summary>The roster's first hero's growth page (from the town), on its level-up tab.</summary>
    PageClassDevelop OpenGrowthPage()
    {
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("NpcDevelopListener");
        OnTop(UIPageKind.Page_Class_Develop);
        return M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
    }

    /// <summary>The roster's first hero's growth page, its tab (the tab bar's listener).</summary>
    PageClassDevelop OpenGrowthTab(string tab)
    {
        mClient.ToTown();
        PageClassDevelop develop = OpenGrowthPage();
        mClient.Tap("PageClassDevelop/" + tab + "/EventListener");
        return develop;
    }

    /// <summary>Taps the hero of the develop page's list by its id.</summary>
    void TapListed(PageClassDevelop develop, long hero)
    {
        UISlot slot = develop.ClassDevelopInventoryScrollView.GetComponentsInChildren<UISlot>().First(s => s.Key == hero);
        mClient.Tap("ClassDevelopInventoryScrollView/RecyclingContent/" + slot.transform.parent.name + "/SLOT(Clone)");
    }

    [Fact]
    public void HeroBreakLimitRaisedThenUndone()
    {
        // The growth page's break limit tab, the hero of its group outside the deck (8020) fed.
        PageClassDevelop develop = OpenGrowthTab("BreakLimit");
        int exceptions = EngineHost.Exceptions.Count;
        long target = develop.DevelopInfo.TargetSlot.Key;
        M2Client.NpcClassData hero = Player.Instance.GetNpcClassData(target);
        int stones = mClient.Servers.Account.PlayerAssetMap[7270], gold = mClient.Servers.Account.PlayerAssetMap[800], shown = Player.Instance.GetAsset(ItemCategory.RUBIT);
        TapListed(develop, 8020);
        mClient.Tap("PageClassDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        ConfirmCheckCondition();
        mClient.RunUntil(() => hero.GetBreakLimitLevel() == 1, "the break limit raised");

        // One feed's BREAK_LIMIT_EXP 100 reaches grade 1's BREAK_LIMIT1 100, for its BREAK_LIMIT_COST
        // 100 in gold (the client's ASSET_GOLD: the top bar's); shown by the class-up cut scene.
        mClient.TapWhenShown("CutSceneClassUp/ConfiremListener");
        Assert.False(Player.Instance.NpcDic.ContainsKey(8020));
        lock (mClient.Servers.Account)
        {
            Assert.Equal(1, mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == target).BreakLimitLevel);
            Assert.DoesNotContain(mClient.Servers.Account.NpcClassDataList, n => n.Id == 8020);
            Assert.Equal(gold - 100, mClient.Servers.Account.PlayerAssetMap[800]);
        }
        Assert.Equal(shown - 100, Player.Instance.GetAsset(ItemCategory.RUBIT));

        // Undone: NPC_Undo_Break_Limit 1, an undo stone and COST_RUBIT_G1 5 magic stones; a hero of
        // its class back in the storage, its reward list after the cut scene.
        long[] stored = Player.Instance.NpcStorageDic.List.Select(n => (long)n.DbId).ToArray();
        mClient.Tap("PageClassDevelop/UndoBreakLimit/EventListener");
        mClient.Tap("PageClassDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        mClient.RunUntil(() => hero.GetBreakLimitLevel() == 0 && Player.Instance.NpcStorageDic.List.Any(n => !stored.Contains(n.DbId)), "the break limit undone");
        long back = Player.Instance.NpcStorageDic.List.Single(n => !stored.Contains(n.DbId)).DbId;
        mClient.TapWhenShown("PageRewardList/ConfirmListener");
        Assert.Equal(hero.ClassId, Player.Instance.GetNpcStorageData(back).ClassId);
        lock (mClient.Servers.Account)
        {
            Assert.Equal(0, mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == target).BreakLimitLevel);
            Assert.Contains(mClient.Servers.Account.NpcStorageDataItemList, n => n.Id == back && n.ClassId == hero.ClassId);
            Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[9622]);
            Assert.Equal(stones - 5, mClient.Servers.Account.PlayerAssetMap[7270]);
            // The magic stones as they were, for the other tests.
            mClient.Servers.Account.PlayerAssetMap[7270] = stones;
        }
        Player.Instance.SetAsset(7270, stones);

        // The stored hero sold from its info page (the roster's storage tab): out of the storage,
        // for its grade's SELL_PRICE 100 in gold.
        gold = mClient.Servers.Account.PlayerAssetMap[800];
        mClient.ToWorldMap();
        mClient.ToTown();
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("NpcStorageTab/EventListener");
        SellFromItsInfoPage(back);
        mClient.RunUntil(() => Player.Instance.GetNpcStorageData(back) == null, "the stored hero's sale");
        lock (mClient.Servers.Account)
        {
            Assert.DoesNotContain(mClient.Servers.Account.NpcStorageDataItemList, n => n.Id == back);
            Assert.Equal(gold + 100, mClient.Servers.Account.PlayerAssetMap[800]);
        }
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void ThreeTopLevelHeroesComposedIntoTheNextGrade()
    {
        // The growth page's compose tab, its hero put off (the heroes that compose), the three at
        // grade 1's top level.
        PageClassDevelop develop = OpenGrowthTab("Compose");
        int exceptions = EngineHost.Exceptions.Count, gold = mClient.Servers.Account.PlayerAssetMap[800];
        mClient.Tap("DevelopInfo/FeedSlotPos/SLOT(Clone)");
        for (long hero = 8021; hero <= 8023; hero++)
            TapListed(develop, hero);
        mClient.Tap("PageClassDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        mClient.RunUntil(() => !Player.Instance.NpcDic.ContainsKey(8021) && Player.Instance.NpcStorageDic.List.Any(n => n.ClassId == 9120), "the compose");
        // The new hero's info after the cut scene.
        OnTop(UIPageKind.Page_ClassInfo);
        mClient.Back();

        // The three gone for a hero of grade 2 (NPC_Class 9120) in the storage, for NPC_Grade_Current
        // 1's COMPOSE_COST_NUM of its stone and COMPOSE_RUBIT_COST 100 in gold (its fee).
        Assert.False(Player.Instance.NpcDic.ContainsKey(8023));
        lock (mClient.Servers.Account)
        {
            Assert.DoesNotContain(mClient.Servers.Account.NpcClassDataList, n => n.Id >= 8021 && n.Id <= 8023);
            Assert.Contains(mClient.Servers.Account.NpcStorageDataItemList, n => n.ClassId == 9120);
            Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[9620]);
            Assert.Equal(gold - 100, mClient.Servers.Account.PlayerAssetMap[800]);
        }
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void TopLevelHeroGradedUpForItsStone()
    {
        // The growth page's grade-up tab, its hero put off, the one at grade 1's top level (74010)
        // picked.
        PageClassDevelop develop = OpenGrowthTab("GradeUp");
        int exceptions = EngineHost.Exceptions.Count, stones = mClient.Servers.Account.PlayerAssetMap[7270];
        mClient.Tap("DevelopInfo/TargetSlotPos/SLOT(Clone)");
        TapListed(develop, 74010);
        // Its button shows the price the grade-up takes.
        Assert.Equal(100, develop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount());
        mClient.Tap("PageClassDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        mClient.RunUntil(() => (int)Player.Instance.GetNpcClassData(74010).Grade == 2, "the grade-up");
        mClient.TapWhenShown("CutSceneClassUp/ConfiremListener");

        // Grade 2, for NPC_Grade_Up TANK's GRADE_UP_STONE_COUNT_G1 (a stone) and GRADE_UP_COST_G1
        // (100 magic stones).
        lock (mClient.Servers.Account)
        {
            Assert.Equal(2, mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == 74010).Grade);
            Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[9624]);
            Assert.Equal(stones - 100, mClient.Servers.Account.PlayerAssetMap[7270]);
        }
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void TopLevelHeroExchangedForAStoredHero()
    {
        // The growth page's exchange tab, its hero put off (the heroes at their grade's top level
        // lit), the one at grade 1's top level (74011) picked.
        PageClassDevelop develop = OpenGrowthTab("Exchange");
        int exceptions = EngineHost.Exceptions.Count, stones = mClient.Servers.Account.PlayerAssetMap[7270];
        int stored = Player.Instance.NpcStorageDic.List.Count(n => n.ClassId == 9140);
        mClient.Tap("DevelopInfo/FeedSlotPos/SLOT(Clone)");
        TapListed(develop, 74011);
        mClient.Tap("PageClassDevelop/DevelopInfo/OneBtnGoodsPoint/EventListener");
        mClient.RunUntil(() => !Player.Instance.NpcDic.ContainsKey(74011) && Player.Instance.NpcStorageDic.List.Count(n => n.ClassId == 9140) == stored + 1, "the exchange");
        // The new hero's info after the cut scene.
        OnTop(UIPageKind.Page_ClassInfo);
        mClient.Back();

        // The hero gone for NPC_Exchange 1's EXCHANGE_REWARD (KNIGHT_9140) in the storage, for its
        // EXCHANGE_COST_NUM exchange stone and EXCHANGE_RUBIT_COST (10 magic stones).
        lock (mClient.Servers.Account)
        {
            Assert.DoesNotContain(mClient.Servers.Account.NpcClassDataList, n => n.Id == 74011);
            Assert.Equal(stored + 1, mClient.Servers.Account.NpcStorageDataItemList.Count(n => n.ClassId == 9140));
            Assert.Equal(0, mClient.Servers.Account.PlayerAssetMap[74002]);
            Assert.Equal(stones - 10, mClient.Servers.Account.PlayerAssetMap[7270]);
        }
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void HeroSoldLeavesTheAccountForItsPrice()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        int gold = account.PlayerAssetMap[800];

        // The roster's spare hero (8000), its info tab, sell, the price list's confirm.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        SellFromItsInfoPage(8000);
        mClient.RunUntil(() => !Player.Instance.NpcDic.ContainsKey(8000), "the hero's sale");

        // Sold for its grade's NPC_Grade_Current SELL_PRICE (100) in gold (RUBIT_01; the sale's
        // result shows it too, Gold being RUBIT); the result's confirm closes the info page.
        OnTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        Assert.DoesNotContain(8000L, M2.UI.GetCurrentAdditivePage<PageCharacterSelect>().CurrentCharacterLongList);
        Assert.Equal(gold + 100, Player.Instance.GetAsset(ItemCategory.RUBIT));
        lock (account)
        {
            Assert.DoesNotContain(account.NpcClassDataList, n => n.Id == 8000);
            Assert.Equal(gold + 100, account.PlayerAssetMap[800]);
        }
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void HeroRetiredForItsGradesItems()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        int first, second;
        account.PlayerAssetMap.TryGetValue(9601, out first);
        account.PlayerAssetMap.TryGetValue(9602, out second);

        // The roster's spare hero (8001), its info tab, retire: the list of its retire items opens
        // (closed again, as the player may).
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        int slot = M2.UI.GetCurrentAdditivePage<PageCharacterSelect>().CurrentCharacterLongList.IndexOf(8001);
        mClient.Tap("CharacterContent/Slot" + slot / 4 + "/Bundles" + slot % 4 + "/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/InfoTab/EventListener");
        mClient.Tap("CharacterStatInfo/RetireListener");
        ConfirmCheckCondition();
        OnTop(UIPageKind.Page_RewardList);
        mClient.Back();
        mClient.Back();
        OnTop(UIPageKind.Page_CharacterSelect);

        // The roster's clear page (its retire tab), the hero picked from its list, retire.
        mClient.Tap("PageCharacterSelect/ClearListener");
        OnTop(UIPageKind.Page_Class_Clear);
        PageClassClear clear = M2.UI.GetCurrentAdditivePage<PageClassClear>();
        UISlot hero = clear.ClassInventory.GetComponentsInChildren<UISlot>().First(s => s.NpcDbId == 8001);
        mClient.Tap("ClassInventory/RecyclingContent/" + hero.transform.parent.name + "/SLOT(Clone)");
        mClient.Tap("PageClassClear/RetireListener");
        ConfirmCheckCondition();
        mClient.RunUntil(() => !Player.Instance.NpcDic.ContainsKey(8001), "the hero's retirement");

        // Its grade's NPC_Grade_Current retire items, on the result's list: two FAVOR_MATERIAL_9601,
        // one SECRET_MATERIAL_9602.
        OnTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        OnTop(UIPageKind.Page_Class_Clear);
        lock (account)
        {
            Assert.DoesNotContain(account.NpcClassDataList, n => n.Id == 8001);
            Assert.Equal(first + 2, account.PlayerAssetMap[9601]);
            Assert.Equal(second + 1, account.PlayerAssetMap[9602]);
        }
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }
}
