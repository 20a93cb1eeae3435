/*
 * Drives the guild window, a tabbed page whose tabs are search, accept-wait, create, info, skill,
 * community, wait-join and competition. A PageData object chooses which guild and tab to open, and
 * SetPageData copies it into the page's fields. ResetTab, called from OnPreEnable, picks the
 * visible tabs from the guild position. Initialize, run from OnEnable, opens a tab by calling that
 * tab's click handler. Each click handler sets Type, calls OnChangeTab to switch highlights and
 * panels, and then initializes its panel. Packet handlers registered in Awake close the page on
 * membership notifications, cache guild info and members, and queue a level-up cutscene.
 */
using System.Collections.Generic;
using UnityEngine;
using M2;
using M2Network;
using M2Share.Packet.CGPacket;
using SytaVia;
using GuildInfo = M2Client.GuildInfo;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class PageGuild : PageViewWithPageWindow
{
    /// <summary>
    /// When true, the page shows only the info view of one chosen guild and hides the normal tab
    /// set. ResetTab clears it when mGuildId is the player's own guild.
    /// </summary>
    private bool mGuildInfoExclusive;
    /// <summary>
    /// The guild whose data the info, skill and sub-tab panels load. It comes from the page data,
    /// or from the guild picked in ViewGuildInfo.
    /// </summary>
    private M2Int64 mGuildId;
    private string mGuildName;
    private GuildPosition mGuildPosition;
    /// <summary>
    /// When non-null, the community and competition tabs build their sub tab from mMemberList
    /// instead of loading by guild id. GuildGetInfoAnsPacketHandler and
    /// GuildDonateSkillAnsPacketHandler replace it.
    /// </summary>
    private GuildInfo mGuildInfo = null;
    public UIGrid Tabs;
    public SUB_TAB_TYPE SubType = SUB_TAB_TYPE.NONE;
    /// <summary>
    /// Defaults to SEARCH_TAB here, but SetPageData overwrites it with the page data's Type, which
    /// defaults to INFO_TAB.
    /// </summary>
    public TabType Type = TabType.SEARCH_TAB;
    public UITab Search;
    public UITab AcceptWait;
    public UITab Create;
    public UITab Info;
    public UITab Skill;
    public UITab Community;
    public UITab Waitjoin;
    public UITab Competition;
    public UIIndicator CommunityIndicator;
    public UIIndicator WantJoinIndicator;
    public UIGuildSearch GuildSearch;
    public UIGuildAcceptWait GuildAcceptWait;
    public UIGuildCreate GuildCreate;
    public UIGuildInfo GuildInfo;
    public UIGuildSkill GuildSkill;
    public UIGuildWantJoin GuildWantJoin;
    public UIGuildSubTab GuildSubTab;

    /// <summary>
    /// SetPageData assigns the page data's list reference itself. GuildGetInfoAnsPacketHandler
    /// clears and refills this list in place, so a list handed in through PageData is modified by
    /// later info answers.
    /// </summary>
    private List<GuildMemberInfo> mMemberList = new List<GuildMemberInfo>();

    /// <summary>
    /// Carries the open request for the page, and its four constructors cover the four ways of
    /// opening it: by guild id, name and position; exclusive view with loaded info; exclusive view
    /// by id; or the player's own guild at a given tab.
    /// </summary>
    public class PageData : PageBaseData
    {
        public bool GuildInfoExclusive = false;
        public M2Int64 GuildId;
        public string GuildName;
        public GuildPosition GuildPosition;
        public GuildInfo GuildInfo;
        /// <summary>
        /// Only the TabType constructor sets this, so the other constructors open on the info tab
        /// unless ResetTab forces the search tab for a guildless position.
        /// </summary>
        public TabType Type = TabType.INFO_TAB;
        public SUB_TAB_TYPE SubType;
        public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();

        /// <summary>
        /// Sets no exclusive flag, so the page shows the position-based tab set for the given
        /// guild.
        /// </summary>
        public PageData(M2Int64 guildId, string guildName, GuildPosition guildPosition)
            : base(UIPageKind.Page_Guild)
        {
            GuildId = guildId;
            GuildName = guildName;
            GuildPosition = guildPosition;
        }

        /// <summary>
        /// Exclusive view from data that is already loaded. GuildId is left unset here, and
        /// Initialize's mGuildId check then decides between the info-based path and the id-based
        /// path.
        /// </summary>
        public PageData(bool guildInfoExclusive, GuildInfo guildInfo, List<GuildMemberInfo> memberList)
            : base(UIPageKind.Page_Guild)
        {
            GuildInfoExclusive = guildInfoExclusive;
            GuildPosition = 0;
            GuildInfo = guildInfo;
            MemberList = memberList;
        }

        /// <summary>
        /// Exclusive view that loads the guild by id through GuildInfo.Initialize(guildId).
        /// </summary>
        public PageData(bool guildInfoExclusive, M2Int64 guildId)
            : base(UIPageKind.Page_Guild)
        {
            GuildInfoExclusive = guildInfoExclusive;
            GuildPosition = 0;
            GuildId = guildId;
        }

        /// <summary>
        /// Opens the player's own guild, reading id, name and position from Player.Instance, at the
        /// requested tab and sub tab.
        /// </summary>
        public PageData(TabType type, SUB_TAB_TYPE subType = default(SUB_TAB_TYPE))
            : base(UIPageKind.Page_Guild)
        {
            GuildId = Player.Instance.GuildId;
            GuildName = Player.Instance.GuildName;
            GuildPosition = Player.Instance.GuildPosition;
            Type = type;
            SubType = subType;
        }
    }

    public enum TabType
    {
        SEARCH_TAB,
        ACCEPT_WAIT_TAB,
        CREATE_GUILD_TAB,
        GUILD_SKILL_TAB,
        INFO_TAB,
        COMMUNITY,
        WAITJOIN_TAB,
        COMPETITION_TAB,
    }

    public enum SUB_TAB_TYPE
    {
        NONE,
        COMMUNITY_HELP,
        COMMUNITY_SHARE,
        COMMUNITY_PRACTICE,
        COMPETITION_WORLDBOSS,
        COMPETITION_BATTLEFIELD,
        COMPETITION_GUILD_WAR,
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Guild;
    }

    /// <summary>
    /// Expects a PageGuild.PageData. The as-cast yields null for any other type, and the next line
    /// then dereferences it. A null member list keeps the current mMemberList.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        PageGuild.PageData pg = pageData as PageGuild.PageData;
        mGuildId = pg.GuildId;
        mGuildName = pg.GuildName;
        mGuildPosition = pg.GuildPosition;
        mGuildInfo = pg.GuildInfo;
        
        if (pg.MemberList != null)
        {
            mMemberList = pg.MemberList;
        }

        mGuildInfoExclusive = pg.GuildInfoExclusive;
        Type = pg.Type;
        SubType = pg.SubType;
    }

    /// <summary>
    /// Recomputes which tab buttons are visible and their order before the page is shown.
    /// </summary>
    public override void OnPreEnable()
    {
        base.OnPreEnable();
        ResetTab();
    }

    /// <summary>
    /// Runs the tutorial check only when the player belongs to a guild with a position above
    /// GUILDPOSITION_NONE.
    /// </summary>
    public override void OnPostEnable()
    {
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.GUILD);

        if (Player.Instance.GuildId > 0)
        {
            if (Player.Instance.GuildPosition > GuildPosition.GUILDPOSITION_NONE)
            {
                GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
            }
        }
    }

    /// <summary>
    /// Empties the search panel's recommendation list so it does not carry over to the next
    /// opening.
    /// </summary>
    public override void OnPostDisable()
    {
        GuildSearch.RecommendList.Clear();
    }

    /// <summary>
    /// Default close behaviour pops this page. Initialize installs the same action through
    /// UpdateCloseCallBack, and ViewGuildInfo replaces it with a return to the search tab.
    /// </summary>
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (GameObject go) =>
            {
                UI.PopAdditivePage(GetPageKind());
            };
        }
    }

    public override UIWebHelpKind[] WebHelpKind
    {
        get
        {
            return new UIWebHelpKind[]
            {
                UIWebHelpKind.GUIDE_GUILD_01,
                UIWebHelpKind.GUIDE_GUILD_03,
                UIWebHelpKind.GUIDE_GUILD_04,
            };
        }
    }

    public override string TitleLabelInfo
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// Initialize runs on every activation, so the page reselects its tab and reloads panels each
    /// time it is shown.
    /// </summary>
    void OnEnable()
    {
        Initialize();
    }

    public long GetCurrentGuildId()
    {
        return mGuildId;
    }

    #region Awake & Initialize

    /// <summary>
    /// One-time wiring: packet handlers, indicator placement on the community and wait-join tabs,
    /// focus ids and tab click handlers.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildGetInfoAnsPacketId, GuildGetInfoAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildDonateSkillAnsPacketId, GuildDonateSkillAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildKickedNotifyPacketId, GuildKickedNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildJoinAcceptedNotifyPacketId, GuildJoinAcceptedNotifyPacketHandler);        
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildChangeMasterNotifyPacketId, GuildChangeMasterNotifyPacketIdHandler);

        IndicatorMgr.Instance.GuildCommunityIndicator = CommunityIndicator;
        IndicatorMgr.Instance.WantJoinIndicator = WantJoinIndicator;

        CommunityIndicator.UpdateIndicatorPos(Community.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
        WantJoinIndicator.UpdateIndicatorPos(Waitjoin.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.GUILD);

        UIFocusInfo.SetFocusInfo(Community.EventListener, UIFocusKind.GUILD_INFO_COMMUNITY_TAB, 0);
        // The search, accept-wait and create focus values are their enum value plus one, giving 1,
        // 2 and 3. These overlap the literals 1 to 3 used for the member tabs below. ResetTab's
        // position cases never show both sets together, so each visible tab keeps a distinct
        // value.
        UIFocusInfo.SetFocusInfo(Search.EventListener, UIFocusKind.GUILD_TAB, (long)TabType.SEARCH_TAB + 1);
        UIFocusInfo.SetFocusInfo(AcceptWait.EventListener, UIFocusKind.GUILD_TAB, (long)TabType.ACCEPT_WAIT_TAB + 1);
        UIFocusInfo.SetFocusInfo(Create.EventListener, UIFocusKind.GUILD_TAB, (long)TabType.CREATE_GUILD_TAB + 1);
        UIFocusInfo.SetFocusInfo(Info.EventListener,UIFocusKind.GUILD_TAB , 1);
        UIFocusInfo.SetFocusInfo(Community.EventListener, UIFocusKind.GUILD_TAB, 2);
        UIFocusInfo.SetFocusInfo(Skill.EventListener, UIFocusKind.GUILD_TAB, 3);
        UIFocusInfo.SetFocusInfo(Competition.EventListener, UIFocusKind.GUILD_TAB, 4);
        UIFocusInfo.SetFocusInfo(Waitjoin.EventListener, UIFocusKind.GUILD_TAB, 5);

        Info.EventListener.onClick = OnClickInfoTab;
        Waitjoin.EventListener.onClick = OnClickWaitTab;
        Search.EventListener.onClick = OnClickSearchTab;
        AcceptWait.EventListener.onClick = OnClickAceeptWaitTab;
        Create.EventListener.onClick = OnClickCreateGuildTab;
        Skill.EventListener.onClick = OnClickGuildSkillTab;
        Competition.EventListener.onClick = OnClickCompetitionTab;
        Community.EventListener.onClick = OnClickGuildCommunityTab;
    }

    /// <summary>
    /// Exclusive mode first calls OnClickInfoTab, which with the flag set only fills the panel from
    /// cached info and sends no friend list request. It then shows the guild by id when mGuildId is
    /// non-zero, or else from mGuildInfo and mMemberList. Otherwise Type selects the tab to open.
    /// </summary>
    private void Initialize()
    {
        Tabs.gameObject.SafeSetActive(true);

        UpdateCloseCallBack(
            (GameObject go) =>
            {
                UI.PopAdditivePage(GetPageKind());
            }
        );

        if (mGuildInfoExclusive)
        {
            OnClickInfoTab(null);

            if (mGuildId != 0)
            {
                ViewGuildInfoExclusive(mGuildId);
            }
            else
            {
                ViewGuildInfoExclusive(mGuildInfo, mMemberList);
            }
        }
        else
        {
            // Each tab type selects and initializes its own tab.
            switch (Type)
            {
                case TabType.SEARCH_TAB:
                    OnClickSearchTab(null);
                    break;
                case TabType.ACCEPT_WAIT_TAB:
                    OnClickAceeptWaitTab(null);
                    break;
                case TabType.CREATE_GUILD_TAB:
                    OnClickCreateGuildTab(null);
                    break;
                case TabType.INFO_TAB:
                    OnClickInfoTab(null);
                    break;
                case TabType.WAITJOIN_TAB:
                    OnClickWaitTab(null);
                    break;
                case TabType.GUILD_SKILL_TAB:
                    OnClickGuildSkillTab(null);
                    break;
                case TabType.COMMUNITY:
                    OnClickGuildCommunityTab(null);
                    break;
                case TabType.COMPETITION_TAB:
                    OnClickCompetitionTab(null);
                    break;
            }
        }
    }

    #endregion // Awake & Initialize

    #region Event Handler

    /// <summary>
    /// The delegate routes a guild chosen in the search list to ViewGuildInfo, which switches the
    /// page into that guild's exclusive info view.
    /// </summary>
    private void OnClickSearchTab(GameObject obj)
    {
        Type = TabType.SEARCH_TAB;
        OnChangeTab();

        GuildSearch.OnDelegate = ViewGuildInfo;
        GuildSearch.Initialize();
    }

    /// <summary>
    /// Like the search tab, a guild chosen here opens through ViewGuildInfo.
    /// </summary>
    private void OnClickAceeptWaitTab(GameObject obj)
    {
        Type = TabType.ACCEPT_WAIT_TAB;
        OnChangeTab();

        GuildAcceptWait.OnDelegate = ViewGuildInfo;
        GuildAcceptWait.Initialize();
    }

    private void OnClickCreateGuildTab(GameObject obj)
    {
        Type = TabType.CREATE_GUILD_TAB;
        OnChangeTab();

        GuildCreate.Initialze();
    }

    /// <summary>
    /// Loads skills for mGuildId, which in the exclusive view is the viewed guild rather than the
    /// player's own guild.
    /// </summary>
    void OnClickGuildSkillTab(GameObject obj)
    {
        Type = TabType.GUILD_SKILL_TAB;
        OnChangeTab();

        GuildSkill.Initialize(mGuildId);
    }

    /// <summary>
    /// The community and competition tabs share GuildSubTab. Type tells the sub tab which group to
    /// show, and SubType chooses the initial sub page.
    /// </summary>
    void OnClickCompetitionTab(GameObject obj)
    {
        Type = TabType.COMPETITION_TAB;
        OnChangeTab();

        if (mGuildInfo != null)
        {
            GuildSubTab.Initialize(mMemberList, Type, SubType);
        }
        else
        {
            GuildSubTab.Initialize(mGuildId, Type, SubType);
        }
    }

    /// <summary>
    /// Identical to OnClickCompetitionTab apart from Type. Cached guild info makes the sub tab use
    /// the member list; otherwise it loads by id.
    /// </summary>
    void OnClickGuildCommunityTab(GameObject obj)
    {
        Type = TabType.COMMUNITY;
        OnChangeTab();

        if (mGuildInfo != null)
        {
            GuildSubTab.Initialize(mMemberList, Type, SubType);
        }
        else
        {
            GuildSubTab.Initialize(mGuildId, Type, SubType);
        }
    }

    /// <summary>
    /// In exclusive mode the cached info is used and the method returns before any friend list
    /// request. Otherwise the friend list request goes through TimeChecker.SafeProcess. When that
    /// returns false the panel is initialized at once. When it returns true, initialization is left
    /// to SendFrienListDataAnsPacketHandler, reached through HandlePacket.
    /// </summary>
    private void OnClickInfoTab(GameObject obj)
    {
        Type = TabType.INFO_TAB;
        OnChangeTab();

        if (mGuildInfoExclusive)
        {
            if (mGuildInfo != null)
            {
                GuildInfo.Initialize(mGuildInfo, mMemberList);
            }
            return;
        }

        CGSendFriendListReqPacket packet = new CGSendFriendListReqPacket();
        bool isNeedSendPacket = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_FRIEND_LIST, packet, HandlePacket);

        if (!isNeedSendPacket)
        {
            GuildInfo.Initialize(mGuildId);
        }
    }

    void OnClickWaitTab(GameObject obj)
    {
        Type = TabType.WAITJOIN_TAB;
        OnChangeTab();

        GuildWantJoin.Initialize();
    }

    /// <summary>
    /// Exactly one of these flags matches Type, so a single tab button is highlighted. Activating
    /// panels in the same order keeps the button and its panel in step. Web help listening is on
    /// only for the info and skill tabs.
    /// </summary>
    private void OnChangeTab()
    {
        bool searchActive = (Type == TabType.SEARCH_TAB);
        bool acceptWaitAtive = (Type == TabType.ACCEPT_WAIT_TAB);
        bool createActive = (Type == TabType.CREATE_GUILD_TAB);
        bool infoActive = (Type == TabType.INFO_TAB);
        bool waitJoinActive = (Type == TabType.WAITJOIN_TAB);
        bool guildSkillActive = (Type == TabType.GUILD_SKILL_TAB);
        bool compeActive = (Type == TabType.COMPETITION_TAB);
        bool communityActive = (Type == TabType.COMMUNITY);

        Search.Value = searchActive;
        Info.Value = infoActive;
        AcceptWait.Value = acceptWaitAtive;
        Create.Value = createActive;
        Waitjoin.Value = waitJoinActive;
        Skill.Value = guildSkillActive;
        Competition.Value = compeActive;
        Community.Value = communityActive;

        GuildSearch.gameObject.SafeSetActive(searchActive);
        GuildAcceptWait.gameObject.SafeSetActive(acceptWaitAtive);
        GuildCreate.gameObject.SafeSetActive(createActive);
        GuildInfo.gameObject.SafeSetActive(infoActive);
        GuildWantJoin.gameObject.SafeSetActive(waitJoinActive);
        GuildSkill.gameObject.SafeSetActive(guildSkillActive);
        GuildSubTab.gameObject.SafeSetActive(communityActive || compeActive);

        SetWebHelpListenerActive(infoActive || guildSkillActive);

        UI.UpdateTopBarVisible();
    }

    #endregion // Event Handler

    #region Tab Create & ViewGuildInfo

    /// <summary>
    /// The switch has no case for other positions, which leave tab visibility as it was. A
    /// guildless position forces the search tab. Exclusive mode then hides every tab and forces
    /// INFO_TAB, overriding the switch.
    /// </summary>
    public void ResetTab()
    {
        if (Player.Instance.GuildId > 0 && Player.Instance.GuildId == mGuildId)
        {
            mGuildInfoExclusive = false;
        }

        switch (mGuildPosition)
        {
            case GuildPosition.MASTER:
                Search.gameObject.SafeSetActive(false);
                AcceptWait.gameObject.SafeSetActive(false);
                Create.gameObject.SafeSetActive(false);
                Info.gameObject.SafeSetActive(true);
                Skill.gameObject.SafeSetActive(true);
                Waitjoin.gameObject.SafeSetActive(true);
                Competition.gameObject.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTLOCKTYPE_BATTLEFIELD) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);
                Community.gameObject.SafeSetActive(true);
                break;
            case GuildPosition.MEMBER:
                Search.gameObject.SafeSetActive(false);
                AcceptWait.gameObject.SafeSetActive(false);
                Create.gameObject.SafeSetActive(false);
                Info.gameObject.SafeSetActive(true);
                Skill.gameObject.SafeSetActive(true);
                Waitjoin.gameObject.SafeSetActive(false);
                Competition.gameObject.SafeSetActive(GContentLockHelper.GetContentsLockType(ContentsLock.CONTENTLOCKTYPE_BATTLEFIELD) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);
                Community.gameObject.SafeSetActive(true);
                break;
            case GuildPosition.GUILDPOSITION_NONE:
                Search.gameObject.SafeSetActive(true);
                AcceptWait.gameObject.SafeSetActive(true);
                Create.gameObject.SafeSetActive(true);
                Skill.gameObject.SafeSetActive(false);
                Info.gameObject.SafeSetActive(false);
                Waitjoin.gameObject.SafeSetActive(false);
                Competition.gameObject.SafeSetActive(false);
                Community.gameObject.SafeSetActive(false);
                Type = TabType.SEARCH_TAB;
                break;
        }

        if (mGuildInfoExclusive)
        {
            Search.gameObject.SafeSetActive(false);
            AcceptWait.gameObject.SafeSetActive(false);
            Create.gameObject.SafeSetActive(false);
            Info.gameObject.SafeSetActive(false);
            Skill.gameObject.SafeSetActive(false);
            Waitjoin.gameObject.SafeSetActive(false);
            Competition.gameObject.SafeSetActive(false);
            Community.gameObject.SafeSetActive(false);
            Type = TabType.INFO_TAB;
        }

        // For guild members, Info is moved first and Search last. Otherwise the order is reversed.
        // RepositionImmediately then lays out the grid in that sibling order.
        if ((mGuildPosition == GuildPosition.MASTER) || (mGuildPosition == GuildPosition.MEMBER))
        {
            Search.transform.SetAsLastSibling();
            Info.transform.SetAsFirstSibling();
        }
        else
        {
            Search.transform.SetAsFirstSibling();
            Info.transform.SetAsLastSibling();
        }
            
        Tabs.RepositionImmediately();
    }

    /// <summary>
    /// Only Info and Skill stay visible, with Info first. Tabs is reactivated here because
    /// SetViewGuildInfoTab is reached from both Initialize and ViewGuildInfo.
    /// </summary>
    public void SetViewGuildInfoTab()
    {
        Search.gameObject.SafeSetActive(false);
        AcceptWait.gameObject.SafeSetActive(false);
        Create.gameObject.SafeSetActive(false);
        Info.gameObject.SafeSetActive(true);
        Skill.gameObject.SafeSetActive(true);
        Waitjoin.gameObject.SafeSetActive(false);
        Competition.gameObject.SafeSetActive(false);
        Community.gameObject.SafeSetActive(false);

        Info.transform.SetAsFirstSibling();

        Tabs.gameObject.SafeSetActive(true);

        Tabs.RepositionImmediately();
    }

    /// <summary>
    /// guildInfo must be non-null because its GuildId is read directly. The method enters exclusive
    /// mode for the chosen guild and replaces the close action. Closing then clears exclusive mode,
    /// runs ResetTab and Initialize, and lands back on the search tab instead of popping the page.
    /// </summary>
    public void ViewGuildInfo(GuildInfo guildInfo, List<GuildMemberInfo> memberList)
    {
        mGuildInfoExclusive = true;
        mGuildInfo = guildInfo;
        mGuildId = guildInfo.GuildId;
        mMemberList = memberList;

        Type = TabType.INFO_TAB;
        OnChangeTab();

        GuildInfo.Initialize(guildInfo, memberList);
        SetViewGuildInfoTab();

        UpdateCloseCallBack(
            (GameObject go) =>
            {
                Type = TabType.SEARCH_TAB;
                mGuildInfoExclusive = false;

                ResetTab();
                Initialize();
            }
        );
    }

    /// <summary>
    /// Exclusive view with data already at hand. It also sets the title bar to the gradation label
    /// text, whereas TitleLabelInfo otherwise returns empty.
    /// </summary>
    public void ViewGuildInfoExclusive(GuildInfo guildInfo, List<GuildMemberInfo> memberList)
    {
        GuildInfo.Initialize(guildInfo, memberList);
        SetViewGuildInfoTab();
        UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.POPUP_TITLEBAR_GRADATION_LABEL, StringType.UI));
    }

    /// <summary>
    /// Same as the overload above, but the info panel loads the guild by id.
    /// </summary>
    public void ViewGuildInfoExclusive(long guildId)
    {
        GuildInfo.Initialize(guildId);
        SetViewGuildInfoTab();
        UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.POPUP_TITLEBAR_GRADATION_LABEL, StringType.UI));
    }

    #endregion // Tab Create & ViewGuildInfo

    #region Packet Handler

    /// <summary>
    /// The kick, join-accepted and master-change notifications each close the page and do not
    /// rebuild tabs in place.
    /// </summary>
    private void GuildKickedNotifyPacketHandler(PacketBase recvedPacket)
    {
        UI.PopAdditivePage(GetPageKind());
    }

    public void GuildJoinAcceptedNotifyPacketHandler(PacketBase recvedPacket)
    {
        UI.PopAdditivePage(GetPageKind());
    }

    public void GuildChangeMasterNotifyPacketIdHandler(PacketBase recvedPacket)
    {
        UI.PopAdditivePage(GetPageKind());
    }

    /// <summary>
    /// The answer bundles several results. Only the friend list data answer is acted on, and other
    /// packet ids in ResultList are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket pakcet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < pakcet.ResultList.Count; ++i)
        {
            PacketBase packet = pakcet.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_SendFriendListDataAnsPacketId:
                    SendFrienListDataAnsPacketHandler(packet);
                    break;
            }
        }
    }

    /// <summary>
    /// Skips the reload in exclusive mode, where the info panel already shows another guild's data.
    /// </summary>
    private void SendFrienListDataAnsPacketHandler(PacketBase recvedPacket)
    {
        if (mGuildInfoExclusive == false)
        {
            GuildInfo.Initialize(mGuildId);
        }
    }

    /// <summary>
    /// On success, mGuildInfo is refreshed from the info panel. On level-up, the cutscene receives
    /// the level and exp held in mGuildInfo together with the level and exp carried by the packet.
    /// A null panel result or a failed error code queues nothing.
    /// </summary>
    private void GuildDonateSkillAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildDonateSkillAnsPacket pakcet = recvedPacket as GCGuildDonateSkillAnsPacket;
        if (pakcet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            //스킬 공헌시 레벨업을 했다면 연출 처리 하기. 
            mGuildInfo = GuildInfo.GetGuildInfo;
            if (mGuildInfo == null)
            {
                return;
            }

            //레벨업 연출 처리.
            if (pakcet.GuildLevelUp == true)
            {
                CutSceneGuildLevelUp.CutSceneData cutSceneData = new CutSceneGuildLevelUp.CutSceneData(mGuildInfo.Emblem, mGuildInfo.GuildName, mGuildInfo.GuildLevel, mGuildInfo.GuildLevelExp, pakcet.GuildLevel, pakcet.GuildExp);
                cutSceneData.SetPriority(PriorityType.CUTSCENE_GUILD_LEVEL_UP);
                NotifyMgr.Instance.AddNotifyData(cutSceneData);
            }
        }
    }

    /// <summary>
    /// On success, rebuilds mGuildInfo with the server rank, intro, notice and skill value, and
    /// refills mMemberList. No panel is refreshed here; later community or competition clicks take
    /// the member-list path because mGuildInfo is now set. A failed answer leaves the cached data
    /// unchanged.
    /// </summary>
    private void GuildGetInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildGetInfoAnsPacket packet = recvedPacket as GCGuildGetInfoAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            GuildInfo guildInfo = new GuildInfo(packet.Info);
            guildInfo.SetGuildInfoServerData(packet.Rank, packet.GuildIntro, packet.GuildNotice, packet.SkillValue);
            mGuildInfo = guildInfo;

            mMemberList.Clear();
            // A null member list leaves mMemberList empty after the Clear above.
            if (packet.MemberList != null)
            {
                for (int i = 0; i < packet.MemberList.Count; ++i)
                {
                    mMemberList.Add(new GuildMemberInfo(packet.MemberList[i]));
                }
            }
        }
    }

    #endregion // Packet Handler
}
