using System.Linq;
using M2UnityHost;
using M2Client;
using SytaVia;
using UnityEngine;
using Xunit;

// Jobs 25, 26 and 30 (hero and character growth, profile and rename), the parts beyond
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

    // The check page asks first when the roster would keep four heroes or fewer.
    void ConfirmCheckCondition()
    {
        EngineHost.RunFrames(5);
        if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Npc_CheckCondition)
            mClient.Tap("PageNpcCheckCondition/ConfirmListener");
    }

    static void NoNewExceptions(int before)
    {
        Assert.True(EngineHost.Exceptions.Count == before, "exceptions on the job's path; " + string.Join(" | ", EngineHost.Exceptions.Skip(before).Select(e => e.GetType().Name + ": " + e.Message + " " + e.StackTrace)));
    }

    [Fact]
    public void Job30_ProfileImageAndFrameApplied()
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
    public void Job26_CharacterSkillRaisedFreeThenForAStone()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // The roster's player-character tab, the character, its skill tab, the active skills, the
        // class's skill (its level-up panel), level up.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("PcClassTab/EventListener");
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/SkillTab/EventListener");
        mClient.Tap("CharacterSkillContent/ActiveTab/EventListener");
        mClient.Tap("SkillInfoRecycling/Slot0/SkillInfoData/SkillClickListener");
        mClient.Tap("SkillLevelUp/SkillLevelUpClickListener");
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
        NoNewExceptions(exceptions);

        mClient.ToWorldMap();
    }

    [Fact]
    public void Job26_CharacterPromotedAGrade()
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
    public void Job30_CharacterRenamedWithATicket()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        string before = Player.Instance.Name;

        // The bag's normal items, the rename ticket (a use item), use, the new name, change, the
        // success dialog.
        mClient.Tap("ExpendableListener");
        OnTop(UIPageKind.Page_ItemInventory);
        mClient.Tap("NormalItemTab/EventListener");
        mClient.Tap("ItemRecyclingContent/Slot0/SLOT(Clone)");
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
    public void Job25_HeroFedToALevelUpShowsIt()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        // A hero of the roster, its growth page, the level 2 hero of the feed list, level up.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("NpcDevelopListener");
        OnTop(UIPageKind.Page_Class_Develop);
        PageClassDevelop develop = M2.UI.GetCurrentAdditivePage<PageClassDevelop>();
        long target = (long)develop.DevelopInfo.TargetSlot.Key;
        M2Client.NpcClassData hero = Player.Instance.GetNpcClassData(target);
        int level = hero.Level, exp = hero.Exp;
        UISlot feed = develop.ClassDevelopInventoryScrollView.GetComponentsInChildren<UISlot>().First(s => (long)s.Key == 7300);
        mClient.Tap("ClassDevelopInventoryScrollView/RecyclingContent/" + feed.transform.parent.name + "/SLOT(Clone)");
        mClient.Tap("TwoBtnGoodsPoint/EventListener");
        // The check page asks first when the roster would keep five heroes or fewer.
        EngineHost.RunFrames(5);
        if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Npc_CheckCondition)
            mClient.Tap("PageNpcCheckCondition/ConfirmListener");

        // A level 2 hero gives FEED_EXP_G1 100 at 150% for the same attribute: a level (REQUIRE_EXP_G1
        // 100 at level 1), shown by the class-up cut scene.
        OnTop(UIPageKind.CutScene_ClassUp);
        Assert.Equal(level + 1, (int)hero.Level);
        Assert.False(Player.Instance.NpcDic.ContainsKey(7300));
        lock (mClient.Servers.Account)
        {
            SytaVia.NpcClassData kept = mClient.Servers.Account.NpcClassDataList.Single(n => n.Id == target);
            Assert.Equal(level + 1, kept.Level);
            Assert.Equal((int)hero.Exp, kept.Exp);
            Assert.DoesNotContain(mClient.Servers.Account.NpcClassDataList, n => n.Id == 7300);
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
    public void Job25_HeroSoldLeavesTheAccountForItsPrice()
    {
        mClient.ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        var account = mClient.Servers.Account;
        int gold = account.PlayerAssetMap[800];

        // The roster's spare hero (8000), its info tab, sell, the price list's confirm.
        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        int slot = M2.UI.GetCurrentAdditivePage<PageCharacterSelect>().CurrentCharacterLongList.IndexOf(8000);
        mClient.Tap("CharacterContent/Slot" + slot + "/Bundles0/SlotRoot/SLOT(Clone)");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("CharacterContentsInfo/InfoTab/EventListener");
        mClient.Tap("CharacterStatInfo/SellListener");
        ConfirmCheckCondition();
        OnTop(UIPageKind.Page_RewardList);
        mClient.Tap("PageRewardList/ConfirmListener");
        mClient.RunUntil(() => !Player.Instance.NpcDic.ContainsKey(8000), "the hero's sale");

        // Sold for its grade's NPC_Grade_Current SELL_PRICE (100) in gold (RUBIT_01; the sale's
        // result shows it as GOLD_9600, of category Gold); the result's confirm closes the info page.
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
    public void Job25_HeroRetiredForItsGradesItems()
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
        mClient.Tap("CharacterContent/Slot" + slot + "/Bundles0/SlotRoot/SLOT(Clone)");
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
