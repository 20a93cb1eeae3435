/*
 * Shows the world boss summary for one stage: personal, guild and faction damage and rank arrive
 * through PageData. On enable, initialize fills those sections and starts a gauge effect.
 * SetStageInfo then opens PageWorldMapStageInfo as a child page placed at AdditivePageWidget.
 * Buttons wired in Awake push the party setting, reward, ranking and achievement pages. On disable
 * the page calls the stored callback with null, closes the child stage info page and stops the
 * effect, so each enable and disable pair creates and stops one effect.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;

public class PageWorldMapWorldBossInfo : PageView
{
    private DisableDelegate mOnDisableDelegate;

    private PageData mPageData;

    public int StageId;

    public UILabel WorldBossStageName;
    public UIWidget AdditivePageWidget;
    public UIEventListener CloseListener;
    public UIEventListener WebHelpListener;

    public GameObject IndivisualRoot;
    public UIEventListener IndivisualRewardListener;
    public GameObject IndivisualInfoRoot;
    public UILabel IndivisualDescRank;
    public UILabel IndivisualDescDamage;
    public GameObject IndivisualDimmed;

    public GameObject GuildRoot;
    public UIEventListener GuildRewardListener;
    public GameObject GuildInfoRoot;
    public UILabel GuildDescRank;
    public UILabel GuildDescDamage;
    public GameObject GuildDimmed;
    public UILabel GuildDimmedLabel;

    public GameObject FactionRoot;
    public UIEventListener FactionRewardListener;
    public UILabel FactionDescCelestialDamage;
    public UILabel FactionDescDemonicDamage;
    public UILabel FactionDescCelestialPercent;
    public UILabel FactionDescDemonicPercent;
    public UISlider FactionDamageSlider;
    public UIWidget FactionDamagePercentIcon;
    public Fx FactionDamagePercentIconFx;

    public UIEventListener OpenPartySettingListener;
    public UIEventListener RankingListener;
    public UIEventListener AchievementListener;

    /// <summary>
    /// Negative damage and rank inputs are clamped to 0; for example, a rank of -1 becomes 0, which
    /// initialize treats as having no rank.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(int stageId, DisableDelegate disableDelegate, long worldBossCelDamage, long worldBossDemDamage, long worldBossGuildDamage, int worldBossGuildRank, long worldBossPrimaryDamage, int worldBossPrimaryRank)
            : base(UIPageKind.Page_WorldMap_WorldBossStageInfo)
        {
            StageId = stageId;
            DisableDelegate = disableDelegate;
            WorldBossCelDamage = worldBossCelDamage >= 0 ? worldBossCelDamage : 0;
            WorldBossDemDamage = worldBossDemDamage >= 0 ? worldBossDemDamage : 0;
            WorldBossGuildDamage = worldBossGuildDamage >= 0 ? worldBossGuildDamage : 0;
            WorldBossGuildRank = worldBossGuildRank >= 0 ? worldBossGuildRank : 0;
            WorldBossPrimaryDamage = worldBossPrimaryDamage >= 0 ? worldBossPrimaryDamage : 0;
            WorldBossPrimaryRank = worldBossPrimaryRank >= 0 ? worldBossPrimaryRank : 0;
        }

        public int StageId { get; private set; }
        public DisableDelegate DisableDelegate { get; private set; }

        public long WorldBossCelDamage;
        public long WorldBossDemDamage;
        public long WorldBossGuildDamage;
        public int WorldBossGuildRank;
        public long WorldBossPrimaryDamage;
        public int WorldBossPrimaryRank;
    }

    public delegate void DisableDelegate(GameObject obj);

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_WorldMap_WorldBossStageInfo;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // Base handling runs before the page keeps its own reference. The data must be this page's
        // PageData, because its fields are read right away.
        base.SetPageData(pageData);

        PageData data = pageData as PageData;

        StageId = data.StageId;
        mOnDisableDelegate = data.DisableDelegate;
        mPageData = data;
    }

    public override void OnPostEnable()
    {
        // Sections are filled before the child stage info page is pushed, and the tutorial check
        // runs last, once both pages are open.
        initialize();

        SetStageInfo();

        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    public override void OnPostDisable()
    {
        if (mOnDisableDelegate != null)
            mOnDisableDelegate(null);

        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);

        Fx.StopImmediately(ref FactionDamagePercentIconFx);
    }

    private void Awake()
    {
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_WORLD_BOSS_01);

        CloseListener.onClick = delegate(GameObject obj)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        };

        // Focus info is attached to the party button before its click handler is set.
        UIFocusInfo.SetFocusInfo(OpenPartySettingListener, UIFocusKind.WORLDBOSS_INFO_ENTER_BUTTON, 0L);
        OpenPartySettingListener.onClick = delegate(GameObject obj)
        {
            OnClickPartySetting(obj);
        };

        IndivisualRewardListener.onClick = OnClickRankRewardInfoIndivisual;
        GuildRewardListener.onClick = OnClickRankRewardInfoGuild;
        FactionRewardListener.onClick = OnClickRankRewardInfoFaction;

        RankingListener.onClick = OnClickRanking;
        AchievementListener.onClick = OnClickAchievement;
    }

    public void initialize()
    {
        // A rank of 0 or less shows the dimmed cover instead of the rank and damage info; the
        // guild section below follows the same rule.
        IndivisualInfoRoot.SafeSetActive(mPageData.WorldBossPrimaryRank > 0);
        IndivisualDimmed.SafeSetActive(mPageData.WorldBossPrimaryRank <= 0);
        IndivisualDescRank.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_INDIVISUAL_DESC_1, GUIHelper.GetLabelByNumberFormat(mPageData.WorldBossPrimaryRank));
        IndivisualDescDamage.text = GUIHelper.GetLabelByNumberFormat(mPageData.WorldBossPrimaryDamage);

        GuildInfoRoot.SafeSetActive(mPageData.WorldBossGuildRank > 0);
        GuildDimmed.SafeSetActive(mPageData.WorldBossGuildRank <= 0);

        // The dimmed guild text tells a player with no guild (GuildId 0 or less) apart from one
        // whose guild has no rank.
        if (Player.Instance.GuildId <= 0)
            GuildDimmedLabel.text = M2Util.OutputString(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_NOT_GUILD);
        else
            GuildDimmedLabel.text = M2Util.OutputString(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_NOT_GUILD_RANK);

        GuildDescRank.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_GUILD_DESC_1, GUIHelper.GetLabelByNumberFormat(mPageData.WorldBossGuildRank));
        GuildDescDamage.text = GUIHelper.GetLabelByNumberFormat(mPageData.WorldBossGuildDamage);

        FactionDescCelestialDamage.text = GUIHelper.GetLabelByNumberFormat(mPageData.WorldBossCelDamage);
        FactionDescDemonicDamage.text = GUIHelper.GetLabelByNumberFormat(mPageData.WorldBossDemDamage);

        // The two faction damages are summed and passed, with each part, to
        // GetWorldBossDamagePercent, which returns both percentages through the ref arguments;
        // these start at 0.
        long total = mPageData.WorldBossCelDamage + mPageData.WorldBossDemDamage;

        float celPercent = 0f;
        float demPercent = 0f;
        Player.Instance.GetWorldBossDamagePercent(total, mPageData.WorldBossCelDamage, mPageData.WorldBossDemDamage, ref celPercent, ref demPercent);

        FactionDescCelestialPercent.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_FACTION_DESC_1, celPercent);
        FactionDescDemonicPercent.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_FACTION_DESC_2, demPercent);

        // The slider runs from 0 to 1, while the percentages are on a 0 to 100 scale; for example,
        // 62.5 percent celestial gives a value of 0.625.
        FactionDamageSlider.value = celPercent * 0.01f;
        // A new effect is created on every enable and stopped in OnPostDisable. Its render queue
        // is then set relative to the icon's panel.
        FactionDamagePercentIconFx = Fx.CreateAndPlay("UI_EFFECT@GAUGE_POINT_01", FactionDamagePercentIcon.transform, FxUsage.UI);

        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(FactionDamagePercentIcon, FactionDamagePercentIconFx.gameObject, false);

        // The ranking button is hidden only in the HIDE lock state. In other locked states it
        // still shows, and OnClickRanking checks the lock again.
        bool isLock = GContentLockHelper.GetContentsLockType(ContentsLock.WORLD_BOSS_TAB) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
        RankingListener.SafeSetActive(!isLock);
    }

    public void SetStageInfo()
    {
        // Any open stage info page is closed first, so the push below opens it fresh with this
        // stage. The page data gives no disable callback, no slide widgets and close disabled, so
        // the panel snaps to AdditivePageWidget and closes only together with this page.
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_StageInfo);

        var data = new PageWorldMapStageInfo.PageData(StageId, AdditivePageWidget, null, null, null, false);
        M2.UI.PushAdditivePage(UIPageKind.Page_WorldMap_StageInfo, data);
    }

    public void OnClickPartySetting(GameObject obj)
    {
        var data = new PagePartySetting.WorldBossPageData();
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
    }

    public void OnClickRankRewardInfoIndivisual ( GameObject obj )
    {
        var data = new PagePvpRankRewardInfo.PageData( RankTabType.WORLD_BOSS, RankSubTabType.INDIVIDUAL );
        M2.UI.PushAdditivePage( UIPageKind.Page_PvpRankRewardInfo, data );
    }

    public void OnClickRankRewardInfoGuild(GameObject obj)
    {
        var data = new PagePvpRankRewardInfo.PageData(RankTabType.WORLD_BOSS, RankSubTabType.GUILD);
        M2.UI.PushAdditivePage(UIPageKind.Page_PvpRankRewardInfo, data);
    }

    public void OnClickRankRewardInfoFaction(GameObject obj)
    {
        List<IRewardData> itemList = new List<IRewardData>();

        // Faction rewards come from row id 1 of the faction reward table. Empty reward names are
        // skipped, and each name is paired with the count at the same index.
        World_Boss_Reward_Faction_Data rewardData = M2TableDB.World_Boss_Reward_Faction.GetDataByID(1);

        for (int i = 0; i < rewardData.REWARD.Length; ++i)
        {
            if (!rewardData.REWARD[i].IsNullOrEmtpyOrZero())
            {
                var item = new RewardItemData((int)M2TableDB.Item.GetDataByNAME(rewardData.REWARD[i]).ID, (int)rewardData.REWARD_COUNT[i]);
                itemList.Add(item);
            }
        }

        var data = new PageRewardList.SimpleRewardListData(itemList, M2Util.OutputString(M2StrID.WORLD_BOSS_REWARD_FACTION_2), M2Util.OutputString(M2StrID.WORLD_BOSS_REWARD_FACTION_1));
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, data);
    }

    public void OnClickRanking(GameObject obj)
    {
        // Opens the ranking only when the lock check, which may show a dialog, returns UNLOCK.
        if((GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.WORLD_BOSS_TAB) == GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK) == false)
        {
            return;
        }
        var data = new PageRank.PageData(RankTabType.WORLD_BOSS, RankSubTabType.INDIVIDUAL, true);
        M2.UI.PushAdditivePage(UIPageKind.Page_Rank, data);
    }

    public void OnClickAchievement(GameObject obj)
    {
        var data = new PageQuestMain.PageData(QuestPageType.BOSS_ACHIEVEMENT_TAB, 1);
        M2.UI.PushAdditivePage(UIPageKind.Page_Quest_Main, data);
    }
}
