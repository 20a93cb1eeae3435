/*
 * Drives a town battle screen with two tabs, town battle and break-in, each listing past attackers
 * the player can take revenge on. SetPageData stores the starting tab and a close action. Then
 * OnPostEnable sends history requests and draws the current lists at once. HandlePacket draws them
 * again when the answers arrive. UpdateList copies and sorts the player's two history lists into
 * RevengeList and BreakInRevengeList. OnClickRevenge reads those lists by row index, so both must
 * stay in the same sorted order the rows were built from.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class PageTownBattle : PageViewWithPageWindow
{
    public enum TabType
    {
        TOWNBATTLE_TAB = 0,
        BREAKIN_TAB = 1,
        REVENGE_TAB = 2,
    }

    public class PageInfo : PageBaseData
    {
        public Action PostProcess;
        public TabType TabType;
        public PageInfo(Action postProcess = null, TabType type = TabType.TOWNBATTLE_TAB) : base(UIPageKind.Page_TownBattle)
        {
            this.PostProcess = postProcess;
            this.TabType = type;
        }
    }

    /// <summary>
    /// pageData must be a PageInfo: the 'as' cast yields null for any other type, and the next line
    /// then throws.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        var info = pageData as PageInfo;
        this.mPostProcess = info.PostProcess;
        this.Type = info.TabType;
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_TownBattle;
    }

    /// <summary>
    /// A HIDE lock state removes the shop or rank button entirely. Other lock states leave it
    /// visible and are handled on click. Lists are drawn from cached data right away, before the
    /// history requests sent by InitRevenge are answered.
    /// </summary>
    public override void OnPostEnable()
    {
        bool shopHide = GContentLockHelper.GetContentsLockType(ContentsLock.TOWN_BATTLE_SHOP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
        TownBattleShop.SafeSetActive(!shopHide);
        bool rankHide = GContentLockHelper.GetContentsLockType(ContentsLock.TOWN_BATTLE_RANK) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
        TownBattleRank.SafeSetActive(!rankHide);

        Player.Instance.SetTownBattleDefeatNotify(false);
        Player.Instance.SetBreakInDefeatNotify(false);

        this.InitRevenge();
        this.OnChangeTab();

        GameManager.Instance.TutorialSystem.CheckTutorial(false);
    }

    /// <summary>
    /// Runs the PageInfo action, if any, each time the page is disabled.
    /// </summary>
    public override void OnPostDisable()
    {
        if (mPostProcess != null)
        {
            mPostProcess();
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return this.OnClickClose; }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.PAGE_TOWNBATTLE_TITLE, StringType.UI); }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        // Builds a new array on each read.
        get { return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_TOWN_BATTLE_01 }; }
    }

    /// <summary>
    /// Wires the tab, ready, shop and rank buttons once, when the component is created.
    /// </summary>
    private void Awake()
    {
        UIFocusInfo.SetFocusInfo(this.TownBattleReady, UIFocusKind.TOWNBATTLE_READY_BUTTON);
        TownBattle.EventListener.onClick = this.OnClickTownBattleTab;
        BreakIn.EventListener.onClick = this.OnClickBreakInTab;
        TownBattleReady.onClick = this.OnClickTownBattleReady;
        TownBattleShop.onClick = this.OnClickTownBattleShop;
        TownBattleRank.onClick = this.OnClickTownBattleRank;

        this.RevengeContent.SetCalculateBoundByGrid();
        UIAutoTestButton.SetAutoTestButton(TownBattleReady, AutoTestSystem.ButtonKind.TOWNBATTLE_READY);
    }

    /// <summary>
    /// Syncs the two tab toggles to Type and redraws. For REVENGE_TAB, neither toggle is changed,
    /// and UpdateUI finds a count of 0, so the NoRevenge label shows.
    /// </summary>
    public void OnChangeTab()
    {
        switch (this.Type)
        {
            case TabType.TOWNBATTLE_TAB:
                TownBattle.Value = true;
                BreakIn.Value = false;
                break;
            case TabType.BREAKIN_TAB:
                TownBattle.Value = false;
                BreakIn.Value = true;
                break;
        }
        this.UpdateUI(true);
    }

    public void OnClickTownBattleTab(GameObject obj)
    {
        this.Type = TabType.TOWNBATTLE_TAB;
        this.OnChangeTab();
    }

    public void OnClickBreakInTab(GameObject obj)
    {
        this.Type = TabType.BREAKIN_TAB;
        this.OnChangeTab();
    }

    /// <summary>
    /// Rebuilds the local lists from scratch so entries from an earlier pass never pile up. Each
    /// sort gets a one-element sort-type array holding the enum's default value.
    /// </summary>
    private void UpdateList()
    {
        this.RevengeList.Clear();
        List<TownBattleHistory> list = Player.Instance.TownBattleRevengeList;
        for (int index = 0; index < list.Count; index++)
        {
            this.RevengeList.Add(list[index]);
        }
        this.RevengeList.Sort(Player.Instance.GetTownBattleComparisonByHistoryData(new TownBattleHistorySortType[1]));

        this.BreakInRevengeList.Clear();
        List<BreakInEnemyHistory> break_in_revenge_list = Player.Instance.BreakInRevengeList;
        for (int index = 0; index < break_in_revenge_list.Count; ++index)
        {
            this.BreakInRevengeList.Add(break_in_revenge_list[index]);
        }
        this.BreakInRevengeList.Sort(Player.Instance.GetBreakInComparisonByHistoryData(new TownBattleHistorySortType[1]));
    }

    /// <summary>
    /// NoRevenge is shown first and stays up until UpdateUI counts entries. Both requests send the
    /// IssueTime of the entry at the end of the player's list, or DateTime.MinValue when the list
    /// is null or empty. Both answers go to the same HandlePacket.
    /// </summary>
    private void InitRevenge()
    {
        NoRevenge.SafeSetActive(true);

        // 가장 오래된 기록시간 ( null일 경우 DateTime.MinValue 넣어준다 ) 
        List<TownBattleHistory> revenge_list = Player.Instance.TownBattleRevengeList;
        List<BreakInEnemyHistory> break_in_revenge_list = Player.Instance.BreakInRevengeList;

        if (revenge_list == null || revenge_list.Count == 0)
        {
            var packet = new CGTownBattleHistoryReqPacket();
            packet.LastHistoryTime = DateTime.MinValue;
            GGameServer.Instance.Send(packet, HandlePacket);
        }
        else
        {
            // Takes the last element of the player's list as stored. It is not taken from the
            // sorted copy in RevengeList.
            TownBattleHistory t = revenge_list[revenge_list.Count - 1];

            var packet = new CGTownBattleHistoryReqPacket();
            packet.LastHistoryTime = t.IssueTime;
            GGameServer.Instance.Send(packet, HandlePacket);
        }

        if (break_in_revenge_list == null || break_in_revenge_list.Count == 0)
        {
            var packet = new CGBreakInEnemyHistoryReqPacket();
            packet.LastHistoryTime = DateTime.MinValue;
            GGameServer.Instance.Send(packet, HandlePacket);
        }
        else
        {
            BreakInEnemyHistory t = break_in_revenge_list[break_in_revenge_list.Count - 1];

            var packet = new CGBreakInEnemyHistoryReqPacket();
            packet.LastHistoryTime = t.IssueTime;
            GGameServer.Instance.Send(packet, HandlePacket);
        }
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_TownBattle);
    }

    /// <summary>
    /// Any state other than UNLOCK stops here; the helper's name indicates it shows the lock dialog
    /// itself. The coin shop opens on the town battle category with a null callback.
    /// </summary>
    public void OnClickTownBattleShop(GameObject obj)
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.TOWN_BATTLE_SHOP) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        Action callback = null;

        M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, new PageCoinShop.PageData(ShopCategoryType.TOWN_BATTLE, 0, callback));
    }

    public void OnClickTownBattleRank(GameObject obj)
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.TOWN_BATTLE_RANK) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
        {
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_Rank, new PageRank.PageData(RankTabType.TOWN_BATTLE, RankSubTabType.ALL, true));
    }

    /// <summary>
    /// IsCalculateRankTime returning true blocks entering a battle. The same check guards
    /// OnClickRevenge.
    /// </summary>
    public void OnClickTownBattleReady(GameObject obj)
    {
        if (Player.Instance.IsCalculateRankTime(true, StageType.TOWN_BATTLE_RANK_PVP))
        {
            return;
        }

        PagePartySetting.TownBattlePageData data = PagePartySetting.TownBattlePageData.CreateNormalData();
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
    }

    /// <summary>
    /// The row's UITownBattleRevengeData.Index selects from the list for the current tab. It only
    /// picks the right opponent if rows were built from the sorted list. The entry is cast to
    /// SimplePcData for its Id, and its IssueTime identifies which attack is being avenged.
    /// </summary>
    public void OnClickRevenge(GameObject obj)
    {
        if (Player.Instance.IsCalculateRankTime(true, StageType.TOWN_BATTLE_RANK_PVP))
        {
            return;
        }

        if (this.Type == TabType.TOWNBATTLE_TAB)
        {
            int index = obj.GetComponentInParent<UITownBattleRevengeData>().Index;
            PagePartySetting.TownBattlePageData data = PagePartySetting.TownBattlePageData.CreateRevengeData(((SimplePcData)this.RevengeList[index]).Id, TownBattleRevengeType.TownBattle, this.RevengeList[index].IssueTime);
            M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
        }
        else if (this.Type == TabType.BREAKIN_TAB)
        {
            int index = obj.GetComponentInParent<UITownBattleRevengeData>().Index;
            PagePartySetting.TownBattlePageData data = PagePartySetting.TownBattlePageData.CreateRevengeData(((SimplePcData)this.BreakInRevengeList[index]).Id, TownBattleRevengeType.BREAKIN, this.BreakInRevengeList[index].IssueTime);
            M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, data);
        }
    }

    /// <summary>
    /// Marks the visible tab's history as seen by storing the current time. Every caller in this
    /// file passes resetPosition true, so SortAlphabetically runs and AdjustScrollView does not.
    /// The count example: 3 break-in entries on the break-in tab hide NoRevenge, and 0 shows it.
    /// </summary>
    private void UpdateUI(bool resetPosition)
    {
        this.UpdateList();
        int revengeCount = 0;
        if (this.Type == TabType.TOWNBATTLE_TAB)
        {
            revengeCount = this.RevengeList.Count;

            Player.Instance.SetLastTownBattleHistoryTime(TimeUtil.GetCurrentDateTime());
        }
        else if (this.Type == TabType.BREAKIN_TAB)
        {
            revengeCount = this.BreakInRevengeList.Count;

            Player.Instance.SetLastBreakInHistoryTime(TimeUtil.GetCurrentDateTime());
        }
        if (resetPosition == true)
        {
            this.RevengeContent.SortAlphabetically();
        }
        else
        {
            GUIHelper.AdjustScrollView(this.RevengeContent, revengeCount);
        }
        this.NoRevenge.SafeSetActive(revengeCount <= 0 ? true : false);
    }

    /// <summary>
    /// One answer can bundle several results. Each is dispatched by packet id, and ids other than
    /// the two history answers are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var answerPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int index = 0; index < answerPacket.ResultList.Count; ++index)
        {
            PacketBase recvPacket = answerPacket.ResultList[index];
            var packetID = (CGPacketId)recvPacket.PacketId;
            if (packetID == CGPacketId.GC_TownBattleHistoryAnsPacketId)
                TownBattleHistoryAnsPacketHandler(recvPacket);
            else if (packetID == CGPacketId.GC_BreakInEnemyHistoryAnsPacketId)
                BreakInHistoryAnsPacketHandler(recvPacket);
        }
    }

    /// <summary>
    /// NONE and TOWNBATTLE_NO_PLAYER_DATA both count as success and trigger a redraw. Other error
    /// codes leave the screen as drawn. The redraw reads Player.Instance lists, not this packet.
    /// </summary>
    private void TownBattleHistoryAnsPacketHandler(PacketBase recvPacket)
    {
        var answerPacket = recvPacket as GCTownBattleHistoryAnsPacket;
        if (answerPacket.ErrorCode == ContentsErrorCode.NONE || answerPacket.ErrorCode == ContentsErrorCode.TOWNBATTLE_NO_PLAYER_DATA)
        {
            this.UpdateUI(true);
        }
    }

    /// <summary>
    /// Same success rule as the town battle answer. It also redraws the current tab, whichever
    /// history this answer is for.
    /// </summary>
    private void BreakInHistoryAnsPacketHandler(PacketBase recvPacket)
    {
        var answerPacket = recvPacket as GCBreakInEnemyHistoryAnsPacket;
        if (answerPacket.ErrorCode == ContentsErrorCode.NONE || answerPacket.ErrorCode == ContentsErrorCode.TOWNBATTLE_NO_PLAYER_DATA)
        {
            this.UpdateUI(true);
        }
    }

    /// <summary>
    /// Sorted copies of the player's histories, indexed by row in OnClickRevenge. NonSerialized
    /// keeps Unity from saving them with the component.
    /// </summary>
    [NonSerialized]
    public List<TownBattleHistory> RevengeList = new List<TownBattleHistory>();
    [NonSerialized]
    public List<BreakInEnemyHistory> BreakInRevengeList = new List<BreakInEnemyHistory>();

    /// <summary>
    /// Set by SetPageData, invoked in OnPostDisable.
    /// </summary>
    private Action mPostProcess;
    public UITab TownBattle;
    public UITab BreakIn;
    public UIEventListener TownBattleShop;
    public UIEventListener TownBattleRank;
    public UIEventListener TownBattleReady;
    public UIRecyclingContent RevengeContent;
    public UILabel NoRevenge;

    /// <summary>
    /// Selects which list UpdateUI counts and which list OnClickRevenge reads. It defaults to the
    /// town battle tab until SetPageData or a tab click changes it.
    /// </summary>
    [NonSerialized]
    public TabType Type = TabType.TOWNBATTLE_TAB;
}
