/*
 * Runs the guild search page: it sends recommend-list, search, info, join and join-cancel requests
 * to the game server, and HandlePacket routes every answer to a per-packet handler. Results are
 * kept in SearchList and RecommendList. The recycling rows (UIGuildSearchBundle) read those lists
 * by index to draw themselves and call the click methods here with the row they belong to. A
 * successful search answer sets SearchResult and empties RecommendList, while a recommend answer
 * refills RecommendList and marks the list as ended, so the list on screen depends on which answer
 * came last. Paging works by the row after the last search result calling OnEndSearchList, which
 * asks for the next page with the stored query.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2;
using GuildInfo = M2Client.GuildInfo;
using GuildMemberInfo = M2Client.GuildMemberInfo;

/// <summary>
/// 길드 탐색 페이지
/// </summary>
public class UIGuildSearch : MonoBehaviour
{
    public UIInput NameInput;
    public UIEventListener SearchListener;
    public UIEventListener RefreshListener;
    public UIRecyclingContent SearchRecyclingContent;
    /// <summary>
    /// Shown when the list currently on screen is empty; UpdateSearchUI decides which list that is.
    /// </summary>
    public GameObject NoSearchResult;

    /// <summary>
    /// Receives a guild and its converted member list when an info answer arrives that is not the
    /// leader's own guild.
    /// </summary>
    public delegate void GuildInfoDelegate(GuildInfo guildInfo, List<GuildMemberInfo> memberList);
    public GuildInfoDelegate OnDelegate;

    /// <summary>
    /// Grows page by page from search answers, skips duplicate GuildId values and is re-sorted by
    /// total combat power after each page; rows index into it directly.
    /// </summary>
    public List<GuildInfo> SearchList = new List<GuildInfo>();
    /// <summary>
    /// Replaced entirely by each recommend answer and emptied by each successful search answer.
    /// </summary>
    public List<GuildInfo> RecommendList = new List<GuildInfo>();

    /// <summary>
    /// Query of the first page, kept so that later pages use the same query even if the input field
    /// changes in between.
    /// </summary>
    private string mLastSearchName = string.Empty;
    /// <summary>
    /// Page index sent with each search: 0 for a new search, then 1, 2, … as the user scrolls past
    /// the end. It is incremented when the request is sent, not when the answer arrives.
    /// </summary>
    private short mLastSearchIndex;
    /// <summary>
    /// Position of the joined guild in whichever list held it, found by the join answer handler.
    /// </summary>
    private int mTopViewGuildIndex;

    /// <summary>
    /// True when no further search page exists, so rows show no trailing loading row. Recommend
    /// answers also set it to true.
    /// </summary>
    public bool LastSearchEnd { get; private set; }
    /// <summary>
    /// True after a successful search answer, so NoSearchResult and the rows use SearchList;
    /// Initialize sets it back to false.
    /// </summary>
    public bool SearchResult { get; private set; }

    #region MonoBehaviour methods
    void OnDisable()
    {
        // Search results are dropped when the page closes, but RecommendList is kept, so
        // Initialize skips the recommend request while it still has entries.
        SearchList.Clear();
    }

    void Awake()
    {
        // Server-pushed notice; its handler only redraws the list and keeps the scroll position.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_GuildJoinRefusedNotifyPacketId, GuildJoinRefusedNotifyPacketHanlder);

        UIFocusInfo.SetFocusInfo(SearchListener, UIFocusKind.GUILD_SEARCH_TAB, 0);
        UIFocusInfo.SetFocusInfo(RefreshListener, UIFocusKind.GUILD_REFRESH_BUTTON, 0);

        // The rows' Info, Join and Cancel buttons are wired separately in
        // UIGuildSearchBundle.Init.
        SearchListener.onClick = OnClickSearch;
        RefreshListener.onClick = OnClickRefresh;
    }
    #endregion

    /// <summary>
    /// Prepares the page each time it is shown: the refresh button is visible and enabled, and the
    /// search button stays disabled until ChangeInput sees at least two characters. Recommendations
    /// are requested only when none are cached. Finally the search flags are cleared and the list
    /// is redrawn from the top.
    /// </summary>
    public void Initialize()
    {
        // For a leader or ANIKI, the answer for their own guild reaches
        // GuildGetInfoAnsPacketHandler, which matches the guild id and only redraws instead of
        // opening the info view.
        if (Player.Instance.GuildPosition == GuildPosition.LEADER || Player.Instance.GuildPosition == GuildPosition.ANIKI)
        {
            M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket packet = new M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket();
            packet.GuildId = Player.Instance.GuildId;
            M2Network.GGameServer.Instance.Send(packet, HandlePacket);
        }

        RefreshListener.SafeSetActive(true);
        GUIHelper.UpdateButtonEnable(RefreshListener, true);
        GUIHelper.UpdateButtonEnable(SearchListener, false);

        if (RecommendList.Count <= 0)
        {
            // Reuses the refresh-button path; the GameObject argument is not read, so null is
            // passed.
            OnClickRefresh(null);
        }

        M2Util.SetInput(NameInput, InputType.GUILD);
        NameInput.value = string.Empty;
        NameInput.AddOnChangeAction(ChangeInput);

        SearchResult = false;
        LastSearchEnd = false;
        UpdateSearchUI(true);
    }

    /// <summary>
    /// Enables search only for two or more characters: "a" leaves the button disabled, "ab" enables
    /// it. Length counts UTF-16 characters.
    /// </summary>
    public void ChangeInput()
    {
        if (NameInput.value.Length < 2)
        {
            GUIHelper.UpdateButtonEnable(SearchListener, false);
        }
        else
        {
            GUIHelper.UpdateButtonEnable(SearchListener, true);
        }
    }

    /// <summary>
    /// Keeps the refresh button disabled until the summed frame times reach 3 seconds; at 60 frames
    /// per second that is about 180 frames. The count starts with one frame's delta already added.
    /// </summary>
    IEnumerator RefreshTimeCheck()
    {
        GUIHelper.UpdateButtonEnable(RefreshListener, false);

        float nowTime = Time.deltaTime;

        while (nowTime < 3f)
        {
            nowTime += Time.deltaTime;
            yield return null;
        }

        GUIHelper.UpdateButtonEnable(RefreshListener, true);
        yield return null;
    }

    /// <summary>
    /// Search페이지 UI를 업데이트한다.
    /// </summary>
    public void UpdateSearchUI(bool resetPosition)
    {
        // True is passed when a list was replaced (first search page, new recommendations, a
        // join). False keeps the view and only adjusts the scroll view to SearchList.Count.
        if ( resetPosition )
            SearchRecyclingContent.SortAlphabetically();
        else
            GUIHelper.AdjustScrollView(SearchRecyclingContent, SearchList.Count);

        if (SearchResult)
        {
            NoSearchResult.gameObject.SetActive(SearchList.Count == 0);
        }
        else
        {
            NoSearchResult.gameObject.SetActive(RecommendList.Count == 0);
        }
    }

    /// <summary>
    /// Unlike OnClickInfo, it reads the guild id that SetData stored on the row, not a list index.
    /// </summary>
    public void OnClickJoinWaitInfo(GameObject obj)
    {
        M2Int64 guildID = obj.GetComponentInParent<UIGuildSearchBundleData>().GuildId;
        M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket packet = new M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket();
        packet.GuildId = guildID;
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// Called by the trailing loading row when it comes into view, which asks for the next page.
    /// </summary>
    public void OnEndSearchList()
    {
        SendSearch(true);
    }

    #region OnClick methods
    /// <summary>
    /// The name must pass CheckInputString and contain no restricted word; either failure shows a
    /// dialog and sends nothing. SendSearch reads NameInput.value again for the query.
    /// </summary>
    void OnClickSearch(GameObject obj)
    {
        string name = NameInput.value;

        var result = M2Util.CheckInputString(name, InputType.GUILD);
        if (result != ContentsErrorCode.OK)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(result);
            return;
        }

        if (M2Util.HasInputRestriction(InputRestrictionType.ALL, ref name))
        {
            // 입력 제한 단어 포함
            SystemDialogData restrictWordData = new SystemDialogData(
                M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.GUILD_TITLEBAR_GRADATION_ONESIDE_LABEL, StringType.UI)),
                DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG);
            NotifyMgr.Instance.AddNotifyData(restrictWordData);
            return;
        }

        // Refresh stays hidden while search results are on screen; Initialize shows it again.
        RefreshListener.SafeSetActive(false);
        SendSearch(false);
    }

    /// <summary>
    /// For a new search the page is 0, the query is taken from the input and LastSearchEnd is
    /// cleared. For a next page only the index grows. Example: searching "abc" sends ("abc", 0);
    /// the loading row then sends ("abc", 1), then ("abc", 2).
    /// </summary>
    void SendSearch(bool nextSearch)
    {
        if (nextSearch)
        {
            mLastSearchIndex++;
        }
        else
        {
            LastSearchEnd = false;
            mLastSearchName = NameInput.value;
            mLastSearchIndex = 0;
        }

        M2Share.Packet.CGPacket.CGGuildSearchReqPacket packet = new M2Share.Packet.CGPacket.CGGuildSearchReqPacket();
        packet.Query = mLastSearchName;
        packet.Index = mLastSearchIndex;
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    public void OnClickRefresh(GameObject obj)
    {
        M2Share.Packet.CGPacket.CGGuildRecommendListReqPacket packet = new M2Share.Packet.CGPacket.CGGuildRecommendListReqPacket();
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// The row's Index and RecommendGuild flag, both set in UIGuildSearchBundle.UpdateWrapContent,
    /// pick the list and the entry whose guild is requested.
    /// </summary>
    public void OnClickInfo(GameObject obj)
    {
        UIGuildSearchBundleData data = obj.GetComponentInParent<UIGuildSearchBundleData>();
        int index = data.Index;
        M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket packet = new M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket();
        if (data.RecommendGuild)
            packet.GuildId = RecommendList[index].GuildId;
        else
            packet.GuildId = SearchList[index].GuildId;
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// Picks the guild the same way as OnClickInfo; the answer removes that guild from the list it
    /// came from.
    /// </summary>
    public void OnClickJoin(GameObject obj)
    {
        UIGuildSearchBundleData data = obj.GetComponentInParent<UIGuildSearchBundleData>();
        int index = data.Index;

        M2Share.Packet.CGPacket.CGGuildJoinReqPacket packet = new M2Share.Packet.CGPacket.CGGuildJoinReqPacket();
        if (data.RecommendGuild)
            packet.GuildId = RecommendList[index].GuildId;
        else
            packet.GuildId = SearchList[index].GuildId;
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    public void OnClickJoinCancel(GameObject obj)
    {
        // The request carries no guild id.
        M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket packet = new M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket();
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }
    #endregion


    /// <summary>
    /// One answer can carry several results, so each one is sent to its handler by PacketId; IDs
    /// not listed are ignored.
    /// </summary>
    void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        var ansPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            var result = ansPacket.ResultList[i];
            switch (result.PacketId)
            {
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_GuildSearchAnsPacketId:
                    GuildSearchAnsPacketHandler(result);
                    break;
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_GuildJoinAnsPacketId:
                    GuildJoinAnsPacketHandler(result);
                    break;
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_GuildJoinCancelAnsPacketId:
                    GuildJoinCancelAnsPacketHandler(result);
                    break;
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_GuildGetInfoAnsPacketId:
                    GuildGetInfoAnsPacketHandler(result);
                    break;
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_GuildRecommendListAnsPacketId:
                    GuildRecommendListAnsPacketHandler(result);
                    break;
            }
        }
    }

    #region Packet handler
    /// <summary>
    /// A non-OK error code changes neither list nor any flag.
    /// </summary>
    void GuildSearchAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildSearchAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.OK)
        {
            SearchResult = true;
            // The first page replaces the search results and later pages add to them. The Exists
            // check skips guilds that are already listed.
            if (mLastSearchIndex == 0)
                SearchList.Clear();
            // Emptied so that the rows, which prefer SearchList, never fall back to stale
            // recommendations after a search.
            RecommendList.Clear();
            LastSearchEnd = packet.LastPage;

            if (packet.GuildList != null)
            {
                for (int i = 0; i < packet.GuildList.Count; i++)
                {
                    if (SearchList.Exists(x => x.GuildId == packet.GuildList[i].GuildId) == true)
                        continue;

                    SearchList.Add(new GuildInfo(packet.GuildList[i]));
                }
            }

            // The whole list is sorted after every page, so entries from a later page can end up
            // between earlier ones.
            Player.Instance.SortGuildListByGuildTotalCombatPower(SearchList);
            // Only the first page resets the view; later pages keep the user's scroll position.
            UpdateSearchUI((mLastSearchIndex == 0));
        }
    }

    void GuildJoinAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildJoinAnsPacket;

        // Removes the joined guild from SearchList, or from RecommendList if SearchList does not
        // contain it, then redraws from the top. If neither list has it, nothing is removed but
        // the list is still redrawn.
        if (packet.ErrorCode == ContentsErrorCode.OK)
        {

            // 리스트 갱신
            mTopViewGuildIndex = SearchList.FindIndex((GuildInfo x) => { return x.GuildId == packet.GuildInfo.GuildId; });
            if (mTopViewGuildIndex > -1)
            {
                SearchList.RemoveAt(mTopViewGuildIndex);
            }
            else
            {
                mTopViewGuildIndex = RecommendList.FindIndex((GuildInfo x) => { return x.GuildId == packet.GuildInfo.GuildId; });
                if (mTopViewGuildIndex > -1)
                {
                    RecommendList.RemoveAt(mTopViewGuildIndex);
                }
            }

            UpdateSearchUI(true);
        }

    }

    void GuildJoinCancelAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildJoinCancelAnsPacket;

        // Only redraws and keeps the scroll position; neither list changes.
        if (packet.ErrorCode == ContentsErrorCode.OK)
        {
            UpdateSearchUI(false);
        }
    }

    void GuildGetInfoAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.OK)
        {
            // Rank, intro, notice and skill values come as separate fields of the answer and are
            // merged into the GuildInfo.
            GuildInfo info = new GuildInfo(packet.Info);
            info.SetGuildInfoServerData(packet.Rank, packet.GuildIntro, packet.GuildNotice, packet.SkillValue);

            if (Player.Instance.GuildPosition == GuildPosition.ANIKI ||
                Player.Instance.GuildPosition == GuildPosition.LEADER)
            {
                // A leader or ANIKI receiving their own guild (from Initialize or a click) only
                // gets a redraw; no member list is built.
                if (Player.Instance.GuildId == info.GuildId)
                {
                    UpdateSearchUI(true);
                    return;
                }
            }

            List<GuildMemberInfo> list = new List<GuildMemberInfo>();
            if (packet.MemberList != null)
            {
                for (int i = 0; i < packet.MemberList.Count; i++)
                {
                    list.Add(new GuildMemberInfo(packet.MemberList[i]));
                }
            }
            
            // Called with no null check, so a handler must be assigned before any info answer for
            // another guild arrives.
            OnDelegate(info, list);
        }
    }

    void GuildRecommendListAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildRecommendListAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.OK)
        {
            // SearchList and SearchResult are left unchanged, so the rows still show search
            // results while SearchList has entries.
            RecommendList.Clear();
            // True so that recommendations never get a trailing loading row.
            LastSearchEnd = true;

            if (packet.GuildRecommendList != null)
            {
                for (int i = 0; i < packet.GuildRecommendList.Count; i++)
                {
                    RecommendList.Add(new GuildInfo(packet.GuildRecommendList[i]));
                }
            }

            // Stops a cooldown that may still be running (RefreshTimeCheck is the only coroutine
            // started here), so only one restarted 3-second wait can re-enable the button.
            StopAllCoroutines();
            StartCoroutine(RefreshTimeCheck());

            UpdateSearchUI(true);

            // 튜토리얼 체크
            GameManager.Instance.TutorialSystem.CheckTutorial();
        }
    }

    public void GuildJoinRefusedNotifyPacketHanlder(SytaVia.PacketBase recvedPacket)
    {
        // Redraws the list without moving it; neither list changes.
        UpdateSearchUI(false);
    }
    #endregion
}
