/*
 * Runs the ranking page. It builds the tabs and sub tabs from the RankTabType enum and the
 * content-lock state, and it asks the game server for rank list pages and for the player's or the
 * player's guild's own rank. Answers are merged into a dictionary keyed by rank and shown as a
 * sorted list, and the player's own entry fills a separate panel. A one-second coroutine counts
 * down to the settlement windows. The normal order is SetPageData, then OnPreEnable, then
 * OnPostEnable (initialize and a forced OnChangeTab), and then OnChangeSubTab. OnChangeSubTab
 * resets the panel and requests page 0. Every server answer comes back through HandlePacket, which
 * routes each result by packet id. The handlers share RankTabType, RankSubTabType, NowSeason and
 * RankDic/RankList as the current view state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Client;
using M2Network;
using System;
using M2;
using RankUser = M2Client.RankUser;
using RankRobTarget = M2Client.RankRobTarget;

/// <summary>
/// Unity component for the ranking page. Public fields without NonSerialized hold scene references
/// set in the inspector, and the NonSerialized fields hold runtime state that SetPageData and the
/// tab handlers overwrite. Most of the UI reacts to the pair RankTabType/RankSubTabType, so any new
/// tab has to be added to every switch on those values: initialize, SetMyRankRewardInfo,
/// SetMyRankButton, SetRemainTime, SetTimeRefresh, RefreshPage and RefreshMyRank.
/// </summary>
public class PageRank : PageViewWithPageWindow
{
  /// <summary>
  /// Opening arguments passed to SetPageData. The parameterless form opens the rank-rob battle
  /// view. It differs from the component's own field defaults (COMBAT_POWER/ALL), which SetPageData
  /// replaces in any case.
  /// </summary>
  public class PageData : PageBaseData
  {
    public RankTabType RankTabType;
    public RankSubTabType RankSubTabType;
    /// <summary>
    /// When true, initialize builds only the tab named in RankTabType, so the tab strip holds at
    /// most that one tab.
    /// </summary>
    public bool OnlyOneRankTabView = false;
    /// <summary>
    /// When false, SetMyRankButton hides the content-entry buttons for TOWN_BATTLE, ABYSSALTOWER
    /// and WORLD_BOSS and the second guild-war button. Defence and guild-info buttons are not
    /// affected.
    /// </summary>
    public bool RankContentEnterView = true;
    public PageData() : base(UIPageKind.Page_Rank)
    {
      RankTabType = RankTabType.RANK_ROB;
      RankSubTabType = RankSubTabType.RANK_ROB_BATTLE;
      OnlyOneRankTabView = false;
      RankContentEnterView = true;
    }
    public PageData(RankTabType rankTabType, RankSubTabType rankSubTabType, bool onlyOneRankTabView = false, bool rankContentEnterView = true) : base(UIPageKind.Page_Rank)
    {
      RankTabType = rankTabType;
      RankSubTabType = rankSubTabType;
      OnlyOneRankTabView = onlyOneRankTabView;
      RankContentEnterView = rankContentEnterView;
    }
  }

  [NonSerialized]
  public RankTabType RankTabType = RankTabType.COMBAT_POWER;
  [NonSerialized]
  public RankSubTabType RankSubTabType = RankSubTabType.ALL;
  [NonSerialized]
  public bool OnlyOneRankTabView = false;
  /// <summary>
  /// Unlike the fields around it, this one is serialized, but SetPageData overwrites it on every
  /// open.
  /// </summary>
  public bool RankContentEnterView = true;

  /// <summary>
  /// Tab strip for the top-level tabs. This component only re-sorts it after initialize and resets
  /// its children when the tab changes.
  /// </summary>
  public UIRecyclingContent RankTabTypeRecyclingContent;
  /// <summary>
  /// Built tabs in the order the enum list returns them. It is rebuilt from scratch by initialize.
  /// </summary>
  public List<RankTabType> RankTabTypeList = new List<RankTabType>();
  /// <summary>
  /// Maps each built tab to its ordered sub tabs. A missing key means the tab is locked or filtered
  /// out. The list order decides which RankSubTabs slot shows each sub tab, and element 0 is the
  /// fallback sub tab.
  /// </summary>
  public Dictionary<RankTabType, List<RankSubTabType>> RankTabSubTabDic = new Dictionary<RankTabType, List<RankSubTabType>>();
  /// <summary>
  /// Fixed sub tab slots. The first list.Count slots are shown for the current tab and the rest are
  /// hidden.
  /// </summary>
  public UITab[] RankSubTabs;

  /// <summary>
  /// Scrolling view of RankList. ResetChild is called after the data changes so the view rebuilds
  /// from the new list.
  /// </summary>
  public UIRecyclingContent RankContent;
  [NonSerialized]
  public List<IRankData> RankList = new List<IRankData>();
  [NonSerialized]
  public Dictionary<M2Int, IRankData> RankDic = new Dictionary<M2Int, IRankData>();

  // Label
  public UILabel MyRank;
  public UILabel MyName;
  public UILabel MyGuildName;
  public GameObject MyRankEmptyRoot;
  public UILabel MyRankEmptyTitle;
  public UILabel MyRankEmptyDesc;
  public UIPoint MyRankPoint;
  public GameObject MyEtcPointRoot;
  public UILabel MyEtcPointTitle;
  public UILabel MyEtcPointCount;
  public GameObject MyEtcIconPointRoot;
  [NonSerialized]
  public Vector3 MyEtcIconPointOriginPos = new Vector3(-6f, -33f, 0f);
  public UILabel MyEtcIconPointCount;
  public GameObject MyTierRoot;
  public UILabel MyTierLabel;
  public GameObject MyGuildWarTierRoot;
  public UILabel MyGuildWarTierLabel;

  // BotttomRightRoot
  public GameObject RankRewardRoot;
  public UIEventListener RankRewardListener;
  public UILabel AccountTimeTitleLabel_Top;
  public UILabel AccountTimeLabel_Top;
  public UILabel AccountTimeTitleLabel_Center;
  public UILabel AccountTimeLabel_Center;
  public UILabel AccountTimeTitleLabel_Bottom;
  public UILabel AccountTimeLabel_Bottom;

  public GameObject RankRewardSideButtonsRoot;
  public UIEventListener RankRewardSideListener_1;
  public UILabel RankRewardSideListenerLabel_1;
  public UIEventListener RankRewardSideListener_2;
  public UILabel RankRewardSideListenerLabel_2;

  public GameObject RankNotRewardButtonsRoot;
  public UIEventListener RankNotRewardListener_1;
  public UILabel RankNotRewardListenerLabel_1;
  public UIEventListener RankNotRewardListener_2;
  public UILabel RankNotRewardListenerLabel_2;
  public UIEventListener RankNotRewardListener_3;
  public UILabel RankNotRewardListenerLabel_3;

  /// <summary>
  /// Season toggle, shown only for COMPETITION, WORLD_BOSS and BATTLE_FIELD. Clicking flips
  /// NowSeason and reloads the list.
  /// </summary>
  public UIEventListener SeasonListener;
  public UILabel SeasonListenerLabel;
  /// <summary>
  /// Paid refresh of the rank-rob target list, shown only on the RANK_ROB_BATTLE sub tab.
  /// SetTimeRefresh enables or disables it every second.
  /// </summary>
  public UIEventListener ListRefreshListener;
  public UILabel ListRefreshTimeLabel;

  // noInfoRoot
  public UILabel NoRankInfo;

  // Connecting
  public GameObject Connecting;
  [NonSerialized]
  public bool IsRequesetRank = false;
  [NonSerialized]
  public bool NowSeason;

  /// <summary>
  /// Seconds the spinner has been visible, counted in unscaled time by Update and compared against
  /// mConnectingEndTime. CheckCalculatingRank sets the starting value.
  /// </summary>
  protected float mConnectingTime;
  protected float mConnectingEndTime;

  /// <summary>
  /// True from sending a target-list request until a successful answer. While it is set,
  /// SetTimeRefresh skips the automatic refetch, so the request is not resent every second.
  /// </summary>
  bool ListRefreshDuring = false;

  [NonSerialized]
  public int MyRankCount = 0;
  [NonSerialized]
  public bool MyRankEmpty = true;

  /// <summary>
  /// Time of the last paging request, used by RequestRankData to space requests at least one second
  /// apart.
  /// </summary>
  private DateTime mLastRequestTime;
  #region UnityEvent
  /// <summary>
  /// Runs once when the component is created. It registers the packet handler and binds the three
  /// buttons whose behaviour does not depend on the tab; the per-tab buttons are rebound in
  /// SetMyRankButton.
  /// </summary>
  private void Awake()
  {
    // Registers with this component as owner. When that answer arrives,
    // RealtimeMatchCreatePartyRoomAnsPacketHandler opens the party-setting page.
    PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RealtimeMatchCreatePartyRoomAnsPacketId, RealtimeMatchCreatePartyRoomAnsPacketHandler);

    RankRewardListener.onClick = OnClickRankReward;
    SeasonListener.onClick = OnClickRankSeason;
    ListRefreshListener.onClick = OnClickListRefresh;
  }

  void OnEnable()
  {
    mLastRequestTime = TimeUtil.GetCurrentDateTime();
  }

  /// <summary>
  /// Each frame, this does two things: it lets a pending paging request go out once the throttle
  /// allows, and it times out the loading spinner.
  /// </summary>
  void Update()
  {
    if (IsRequesetRank)
    {
      RequestRankData();
    }

    if (Connecting.activeSelf)
    {
      mConnectingTime += Time.unscaledDeltaTime;

      // Uses unscaled time so that a paused or slowed timeScale does not stall the loading
      // timeout.
      if (mConnectingTime > mConnectingEndTime)
      {
        mConnectingTime = 0f;
        Connecting.SetActive(false);

        // After the timeout, the spinner gives way to the no-data text, and SetNoRankInfo chooses
        // its wording from the current tab.
        SetNoRankInfo(true);
      }
    }
  }
  #endregion UnityEvent

  #region Initialize
  /// <summary>
  /// Clears only the data. The list view keeps its old rows until RankContent.ResetChild runs,
  /// which SetRankList and SetTimeRefresh both do.
  /// </summary>
  public void ResetRankList()
  {
    RankList.Clear();
    RankDic.Clear();
  }

  /// <summary>
  /// Hides both the spinner and the no-data text before initialize runs, so no state from the
  /// previous visit shows while the new data loads.
  /// </summary>
  public void PreInitialize()
  {
    Connecting.SetActive(false);
    SetNoRankInfo(false);
  }

  /// <summary>
  /// Settlement window bounds in server-local time. Only RANK_ROB sets the day window, and only on
  /// Monday to Saturday. DateTime.MinValue in a bound means there is no such window, and
  /// SetRemainTime resets all four bounds to it first.
  /// </summary>
  private DateTime mDayAccountBeginTime = DateTime.MinValue;
  private DateTime mWeeklyAccountBeginTime = DateTime.MinValue;

  private DateTime mDayAccountEndTime = DateTime.MinValue;
  private DateTime mWeeklyAccountEndTime = DateTime.MinValue;

  /// <summary>
  /// Rebuilds the tab list and the sub tab map on each open, querying the content locks again each
  /// time, so a content unlocked since the last visit shows up on the next one. Enum values with no
  /// case in the switch are never added, and this method does not select a tab; OnPostEnable does
  /// that right after.
  /// </summary>
  public void initialize()
  {
    RankTabSubTabDic.Clear();
    RankTabTypeList.Clear();

    UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.POPUP_TITLE_RANKING));

    // The order of this list becomes the order of RankTabTypeList.
    List<RankTabType> list = M2Util.GetListToEnum<RankTabType>();

    for (int i = 0; i < list.Count; ++i)
    {
      // With OnlyOneRankTabView set, only the requested tab is built. If that tab is locked, the
      // dictionary stays empty and OnChangeTab does nothing.
      if (OnlyOneRankTabView)
      {
        if (list[i] != RankTabType)
        {
          continue;
        }
      }

      RankTabType rankTabType = list[i];

      switch (rankTabType)
      {
        case RankTabType.RANK_ROB:
          {
            // Any lock state other than LOCK counts as available.
            if (GContentLockHelper.GetContentsLockType(ContentsLock.ASYNC_RANK_ROB) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            {
              RankTabTypeList.Add(RankTabType.RANK_ROB);

              RankTabSubTabDic.Add(RankTabType.RANK_ROB, new List<RankSubTabType>());
              RankTabSubTabDic[RankTabType.RANK_ROB].Add(RankSubTabType.RANK_ROB_BATTLE);
              RankTabSubTabDic[RankTabType.RANK_ROB].Add(RankSubTabType.RANK_ROB_RANK);
            }
          }
          break;
        case RankTabType.COMPETITION:
          {
            // Despite their names, these flags are true when the mode is unlocked.
            bool OneVsOneLock = (GContentLockHelper.GetContentsLockType(ContentsLock.PVP_1VS1_MATCH) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);
            bool ThreeVsThreeLock = (GContentLockHelper.GetContentsLockType(ContentsLock.PVP_3VS3_MATCH) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK);

            // The tab appears if either mode is unlocked, and its sub tabs include only the
            // unlocked modes.
            if (OneVsOneLock || ThreeVsThreeLock)
            {
              RankTabTypeList.Add(RankTabType.COMPETITION);

              RankTabSubTabDic.Add(RankTabType.COMPETITION, new List<RankSubTabType>());

              if (OneVsOneLock)
              {
                RankTabSubTabDic[RankTabType.COMPETITION].Add(RankSubTabType.PVP_1VS1);
              }
              if (ThreeVsThreeLock)
              {
                RankTabSubTabDic[RankTabType.COMPETITION].Add(RankSubTabType.PVP_3VS3);
              }
            }
          }
          break;
        case RankTabType.TOWN_BATTLE:
        case RankTabType.GUILD:
        case RankTabType.COMBAT_POWER:
          {
            // These three tabs have no lock check. They are left out only when OnlyOneRankTabView
            // filters them.
            RankTabTypeList.Add(list[i]);

            RankTabSubTabDic.Add(list[i], new List<RankSubTabType>());
            RankTabSubTabDic[list[i]].Add(RankSubTabType.ALL);
          }
          break;
        case RankTabType.ABYSSALTOWER:
          // Added only when the property is false.
          if (!SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_ABYSSAL_RANK))
          {
            RankTabTypeList.Add(list[i]);

            RankTabSubTabDic.Add(list[i], new List<RankSubTabType>());
            RankTabSubTabDic[list[i]].Add(RankSubTabType.ALL);
          }
          break;
        case RankTabType.WORLD_BOSS:
          {
            if (GContentLockHelper.GetContentsLockType(ContentsLock.WORLD_BOSS) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            {
              RankTabTypeList.Add(RankTabType.WORLD_BOSS);

              RankTabSubTabDic.Add(RankTabType.WORLD_BOSS, new List<RankSubTabType>());
              RankTabSubTabDic[RankTabType.WORLD_BOSS].Add(RankSubTabType.INDIVIDUAL);
              RankTabSubTabDic[RankTabType.WORLD_BOSS].Add(RankSubTabType.GUILD);
            }
          }
          break;
        case RankTabType.BATTLE_FIELD:
          {
            if (GContentLockHelper.GetContentsLockType(ContentsLock.BATTLEFIELD_RANK) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            {
              RankTabTypeList.Add(RankTabType.BATTLE_FIELD);

              RankTabSubTabDic.Add(RankTabType.BATTLE_FIELD, new List<RankSubTabType>());
              RankTabSubTabDic[RankTabType.BATTLE_FIELD].Add(RankSubTabType.BATTLEFIELD_STAGE1);
              RankTabSubTabDic[RankTabType.BATTLE_FIELD].Add(RankSubTabType.BATTLEFIELD_STAGE2);
              RankTabSubTabDic[RankTabType.BATTLE_FIELD].Add(RankSubTabType.BATTLEFIELD_STAGE3);
              RankTabSubTabDic[RankTabType.BATTLE_FIELD].Add(RankSubTabType.BATTLEFIELD_STAGE4);
              RankTabSubTabDic[RankTabType.BATTLE_FIELD].Add(RankSubTabType.BATTLEFIELD_STAGE5);
              RankTabSubTabDic[RankTabType.BATTLE_FIELD].Add(RankSubTabType.BATTLEFIELD_STAGE6);
              RankTabSubTabDic[RankTabType.BATTLE_FIELD].Add(RankSubTabType.BATTLEFIELD_STAGE7);
            }
          }
          break;
        case RankTabType.GUILD_WAR:
          {
            if (GContentLockHelper.GetContentsLockType(ContentsLock.GUILD_WAR) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK)
            {
              RankTabTypeList.Add(RankTabType.GUILD_WAR);

              RankTabSubTabDic.Add(RankTabType.GUILD_WAR, new List<RankSubTabType>());
              RankTabSubTabDic[RankTabType.GUILD_WAR].Add(RankSubTabType.CELESTIAL);
              RankTabSubTabDic[RankTabType.GUILD_WAR].Add(RankSubTabType.DEMONIC);
            }
          }
          break;
      }
    }

    initializeTab();
  }

  /// <summary>
  /// Re-sorts the tab strip after initialize has rebuilt the tab list.
  /// </summary>
  public void initializeTab()
  {
    RankTabTypeRecyclingContent.SortAlphabetically();
  }

  /// <summary>
  /// Switches the top-level tab. It returns early when the tab was not built or is already current,
  /// unless force is set. It rebuilds the sub tab slots and then forces a sub tab change using the
  /// previous sub tab value. For example, going from COMPETITION/PVP_3VS3 to GUILD passes PVP_3VS3,
  /// which GUILD lacks, so OnChangeSubTab falls back to ALL.
  /// </summary>
  public void OnChangeTab(RankTabType rankTab, bool force = false)
  {
    if (!RankTabSubTabDic.ContainsKey(rankTab))
    {
      return;
    }

    if (RankTabType == rankTab && !force)
    {
      return;
    }

    RankTabType = rankTab;
    RankTabTypeRecyclingContent.ResetChild();

    initializeSubTab();
    OnChangeSubTab(RankSubTabType, true);
  }

  /// <summary>
  /// Lays out the sub tab slots for RankTabType: labels, visibility and click handlers. RankTabType
  /// must have an entry in RankTabSubTabDic, which OnChangeTab checks before calling here.
  /// </summary>
  public void initializeSubTab()
  {
    List<RankSubTabType> list = RankTabSubTabDic[RankTabType];

    for (int i = 0; i < RankSubTabs.Length; ++i)
    {
      // Extra tab slots beyond the sub tab count are hidden. Slots are never added, so there can
      // be no more sub tabs than RankSubTabs.
      if (list.Count <= i)
      {
        RankSubTabs[i].SafeSetActive(false);
        continue;
      }

      {
        RankSubTabType rankSubTabType = list[i];

        RankSubTabs[i].SafeSetActive(true);
        // The text comes from GetSubTabLabelText. For battlefield stages it comes from stage data,
        // so it can be empty even though the slot is shown.
        RankSubTabs[i].Label = GetSubTabLabelText(list[i]);
        // The delegate captures rankSubTabType, a per-iteration copy, so each tab reports its own
        // sub tab. Capturing i would not work.
        RankSubTabs[i].EventListener.onClick = delegate (GameObject obj)
        {
          OnChangeSubTab(rankSubTabType);
        };
      }
    }
  }

  /// <summary>
  /// Returns the localized label for a sub tab. RANK_ROB_RANK shares ALL's label, and any value
  /// without a case gives an empty string.
  /// </summary>
  string GetSubTabLabelText(RankSubTabType rankSubTab)
  {
    switch (rankSubTab)
    {
      case RankSubTabType.ALL:
      case RankSubTabType.RANK_ROB_RANK:
        return M2Util.OutputString(M2StrID.RANK_SUB_TAB_ALL);
      case RankSubTabType.RANK_ROB_BATTLE:
        return M2Util.OutputString(M2StrID.RANK_SUB_TAB_RANK_ROB_BATTLE);
      case RankSubTabType.PVP_1VS1:
        return M2Util.OutputString(M2StrID.RANK_SUB_TAB_COMPETITION_PVP_1VS1);
      case RankSubTabType.PVP_3VS3:
        return M2Util.OutputString(M2StrID.RANK_SUB_TAB_COMPETITION_PVP_3VS3);
      case RankSubTabType.INDIVIDUAL:
        return M2Util.OutputString(M2StrID.RANK_GROUP_SUB_TAB_INDIVIDUAL);
      case RankSubTabType.GUILD:
        return M2Util.OutputString(M2StrID.RANK_GROUP_SUB_TAB_GUILD);
      case RankSubTabType.BATTLEFIELD_STAGE1:
      case RankSubTabType.BATTLEFIELD_STAGE2:
      case RankSubTabType.BATTLEFIELD_STAGE3:
      case RankSubTabType.BATTLEFIELD_STAGE4:
      case RankSubTabType.BATTLEFIELD_STAGE5:
      case RankSubTabType.BATTLEFIELD_STAGE6:
      case RankSubTabType.BATTLEFIELD_STAGE7:
        List<Spot_Data> spotlist;
        // The sub tab's enum value is used as the spot index. Reordering RankSubTabType would
        // change which spot is looked up.
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, (int)rankSubTab, out spotlist))
        {
          // The first spot in the returned list supplies the stage name.
          return M2Util.OutputString(spotlist[0].STRING, StringType.NORMAL, true);
        }
        else
        {
          // When no open spot is found, the slot stays visible with a blank label.
          return string.Empty;
        }
      case RankSubTabType.CELESTIAL:
        return M2Util.OutputString(M2StrID.RANK_TRIBE_SUB_TAB_CELESTIAL);
      case RankSubTabType.DEMONIC:
        return M2Util.OutputString(M2StrID.RANK_TRIBE_SUB_TAB_DEMONIC);
    }
    return string.Empty;
  }

  /// <summary>
  /// Main refresh entry for a view. It resolves the sub tab, updates the slot toggles, resets the
  /// player panel and the reward area, clears the list, shows the placeholder text and requests
  /// page 0. An unchanged sub tab is skipped unless force is set, which OnChangeTab always passes.
  /// </summary>
  public void OnChangeSubTab(RankSubTabType rankSubTab, bool force = false)
  {
    // This indexer throws if RankTabType has no entry. OnChangeTab checks for that first, but
    // direct callers must make sure the entry exists.
    if (RankTabSubTabDic[RankTabType].Count <= 0)
    {
      return;
    }

    // An unknown sub tab falls back to the first sub tab of the current tab. This lets OnChangeTab
    // keep the previous sub tab value across tabs.
    if (!RankTabSubTabDic[RankTabType].Contains(rankSubTab))
    {
      rankSubTab = RankTabSubTabDic[RankTabType][0];
    }

    if (RankSubTabType == rankSubTab && !force)
    {
      return;
    }

    RankSubTabType = rankSubTab;
    List<RankSubTabType> list = RankTabSubTabDic[RankTabType];
    for (int i = 0; i < RankSubTabs.Length; ++i)
    {
      if (!RankSubTabs[i].gameObject.activeSelf)
      {
        continue;
      }
      // This relies on the active tabs being the first list.Count entries, as initializeSubTab
      // sets them up. Index i must stay below list.Count.
      RankSubTabs[i].Value = (RankSubTabType == list[i]);
    }

    // The order matters here: ClearMyRankUI sets NowSeason to true before SetMyRankEmpty and
    // SetMyRankRewardInfo read it.
    ClearMyRankUI();

    SetMyRankEmpty();
    SetMyRankRewardInfo();

    ResetRankList();
    // The placeholder shows until an answer arrives; SetRankList or an empty answer then goes
    // through CheckCalculatingRank.
    SetNoRankInfo(true);

    RankContent.SortAlphabetically();
    // Page 0 clears the list and also asks for the player's own rank.
    RefreshPage(0);

    M2.UI.UpdateTopBarVisible();
  }

  /// <summary>
  /// Hides every optional part of the player panel and the reward area. It also resets
  /// ListRefreshDuring and NowSeason, so each sub tab starts on the current season with automatic
  /// refetching allowed. MyRankEmptyRoot is left alone here because SetMyRankEmpty, which
  /// OnChangeSubTab calls next, shows it.
  /// </summary>
  public void ClearMyRankUI()
  {
    ListRefreshDuring = false;
    NowSeason = true;

    MyRankPoint.SafeSetActive(false);

    MyEtcPointRoot.SafeSetActive(false);

    MyEtcIconPointRoot.SafeSetActive(false);
    MyEtcIconPointRoot.gameObject.transform.localPosition = MyEtcIconPointOriginPos;

    MyTierRoot.SafeSetActive(false);
    MyGuildWarTierRoot.SafeSetActive(false);

    RankRewardRoot.SafeSetActive(false);

    RankRewardSideButtonsRoot.SafeSetActive(false);
    RankNotRewardButtonsRoot.SafeSetActive(false);

    SeasonListener.SafeSetActive(false);
    ListRefreshListener.SafeSetActive(false);

    MyRank.SafeSetActive(false);
    MyName.SafeSetActive(false);
    MyGuildName.SafeSetActive(false);
  }

  /// <summary>
  /// Switches the panel from the empty placeholder to the player's entry and rebinds the tab's
  /// buttons. Callers then fill in the rank and points; each own-rank handler calls SetMyRank right
  /// after this.
  /// </summary>
  public void SetMyDefaultRankInfo()
  {
    MyRankEmpty = false;

    MyRankEmptyRoot.SafeSetActive(false);
    MyName.SafeSetActive(true);
    MyGuildName.SafeSetActive(true);

    MyName.text = Player.Instance.Name;

    // A guild name that fails this check gets an empty second line instead of the formatted guild
    // text.
    if (!Player.Instance.GuildName.IsNullOrEmtpyOrZero())
    {
      MyGuildName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, Player.Instance.GuildName);
    }
    else
    {
      MyGuildName.text = string.Empty;
    }

    SetMyRankButton();
  }

  /// <summary>
  /// Shows a two-line rank label, "my rank" and then either the placing or the outside-ranking
  /// text. Example: rank 2 shows the placing with a gradient, rank 7 the placing without one, and
  /// rank 0 the outside-ranking text.
  /// </summary>
  public void SetMyRank(int rank)
  {
    MyRankCount = rank;

    MyRank.SafeSetActive(true);

    // Only ranks 1 and 2 get the gradient. Zero and negative ranks fall into the "outside ranking"
    // text.
    MyRank.applyGradient = ((rank > 0 && rank <= 2) ? true : false);

    // Together these conditions are the same as rank <= 0.
    if (rank <= -1 || rank == 0)
    {
      MyRank.text = string.Format("{0}\n{1}", M2Util.OutputString(M2StrID.COMMON_TEXT_MYRANK), M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE));
    }
    else
    {
      MyRank.text = string.Format("{0}\n{1}", M2Util.OutputString(M2StrID.COMMON_TEXT_MYRANK), M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, rank));
    }
  }

  /// <summary>
  /// Shows the empty placeholder and picks its title and description by tab, starting from the
  /// general texts and overriding them for guild-based tabs. It hides both button roots, so the
  /// side buttons come back only when an own-rank answer reaches SetMyDefaultRankInfo. It does not
  /// touch the reward root or the season button.
  /// </summary>
  public void SetMyRankEmpty()
  {
    MyRankEmpty = true;

    MyRankPoint.SafeSetActive(false);

    MyEtcPointRoot.SafeSetActive(false);

    MyEtcIconPointRoot.SafeSetActive(false);
    MyEtcIconPointRoot.gameObject.transform.localPosition = MyEtcIconPointOriginPos;

    MyTierRoot.SafeSetActive(false);
    MyGuildWarTierRoot.SafeSetActive(false);

    RankNotRewardButtonsRoot.SafeSetActive(false);
    RankRewardSideButtonsRoot.SafeSetActive(false);

    MyRank.SafeSetActive(false);
    MyName.SafeSetActive(false);
    MyGuildName.SafeSetActive(false);

    MyRankEmptyRoot.SafeSetActive(true);

    MyRankEmptyTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_TITLE);
    MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_INFO);

    if (RankTabType == RankTabType.GUILD)
    {
      MyRankEmptyTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_TITLE);

      // A positive GuildId selects the in-guild-but-unranked text. Zero or less selects the plain
      // guild text.
      if (Player.Instance.GuildId > 0L)
        MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO_NO_RANK);
      else MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO);
    }
    else if (RankTabType == RankTabType.ABYSSALTOWER)
    {
      MyRankEmptyTitle.text = M2Util.OutputString(M2StrID.RANK_ABYSSALTOWER_NONEINFO_TITLE);
      MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.RANK_ABYSSALTOWER_NONEINFO);
    }
    else if (RankTabType == RankTabType.COMPETITION
            || RankTabType == RankTabType.WORLD_BOSS
            || RankTabType == RankTabType.BATTLE_FIELD)
    {
      // For these tabs, the current season keeps the general texts set above. Only the previous
      // season switches to the last-week texts, or to the guild texts on a GUILD sub tab.
      if (!NowSeason)
      {
        if (RankSubTabType == RankSubTabType.GUILD)
        {
          MyRankEmptyTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_TITLE);

          if (Player.Instance.GuildId > 0L)
            MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO_NO_RANK);
          else MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO);
        }
        else
        {
          MyRankEmptyTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_LASTWEEK_RANKINFO);

          MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_LASTWEEK_NONEINFO);
        }
      }
    }
    else if (RankTabType == RankTabType.GUILD_WAR)
    {
      MyRankEmptyTitle.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_TITLE);

      if (Player.Instance.GuildId > 0L)
        MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO_NO_RANK);
      else MyRankEmptyDesc.text = M2Util.OutputString(M2StrID.PAGE_RANKING_NONE_MYGUILD_INFO);
    }
  }

  /// <summary>
  /// Rebuilds the lower-right area: countdown labels, the refresh and season buttons, and the
  /// reward root. It then restarts the countdown coroutine. Tabs with no case here, such as
  /// GUILD_WAR, keep the initial true, so their reward area shows and the countdown runs. When no
  /// coroutine is started, one left from an earlier tab keeps ticking, but SetTimeRefresh does
  /// nothing for GUILD and COMBAT_POWER.
  /// </summary>
  public void SetMyRankRewardInfo()
  {
    bool rankRewardRoot = true;
    bool isNoCalculateRank = true;

    // SetRemainTime also shows ListRefreshListener for RANK_ROB. The next line hides it again, so
    // only the RANK_ROB case below decides whether it stays visible.
    SetRemainTime();

    ListRefreshListener.SafeSetActive(false);
    SeasonListener.SafeSetActive(false);

    switch (RankTabType)
    {
      case RankTabType.RANK_ROB:
        {
          rankRewardRoot = true;

          // Looks up the stage configured for rank rob. Until its REQUIRE_STAGE is cleared, the
          // refresh button stays hidden and isNoCalculateRank turns false, so no countdown starts.
          Stage_Data stage_Data = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);

          if (Player.Instance.IsClearStageShowDialog(stage_Data.REQUIRE_STAGE, false))
          {
            ListRefreshListener.SafeSetActive(RankSubTabType == RankSubTabType.RANK_ROB_BATTLE);
            // Refresh is disabled when the player is rank 1 or cannot currently enter.
            GUIHelper.UpdateButtonEnable(ListRefreshListener, !(MyRankCount == 1 ? true : !Player.Instance.IsRankRobEnterEnable()));
          }
          else
          {
            isNoCalculateRank = false;
          }
        }
        break;
      case RankTabType.COMPETITION:
        {
          rankRewardRoot = true;

          SeasonListener.SafeSetActive(true);

          SeasonListenerLabel.text = (NowSeason ? M2Util.OutputString(M2StrID.RANK_LEAGUE_LAST_WEEK) : M2Util.OutputString(M2StrID.RANK_LEAGUE_NOW_WEEK));
        }
        break;
      case RankTabType.TOWN_BATTLE:
        {
          rankRewardRoot = true;
        }
        break;
      case RankTabType.ABYSSALTOWER:
        {
          rankRewardRoot = true;
				}
				break;
      case RankTabType.WORLD_BOSS:
        {
          rankRewardRoot = true;

          SeasonListener.SafeSetActive(true);

          SeasonListenerLabel.text = (NowSeason ? M2Util.OutputString(M2StrID.RANK_LEAGUE_LAST_WEEK) : M2Util.OutputString(M2StrID.RANK_LEAGUE_NOW_WEEK));
        }
        break;
      case RankTabType.BATTLE_FIELD:
        {
          rankRewardRoot = true;

          SeasonListener.SafeSetActive(true);

          SeasonListenerLabel.text = (NowSeason ? M2Util.OutputString(M2StrID.RANK_LEAGUE_LAST_WEEK) : M2Util.OutputString(M2StrID.RANK_LEAGUE_NOW_WEEK));
        }
        break;
      case RankTabType.GUILD:
        {
          rankRewardRoot = false;
        }
        break;
      case RankTabType.COMBAT_POWER:
        {
          rankRewardRoot = false;
        }
        break;
    }

    // Visibility depends only on the tab, even when the rank-rob stage gate has stopped the
    // countdown.
    RankRewardRoot.SafeSetActive(rankRewardRoot);

    if (rankRewardRoot && isNoCalculateRank)
    {
      // Stops any countdown coroutine left from the previous tab before starting a new one, so
      // only one runs at a time.
      this.StopAllCoroutines();
      this.StartCoroutine(Co_TimeRefresh());
    }
  }

  /// <summary>
  /// Binds the tab's action buttons. GUILD uses the three-button row. Every other tab uses the side
  /// row, with both side buttons hidden first and then enabled case by case, so BATTLE_FIELD and
  /// COMBAT_POWER end up with an empty side row. Assigning onClick replaces any handler left from
  /// the previous tab.
  /// </summary>
  public void SetMyRankButton()
  {
    if (RankTabType == RankTabType.GUILD)
    {
      RankRewardSideButtonsRoot.SafeSetActive(false);

      RankNotRewardButtonsRoot.SafeSetActive(true);
      RankNotRewardListener_1.SafeSetActive(true);
      RankNotRewardListenerLabel_1.text = M2Util.OutputString(M2StrID.TOWN_CHARACTER_LABEL);
      RankNotRewardListener_1.onClick = OnClickCharacter;

      RankNotRewardListener_2.SafeSetActive(true);
      RankNotRewardListenerLabel_2.text = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_GUILD);
      RankNotRewardListener_2.onClick = OnClickGuild;

      RankNotRewardListener_3.SafeSetActive(true);
      RankNotRewardListenerLabel_3.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_DEFENSE);
      RankNotRewardListener_3.onClick = OnClickDefense;
    }
    else
    {
      RankNotRewardButtonsRoot.SafeSetActive(false);

      RankRewardSideButtonsRoot.SafeSetActive(true);
      RankRewardSideListener_1.SafeSetActive(false);
      RankRewardSideListener_2.SafeSetActive(false);

      switch (RankTabType)
      {
        case RankTabType.RANK_ROB:
          {
            RankRewardSideListener_1.SafeSetActive(true);
            RankRewardSideListenerLabel_1.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_DEFENSE);
            RankRewardSideListener_1.onClick = OnClickDefense;
          }
          break;
        case RankTabType.COMPETITION:
          {
            RankRewardSideListener_1.SafeSetActive(true);
            RankRewardSideListenerLabel_1.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ENTER);
            RankRewardSideListener_1.onClick = OnClickCompetition;

            RankRewardSideListener_2.SafeSetActive(true);
            RankRewardSideListenerLabel_2.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_DEFENSE);
            RankRewardSideListener_2.onClick = OnClickDefense;
          }
          break;
        case RankTabType.TOWN_BATTLE:
          {
            // The entry button follows RankContentEnterView, but the defence button below is
            // always shown.
            RankRewardSideListener_1.SafeSetActive(RankContentEnterView);
            RankRewardSideListenerLabel_1.text = M2Util.OutputString(M2StrID.RANK_SUB_TAB_BOTTOM_RIGHT_RANK_ROB_ENTER);
            RankRewardSideListener_1.onClick = OnClickTownBattle;

            RankRewardSideListener_2.SafeSetActive(true);
            RankRewardSideListenerLabel_2.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_DEFENSE);
            RankRewardSideListener_2.onClick = OnClickTownDefense;
          }
          break;
        case RankTabType.ABYSSALTOWER:
          {
            RankRewardSideListener_1.SafeSetActive(RankContentEnterView);
            RankRewardSideListenerLabel_1.text = M2Util.OutputString(M2StrID.WORLD_CONTENT_LABEL);
            RankRewardSideListener_1.onClick = OnClickEnterAbyssalTower;
					}
					break;
        case RankTabType.WORLD_BOSS:
          {
            RankRewardSideListener_1.SafeSetActive(RankContentEnterView);
            RankRewardSideListenerLabel_1.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ENTER);
            RankRewardSideListener_1.onClick = OnClickWorldBoss;
          }
          break;
        case RankTabType.GUILD_WAR:
          RankRewardSideListener_1.SafeSetActive(true);
          RankRewardSideListenerLabel_1.text = M2Util.OutputString(M2StrID.GUILD_INFO_LABEL);
          RankRewardSideListener_1.onClick = OnClickMyGuildInfo;

          RankRewardSideListener_2.SafeSetActive(RankContentEnterView);
          RankRewardSideListenerLabel_2.text = M2Util.OutputString(M2StrID.WORLD_CONTENT_LABEL);
          RankRewardSideListener_2.onClick = OnClickGuildWarEnter;
          break;
      }
    }
  }

  /// <summary>
  /// Computes the settlement windows in server-local time and chooses between the two-label layout
  /// (top and bottom) and the single center label. All bounds are reset to MinValue first, so
  /// windows from the previous tab do not leak into IsRankAccount or IsRankAccountOver.
  /// </summary>
  public void SetRemainTime()
  {
    AccountTimeTitleLabel_Top.SafeSetActive(false);
    AccountTimeLabel_Top.SafeSetActive(false);
    AccountTimeTitleLabel_Bottom.SafeSetActive(false);
    AccountTimeLabel_Bottom.SafeSetActive(false);
    AccountTimeTitleLabel_Center.SafeSetActive(false);
    AccountTimeLabel_Center.SafeSetActive(false);

    mDayAccountBeginTime = DateTime.MinValue;
    mDayAccountEndTime = DateTime.MinValue;
    mWeeklyAccountBeginTime = DateTime.MinValue;
    mWeeklyAccountEndTime = DateTime.MinValue;

    switch (RankTabType)
    {
      case RankTabType.RANK_ROB:
        {
          Stage_Data stage_Data = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);

          // Returning here leaves every label hidden and every bound at MinValue. With an end
          // bound of MinValue, IsRankAccount is false for any later time.
          if (!Player.Instance.IsClearStageShowDialog(stage_Data.REQUIRE_STAGE, false))
          {
            return;
          }

          // 계산 시간 정보 처리
          DateTime nowTime = TimeUtil.GetCurrentServerLocalDateTime();

          if (nowTime.DayOfWeek != DayOfWeek.Sunday)
          {
            // Daily window from 23:00 to 24:00 of the current day, Monday to Saturday. Example: on
            // Tuesday at 15:00 it is Tuesday 23:00 to Wednesday 00:00.
            mDayAccountBeginTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 23, 0, 0);
            mDayAccountEndTime = mDayAccountBeginTime.AddMinutes(60);
          }

          mWeeklyAccountBeginTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 23, 0, 0);
          // Moves the 23:00 start forward to the coming Sunday; (7 - DayOfWeek) % 7 is 0 on
          // Sunday, so on Sunday it stays today. Example: Wednesday (3) adds 4 days.
          mWeeklyAccountBeginTime = mWeeklyAccountBeginTime.AddDays((7 - (int)mWeeklyAccountBeginTime.DayOfWeek) % 7);
          // The weekly settlement window closes 60 minutes after it opens.
          mWeeklyAccountEndTime = mWeeklyAccountBeginTime.AddMinutes(60);

          // Monday to Saturday use the weekly label on top and the daily label on the bottom.
          // Sunday has no daily window, so only the weekly countdown shows, centered.
          if (nowTime.DayOfWeek != DayOfWeek.Sunday)
          {
            AccountTimeTitleLabel_Top.SafeSetActive(true);
            AccountTimeTitleLabel_Top.text = M2Util.OutputString(M2StrID.RANK_ACCOUNT_REMAIN_TIME_WEEK);

            AccountTimeLabel_Top.SafeSetActive(true);

            AccountTimeTitleLabel_Bottom.SafeSetActive(true);
            AccountTimeTitleLabel_Bottom.text = M2Util.OutputString(M2StrID.RANK_ACCOUNT_REMAIN_TIME_DAY);

            AccountTimeLabel_Bottom.SafeSetActive(true);
          }
          else
          {
            AccountTimeTitleLabel_Center.SafeSetActive(true);
            AccountTimeTitleLabel_Center.text = M2Util.OutputString(M2StrID.RANK_ACCOUNT_REMAIN_TIME_WEEK);

            AccountTimeLabel_Center.SafeSetActive(true);
          }

          ListRefreshListener.SafeSetActive(true);
        }
        break;
      case RankTabType.COMPETITION:
      case RankTabType.TOWN_BATTLE:
      case RankTabType.ABYSSALTOWER:
      case RankTabType.WORLD_BOSS:
      case RankTabType.BATTLE_FIELD:
      case RankTabType.GUILD_WAR:
        {
          // These tabs have a weekly window only, placed on Monday at the configured hours.
          DateTime nowTime = TimeUtil.GetCurrentServerLocalDateTime();

          // The settlement window runs from the configured begin hour to the end hour of the
          // target day. Both hours must be valid DateTime hours (0–23), or the constructor throws.
          mWeeklyAccountBeginTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, M2SharedConfig.Instance.SERVER_CALCULATE_RANK_BEGIN_HOUR, 0, 0);
          mWeeklyAccountEndTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, M2SharedConfig.Instance.SERVER_CALCULATE_RANK_END_HOUR, 0, 0);
          
          // On Monday the window is pushed a full week ahead, even when the settlement hour today
          // has not passed yet.
          if (nowTime.DayOfWeek == DayOfWeek.Monday)
          {
            mWeeklyAccountBeginTime = mWeeklyAccountBeginTime.AddDays(7);
            mWeeklyAccountEndTime = mWeeklyAccountEndTime.AddDays(7);
          }
          else
          {
            // Days until the next Monday: DayOfWeek - 1 counts from Monday, and % 7 wraps.
            // Example: Thursday (4) gives (7 - 3) % 7 = 4 days. Sunday (0) gives 8 % 7 = 1 day.
            mWeeklyAccountBeginTime = mWeeklyAccountBeginTime.AddDays((7 - ((int)mWeeklyAccountBeginTime.DayOfWeek - 1)) % 7);
            // The offset is computed from mWeeklyAccountEndTime's own day, so the begin and end
            // times land on the same Monday.
            mWeeklyAccountEndTime = mWeeklyAccountEndTime.AddDays((7 - ((int)mWeeklyAccountEndTime.DayOfWeek - 1)) % 7);
          }

          AccountTimeTitleLabel_Center.SafeSetActive(true);
          AccountTimeTitleLabel_Center.text = M2Util.OutputString(M2StrID.RANK_ACCOUNT_REMAIN_TIME_WEEK);

          AccountTimeLabel_Center.SafeSetActive(true);
        }
        break;
      case RankTabType.GUILD:
        break;
      case RankTabType.COMBAT_POWER:
        break;
    }
  }

  /// <summary>
  /// Checks whether checkTime falls in the half-open window [begin, end) of the day or the weekly
  /// bounds. Example: with a window from 23:00 to 00:00, 23:59:59 is inside and 00:00:00 is not.
  /// </summary>
  private bool IsRankAccount(DateTime checkTime, bool dayAccount)
  {
    if (dayAccount)
    {
      if (mDayAccountBeginTime <= checkTime && mDayAccountEndTime > checkTime)
      {
        return true;
      }
    }
    else
    {
      if (mWeeklyAccountBeginTime <= checkTime && mWeeklyAccountEndTime > checkTime)
      {
        return true;
      }
    }
    return false;
  }

  private bool IsRankAccountOver(DateTime checkTime)
  { 
    // A bound still at MinValue means "no window", so that check is skipped. Once both bounds have
    // passed, the caller rebuilds the schedule through SetRemainTime.
    if (mDayAccountBeginTime != DateTime.MinValue && mDayAccountEndTime != DateTime.MinValue 
      && mDayAccountBeginTime < checkTime && mDayAccountEndTime < checkTime)
    {
      return true;
    }

    // Example: with a weekly window of Sunday 23:00 to Monday 00:00, a check at Monday 00:00:01
    // returns true, and SetRemainTime then moves the window to the following Sunday.
    if (mWeeklyAccountBeginTime != DateTime.MinValue && mWeeklyAccountEndTime != DateTime.MinValue
     && mWeeklyAccountBeginTime < checkTime && mWeeklyAccountEndTime < checkTime)
    {
      return true;
    }
    return false;
  }

  /// <summary>
  /// One countdown tick, run every second by Co_TimeRefresh. It writes the settlement countdowns,
  /// or the "settling" text inside a window. On the rank-rob battle sub tab it also runs the
  /// refresh button, the list clearing during settlement and the automatic refetch. It ends by
  /// rebuilding the windows once they have passed.
  /// </summary>
  private void SetTimeRefresh()
  {
    switch (RankTabType)
    {
      case RankTabType.RANK_ROB:
        {
          DateTime nowTime = TimeUtil.GetCurrentServerLocalDateTime();
          // The label layout here matches the one SetRemainTime chose for the same weekday.
          if (nowTime.DayOfWeek != DayOfWeek.Sunday)
          {
            if (IsRankAccount(nowTime, false))
            {
              AccountTimeLabel_Top.text = M2Util.OutputString(M2StrID.PAGE_RANKING_ACCOUNT);
            }
            else
            {
              SetTimeData_ALL(AccountTimeLabel_Top, M2StrID.POPUP_RANK_ROB_WEEKLY_ACCOUNTS_TIME, TimeUtil.GetDiffRemainLocalTime(mWeeklyAccountBeginTime));
            }

            if (IsRankAccount(nowTime, true))
            {
              AccountTimeLabel_Bottom.text = M2Util.OutputString(M2StrID.PAGE_RANKING_ACCOUNT);
            }
            else
            {
              // The daily start is 23:00 today, so the span is under a day and hours and minutes
              // are enough.
              SetTimeData_HourMin(AccountTimeLabel_Bottom, M2StrID.POPUP_RANK_ROB_DAY_ACCOUNTS_TIME, TimeUtil.GetDiffRemainLocalTime(mDayAccountBeginTime));
            }
          }
          else
          {
            if (IsRankAccount(nowTime, false))
            {
              AccountTimeLabel_Center.text = M2Util.OutputString(M2StrID.PAGE_RANKING_ACCOUNT);
            }
            else
            {
              SetTimeData_ALL(AccountTimeLabel_Center, M2StrID.POPUP_RANK_ROB_WEEKLY_ACCOUNTS_TIME, TimeUtil.GetDiffRemainLocalTime(mWeeklyAccountBeginTime));
            }
          }

          if (RankSubTabType == RankSubTabType.RANK_ROB_BATTLE)
          {
            // During any settlement window the battle list is cleared and refresh is disabled.
            if (IsRankAccount(nowTime, true) || IsRankAccount(nowTime, false))
            {
              // A zero span shows as 0 minutes and 0 seconds while settlement runs.
              SetTimeData_MinSec(ListRefreshTimeLabel, M2StrID.POPUP_RANK_ROB_DAY_ACCOUNTS_TIME, TimeSpan.Zero);

              GUIHelper.UpdateButtonEnable(ListRefreshListener, false);
              NoRankInfo.SafeSetActive(true);
              NoRankInfo.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ACCOUNT);

              // Clears both the data and the view on every tick inside the window, so entries that
              // arrive during settlement are removed again within a second.
              ResetRankList();
              RankContent.ResetChild();
            }
            else
            {
              // Counts down to the moment the kept target list expires.
              SetTimeData_MinSec(ListRefreshTimeLabel, M2StrID.POPUP_RANK_ROB_DAY_ACCOUNTS_TIME, TimeUtil.GetDiffRemainTime(Player.Instance.RankRobListKeepTime));
              GUIHelper.UpdateButtonEnable(ListRefreshListener, !(MyRankCount == 1 ? true : !Player.Instance.IsRankRobEnterEnable()));

              if (ListRefreshDuring)
              {
                return;
              }

              // The keep time is compared with GetCurrentDateTime, not with the server-local time
              // used for the settlement windows.
              DateTime currentTime = TimeUtil.GetCurrentDateTime();

              // Refetches when the kept list has expired, or when entry has reopened after a
              // cooldown.
              if (Player.Instance.RankRobListKeepTime <= currentTime ||
                (Player.Instance.RankRobEnterEnableTime != DateTime.MinValue && Player.Instance.IsRankRobEnterEnable()))
              {
                // RefreshPage() asks for page 0, which clears the list, re-requests the own rank
                // and, when entry is allowed, sends the free target-list request and sets
                // ListRefreshDuring.
                RefreshPage();
              }

              if (!Player.Instance.IsRankRobEnterEnable())
              {
                NoRankInfo.SafeSetActive(true);
                SetTimeData_MinSec(NoRankInfo, M2StrID.POPUP_RANK_ROB_LIST_RETRY_TIME, TimeUtil.GetDiffRemainTime(Player.Instance.RankRobEnterEnableTime));
              }
            }
          }

          // Rebuilding the times after a window ends makes the countdown roll over to the next
          // settlement instead of going negative.
          if (IsRankAccountOver(nowTime))
          {
            SetRemainTime();
          }
        }
        break;
      case RankTabType.COMPETITION:
      case RankTabType.TOWN_BATTLE:
      case RankTabType.ABYSSALTOWER:
      case RankTabType.WORLD_BOSS:
      case RankTabType.BATTLE_FIELD:
      case RankTabType.GUILD_WAR:
        {
          DateTime nowTime = TimeUtil.GetCurrentServerLocalDateTime();
          if (IsRankAccount(nowTime, false))
          {
            AccountTimeLabel_Center.text = M2Util.OutputString(M2StrID.PAGE_RANKING_ACCOUNT);
          }
          else
          {
            SetTimeData_ALL(AccountTimeLabel_Center, M2StrID.POPUP_RANK_ROB_WEEKLY_ACCOUNTS_TIME, TimeUtil.GetDiffRemainLocalTime(mWeeklyAccountBeginTime));
          }

          if (IsRankAccountOver(nowTime))
          {
            SetRemainTime();
          }
        }
        break;
      case RankTabType.GUILD:
        break;
      case RankTabType.COMBAT_POWER:
        break;
    }
  }

  private void SetTimeData_ALL(UILabel label, M2StrID labelText, TimeSpan remainTime)
  {
    // Truncates to whole seconds. Example: 90061 s gives day 1, hour 1, minute 1. Negative spans
    // produce negative parts.
    int totalSecond = (int)remainTime.TotalSeconds;
    int totalMin = totalSecond / 60;
    int min = totalSecond % 60;
    int totalHour = totalMin / 60;
    int day = totalHour / 24;

    // Seconds are dropped entirely. Example: 59 s remaining shows as 0 days, 0 hours, 0 minutes.
    label.text = M2Util.OutputStringFormat(labelText, day, totalHour % 24, totalMin % 60);
  }

  private void SetTimeData_HourMin(UILabel label, M2StrID labelText, TimeSpan remainTime)
  {
    // Example: 5400 s gives 1 hour and 30 minutes.
    int totalSecond = (int)remainTime.TotalSeconds;
    int totalMin = totalSecond / 60;
    int min = totalSecond % 60;
    int totalHour = totalMin / 60;
    int day = totalHour / 24;

    // Hours are taken mod 24, so a span of a day or more loses its day part.
    label.text = M2Util.OutputStringFormat(labelText, totalHour % 24, totalMin % 60);
  }

  private void SetTimeData_MinSec(UILabel label, M2StrID labelText, TimeSpan remainTime)
  {
    int totalSecond = (int)remainTime.TotalSeconds;
    int totalMin = totalSecond / 60;
    int min = totalSecond % 60;
    int totalHour = totalMin / 60;
    int day = totalHour / 24;

    // Shows minutes within the hour and seconds. Example: 125 s gives 2 and 5. Whole hours are
    // dropped, so 3725 s shows as 2:05.
    label.text = M2Util.OutputStringFormat(labelText, totalMin % 60, min);
  }

  /// <summary>
  /// Ticks once right away and then every second until StopAllCoroutines in SetMyRankRewardInfo.
  /// Unity also stops it when the GameObject is deactivated.
  /// </summary>
  IEnumerator Co_TimeRefresh()
  {
    while (true)
    {
      SetTimeRefresh();
      // WaitForSeconds follows Time.timeScale, unlike the spinner timer in Update, which uses
      // unscaled time.
      yield return new WaitForSeconds(1);
    }
  }
  #endregion Initialize

  #region Rank

  public void RequestRankData()
  {
    // Limits paging requests to one per second. mLastRequestTime is reset in OnEnable, so the
    // first request is delayed up to a second after the page is shown.
    if ((TimeUtil.GetCurrentDateTime() - mLastRequestTime).TotalSeconds < 1)
    {
      return;
    }

    mLastRequestTime = TimeUtil.GetCurrentDateTime();

    // The flag is cleared before the size check, so a full list of 50 does not retry every frame.
    IsRequesetRank = false;
    // Stops paging at 50 entries. Pages hold 10, so page = count / 10 (for example, 30 entries
    // asks for page 3).
    if (GetRankCount() >= 50)
      return;
    int page = GetRankCount() / 10;
    // An empty list requests page 0, which also clears the list and refreshes the player's own
    // rank.
    RefreshPage(page, GetRankCount() <= 0);
  }

  public int GetRankCount()
  {
    return RankList.Count;
  }

  /// <summary>
  /// Shows or hides the placeholder text and picks its wording. Order of precedence: world boss in
  /// the current season (event open or not), then rank rob by sub tab (stage gate, settlement
  /// state, empty list), then the general no-data text. World boss in the previous season uses the
  /// general text.
  /// </summary>
  private void SetNoRankInfo(bool enable)
  {
    NoRankInfo.SafeSetActive(enable);

    if (enable)
    {
      if (RankTabType == RankTabType.WORLD_BOSS
        && NowSeason)
      {
        if (Player.Instance.CurrentWorldBossStateType == BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN)
        {
          NoRankInfo.text = M2Util.OutputString(M2StrID.COMMON_TEXT_WORLD_BOSS_NO_RANK_INFO);
        }
        else
        {
          NoRankInfo.text = M2Util.OutputString(M2StrID.COMMON_TEXT_WORLD_BOSS_NO_EVENT_INFO);
        }
      }
      else if (RankTabType == RankTabType.RANK_ROB)
      {
        if (RankSubTabType == RankSubTabType.RANK_ROB_BATTLE)
        {
          Stage_Data stage_Data = M2TableDB.Stage.GetDataByNAME(M2SharedConfig.Instance.ASYNC_RANK_ROB);

          if (!Player.Instance.IsClearStageShowDialog(stage_Data.REQUIRE_STAGE, false))
          {
            // The message names the required stage together with its difficulty.
            Stage_Data dependStage = M2TableDB.Stage.GetDataByNAME(stage_Data.REQUIRE_STAGE);
            NoRankInfo.text = M2Util.OutputStringFormat(M2StrID.ERROR_ENTER_SPOT_CLEAR_REQIRE_STAGE, GStageHelper.GetStageNameWithDifficulty(dependStage));
          }
          else if (!Player.Instance.IsRankRobEnable())
          {
            NoRankInfo.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ACCOUNT);
          }
          else
          {
            NoRankInfo.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_TARGET_DESC_NONE_LIST);
          }
        }
        else if (!Player.Instance.IsRankRobEnable())
        {
          NoRankInfo.text = M2Util.OutputString(M2StrID.POPUP_RANK_ROB_ACCOUNT);
        }
        else
        {
          NoRankInfo.text = M2Util.OutputString(M2StrID.COMMON_TEXT_NO_RANK_INFO);
        }
      }
      else
      {
        NoRankInfo.text = M2Util.OutputString(M2StrID.COMMON_TEXT_NO_RANK_INFO);
      }
    }
  }

  private bool HaveRankInfo()
  {
    return (GetRankCount() != 0);
  }

  /// <summary>
  /// Matches the spinner to the data. Both branches hide the placeholder. With no data the spinner
  /// shows, and Update later times it out into SetNoRankInfo(true). Example: a later page that
  /// comes back empty after page 0 filled the list finds data, so the spinner stays hidden.
  /// </summary>
  public void CheckCalculatingRank(bool sendPacket)
  {
    bool haveRankInfo = HaveRankInfo();

    if (haveRankInfo)
    {
      SetNoRankInfo(false);
      Connecting.SetActive(false);
    }
    else
    {
      SetNoRankInfo(false);
      Connecting.SetActive(true);

      if (sendPacket)
      {
        mConnectingTime = 0;
      }
      else
      {
        // With no data and no request pending, the timer is set 0.1 s short of its end, so Update
        // hides the spinner and shows the no-data text on the next frames. A freshly sent request
        // instead gets the full wait.
        mConnectingTime = mConnectingEndTime - 0.1f;
      }
    }
  }

  /// <summary>
  /// Requests one page of the current view. Page 0 first clears the list and, if asked, the own
  /// rank. Paged requests carry the page number, but the rank-rob battle target list ignores it.
  /// Every answer returns through HandlePacket.
  /// </summary>
  public void RefreshPage(int page = 0, bool refreshMyRank = true)
  {
    if (page == 0)
    {
      ResetRankList();

      if (refreshMyRank)
      {
        RefreshMyRank();
      }
    }

    switch (RankTabType)
    {
      case RankTabType.RANK_ROB:
        {
          if (RankSubTabType == RankSubTabType.RANK_ROB_RANK)
          {
            CGRankRobRankListReqPacket packet = new CGRankRobRankListReqPacket();
            packet.Page = page;

            GGameServer.Instance.Send(packet, HandlePacket);
          }
          else if (RankSubTabType == RankSubTabType.RANK_ROB_BATTLE)
          { 
            // The target list is requested only when entry is allowed. Otherwise the list stays
            // empty.
            if (Player.Instance.IsRankRobEnterEnable() && Player.Instance.IsRankRobEnable())
            {
              ListRefreshDuring = true;
              CGGetTargetListRankRobReqPacket packet = new CGGetTargetListRankRobReqPacket();
              // The free request, as opposed to the paid one OnClickListRefresh sends after
              // purchase confirmation.
              packet.Cost = false;

              GGameServer.Instance.Send(packet, HandlePacket);
            }
          }
        }
        break;
      case RankTabType.COMPETITION:
        {
          CGUserRankListReqPacket packet = new CGUserRankListReqPacket();
          if (RankSubTabType == RankSubTabType.PVP_1VS1)
          {
            packet.Type = UserRankType.PVP_1VS1;
          }
          else if (RankSubTabType == RankSubTabType.PVP_3VS3)
          {
            packet.Type = UserRankType.PVP_3VS3;
          }
          packet.Page = page;
          // The server gets the previous-season flag, the inverse of NowSeason.
          packet.BeforeSeason = !NowSeason;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.TOWN_BATTLE:
        {
          CGUserRankListReqPacket packet = new CGUserRankListReqPacket();
          packet.Type = UserRankType.TOWN_BATTLE;
          // Town battle has no season button, so it always asks for the current season.
          packet.BeforeSeason = false;
          packet.Page = page;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.ABYSSALTOWER:
        {
          CGUserRankListReqPacket packet = new CGUserRankListReqPacket();
          packet.Type = UserRankType.ABYSS_TOWER;
          packet.BeforeSeason = false;
          packet.Page = page;
          // Abyssal tower ranks are scoped by the player's daily id, and RefreshMyRank sends the
          // same value.
          packet.Value1 = (int)Player.Instance.AbyssalTowerData.DailyId;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.COMBAT_POWER:
        {
          CGUserRankListReqPacket packet = new CGUserRankListReqPacket();
          packet.Type = UserRankType.COMBAT_POWER;
          packet.Page = page;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.GUILD:
        {
          CGGuildRankReqPacket packet = new CGGuildRankReqPacket();
          packet.Type = GuildRankType.COMBAT_POWER;
          packet.Page = page;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.WORLD_BOSS:
        {
          // Any sub tab other than INDIVIDUAL here is the GUILD sub tab, which is served by the
          // guild ranking request.
          if (RankSubTabType == RankSubTabType.INDIVIDUAL)
          {
            CGUserRankListReqPacket packet = new CGUserRankListReqPacket();
            packet.Type = UserRankType.WORLD_BOSS;
            packet.BeforeSeason = !NowSeason;
            packet.Page = page;

            GGameServer.Instance.Send(packet, HandlePacket);
          }
          else
          {
            CGGuildRankReqPacket packet = new CGGuildRankReqPacket();
            packet.Type = GuildRankType.WORLD_BOSS;
            packet.BeforeSeason = !NowSeason;
            packet.Page = page;

            GGameServer.Instance.Send(packet, HandlePacket);
          }
        }
        break;
      case RankTabType.BATTLE_FIELD:
        {
          CGGuildRankReqPacket packet = new CGGuildRankReqPacket();
          packet.Type = GuildRankType.BATTLE_FIELD;
          packet.Page = page;
          // The sub tab's enum value is sent as the battlefield stage, so the enum order is part
          // of the request.
          packet.Value1 = (int)RankSubTabType;
          packet.BeforeSeason = !NowSeason;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.GUILD_WAR:
        {
          CGGuildRankReqPacket packet = new CGGuildRankReqPacket();
          if (RankSubTabType == RankSubTabType.CELESTIAL)
          {
            packet.Type = GuildRankType.CELESTIAL;
          }
          else if (RankSubTabType == RankSubTabType.DEMONIC)
          {
            packet.Type = GuildRankType.DEMONIC;
          }
          packet.Page = page;
          packet.BeforeSeason = false;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
    }
  }

  /// <summary>
  /// Requests the player's own rank, or the player's guild's rank, using the same tab and sub tab
  /// mapping as RefreshPage. These packets carry no season flag, and the own-rank handlers show the
  /// empty panel when NowSeason is false.
  /// </summary>
  public void RefreshMyRank()
  {
    switch (RankTabType)
    {
      case RankTabType.RANK_ROB:
        {
          CGRankRobMyRankReqPacket packet = new CGRankRobMyRankReqPacket();

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.COMPETITION:
        {
          CGMyRankReqPacket packet = new CGMyRankReqPacket();
          if (RankSubTabType == RankSubTabType.PVP_1VS1)
          {
            packet.Type = UserRankType.PVP_1VS1;
          }
          else if (RankSubTabType == RankSubTabType.PVP_3VS3)
          {
            packet.Type = UserRankType.PVP_3VS3;
          }

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.TOWN_BATTLE:
        {
          CGMyRankReqPacket packet = new CGMyRankReqPacket();
          packet.Type = UserRankType.TOWN_BATTLE;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.ABYSSALTOWER:
        {
          CGMyRankReqPacket packet = new CGMyRankReqPacket();
          packet.Type = UserRankType.ABYSS_TOWER;
          packet.Value1 = (int)Player.Instance.AbyssalTowerData.DailyId;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.COMBAT_POWER:
        {
          CGMyRankReqPacket packet = new CGMyRankReqPacket();
          packet.Type = UserRankType.COMBAT_POWER;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.GUILD:
        {
          CGMyGuildRankReqPacket packet = new CGMyGuildRankReqPacket();
          packet.Type = GuildRankType.COMBAT_POWER;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.WORLD_BOSS:
        {
          if (RankSubTabType == RankSubTabType.INDIVIDUAL)
          {
            CGMyRankReqPacket packet = new CGMyRankReqPacket();
            packet.Type = UserRankType.WORLD_BOSS;

            GGameServer.Instance.Send(packet, HandlePacket);
          }
          else
          {
            CGMyGuildRankReqPacket packet = new CGMyGuildRankReqPacket();
            packet.Type = GuildRankType.WORLD_BOSS;

            GGameServer.Instance.Send(packet, HandlePacket);
          }
        }
        break;
      case RankTabType.BATTLE_FIELD:
        {
          CGMyGuildRankReqPacket packet = new CGMyGuildRankReqPacket();
          packet.Type = GuildRankType.BATTLE_FIELD;

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
      case RankTabType.GUILD_WAR:
        {
          CGMyGuildRankReqPacket packet = new CGMyGuildRankReqPacket();
          if (RankSubTabType == RankSubTabType.CELESTIAL)
          {
            packet.Type = GuildRankType.CELESTIAL;
          }
          else if (RankSubTabType == RankSubTabType.DEMONIC)
          {
            packet.Type = GuildRankType.DEMONIC;
          }

          GGameServer.Instance.Send(packet, HandlePacket);
        }
        break;
    }
  }

  /// <summary>
  /// Rebuilds the sorted list from RankDic, redraws the view, and hides the spinner now that data
  /// exists.
  /// </summary>
  private void SetRankList()
  {
    // The list is rebuilt from RankDic and sorted by rank, because dictionary enumeration order is
    // not guaranteed.
    RankList.Clear();

    var enu = RankDic.GetEnumerator();
    while (enu.MoveNext())
    {
      RankList.Add(enu.Current.Value);
    }

    // Ascending by rank, so rank 1 comes first.
    RankList.Sort(SortRank);

    RankContent.ResetChild();

    CheckCalculatingRank(false);
  }

  /// <summary>
  /// Sorts ascending by rank, with ties kept as equal. List.Sort is not stable, so tied entries may
  /// swap.
  /// </summary>
  private int SortRank(IRankData a, IRankData b)
  {
    if (a.Rank > b.Rank)
    {
      return 1;
    }
    if (a.Rank < b.Rank)
    {
      return -1;
    }
    return 0;
  }

  #endregion Rank
  #region PacketHandler

  /// <summary>
  /// Shared answer callback for every request sent from this page. Results with ids not listed here
  /// are ignored.
  /// </summary>
  public void HandlePacket(RecvedPacketMessage recvedPacket)
  {
    GCRequestAnsPacket res = recvedPacket.RecvedPacket as GCRequestAnsPacket;
    // A single answer can bundle several results, and each one is dispatched by its id.
    for (int i = 0; i < res.ResultList.Count; ++i)
    {
      PacketBase resultPacket = res.ResultList[i];

      switch (resultPacket.PacketId)
      {
        // 소환사 랭킹
        case (int)CGPacketId.GC_UserRankListAnsPacketId:
          UserRankListAnsPacketHandler(resultPacket);
          break;
        // 길드 랭킹
        case (int)CGPacketId.GC_GuildRankAnsPacketId:
          GuildRankAnsPacketHandler(resultPacket);
          break;
        case (int)CGPacketId.GC_RankRobRankListAnsPacketId:
          RankRobRankListAnsPacketHandler(resultPacket);
          break;

        // 나의 소환사 랭킹
        case (int)CGPacketId.GC_MyRankAnsPacketId:
          MyRankAnsPacketHandler(resultPacket);
          break;
        // 나의 길드 랭킹
        case (int)CGPacketId.GC_MyGuildRankAnsPacketId:
          MyGuildRankAnsPacketHandler(resultPacket);
          break;
        case (int)CGPacketId.GC_RankRobMyRankAnsPacketId:
          RankRobMyRankAnsPacketHandler(resultPacket);
          break;

        case (int)CGPacketId.GC_GetTargetListRankRobAnsPacketId:
          GetTargetListRankRobAnsPacketHandler(resultPacket);
          break;
        case (int)CGPacketId.GC_GuildWarInfoDataAnsPacketId:
          GuildWarInfoDataReqPacketHandler(resultPacket);
          break;
      }
    }
  }

  /// <summary>
  /// Merges one page of user ranks. An empty or missing page leaves the existing entries in place
  /// and only updates the spinner.
  /// </summary>
  private void UserRankListAnsPacketHandler(PacketBase packet)
  {
    GCUserRankListAnsPacket res = packet as GCUserRankListAnsPacket;
    if (res.UserRankList == null || res.UserRankList.Count == 0)
    {
      CheckCalculatingRank(false);
      return;
    }

    for (int i = 0; i < res.UserRankList.Count; ++i)
    {
      // Entries are keyed by rank, so a later page holding the same rank overwrites the earlier
      // entry instead of adding a duplicate.
      RankDic[res.UserRankList[i].Rank] = new RankUser(res.UserRankList[i], res.Type);
    }

    SetRankList();
  }

  /// <summary>
  /// Wraps each guild entry in the client type that matches res.Type, then rebuilds the list. An
  /// empty page is handled as in UserRankListAnsPacketHandler.
  /// </summary>
  private void GuildRankAnsPacketHandler(PacketBase packet)
  {
    GCGuildRankAnsPacket res = packet as GCGuildRankAnsPacket;
    if (res.GuildRankList == null || res.GuildRankList.Count == 0)
    {
      CheckCalculatingRank(false);
      return;
    }

    if (res.Type == GuildRankType.WORLD_BOSS)
    {
      for (int i = 0; i < res.GuildRankList.Count; ++i)
      {
        RankDic[res.GuildRankList[i].Rank] = new M2Client.GuildWorldBossRankData(res.GuildRankList[i] as SytaVia.GuildWorldBossRankData);
      }
    }
    else if (res.Type == GuildRankType.BATTLE_FIELD)
    {
      for (int i = 0; i < res.GuildRankList.Count; ++i)
      {
        RankDic[res.GuildRankList[i].Rank] = new M2Client.GuildBattleFieldRankData(res.GuildRankList[i] as SytaVia.GuildBattleFieldRankData);
      }
    }
    else if (res.Type == GuildRankType.CELESTIAL || res.Type == GuildRankType.DEMONIC)
    {
      for (int i = 0; i < res.GuildRankList.Count; ++i)
      {
        RankDic[res.GuildRankList[i].Rank] = new M2Client.GuildWarRankData(res.GuildRankList[i] as SytaVia.GuildWarRankData);
      }
    }
    else
    {
      // Covers COMBAT_POWER, the type the GUILD tab requests, and any other guild rank type.
      for (int i = 0; i < res.GuildRankList.Count; ++i)
      {
        RankDic[res.GuildRankList[i].Rank] = new M2Client.GuildCombatPowerRankData(res.GuildRankList[i] as SytaVia.GuildCombatPowerRankData);
      }
    }

    SetRankList();
  }

  /// <summary>
  /// Answer for the RANK_ROB_RANK sub tab. It merges by rank like the other paged handlers.
  /// </summary>
  private void RankRobRankListAnsPacketHandler(PacketBase packet)
  {
    GCRankRobRankListAnsPacket res = packet as GCRankRobRankListAnsPacket;
    if (res.UserRankList == null || res.UserRankList.Count == 0)
    {
      CheckCalculatingRank(false);
      return;
    }

    for (int i = 0; i < res.UserRankList.Count; ++i)
    {
      RankDic[res.UserRankList[i].Rank] = new RankRobTarget(res.UserRankList[i]);
    }

    SetRankList();
  }

  /// <summary>
  /// Handles both the free and the paid target-list answers. On an error code nothing changes,
  /// neither the list nor ListRefreshDuring.
  /// </summary>
  public void GetTargetListRankRobAnsPacketHandler(PacketBase recvedPacket)
  {
    GCGetTargetListRankRobAnsPacket packet = recvedPacket as GCGetTargetListRankRobAnsPacket;
    if (packet.ErrorCode == SytaVia.ContentsErrorCode.NONE)
    {
      // A target list replaces earlier results entirely, unlike the paged handlers, which merge
      // into RankDic.
      RankDic.Clear();

      for (int i = 0; i < packet.List.Count; ++i)
      {
        RankDic[packet.List[i].Rank] = new RankRobTarget(packet.List[i]);
      }
      SetRankList();

      // ListRefreshDuring is cleared only on success. After an error it stays true, and
      // SetTimeRefresh stops auto-refreshing until ClearMyRankUI runs.
      ListRefreshDuring = false;
    }
  }

  #region MyRank
  /// <summary>
  /// Fills the player panel from the user's own rank. A missing rank leaves the empty panel that
  /// OnChangeSubTab set. Each tab picks its own widget: the point icon, gems, or the damage line.
  /// </summary>
  private void MyRankAnsPacketHandler(PacketBase packet)
  {
    GCMyRankAnsPacket res = packet as GCMyRankAnsPacket;
    if (res.MyRank == null)
    {
      return;
    }

    // The player's own rank is shown only for the current season. For a previous season the empty
    // panel is shown instead, even when the server returned data.
    if (!NowSeason)
    {
      SetMyRankEmpty();
      return;
    }

    RankUser rankUser = new RankUser(res.MyRank, res.Type);

    SetMyDefaultRankInfo();
    SetMyRank((int)rankUser.Rank);

    if (RankTabType == RankTabType.COMPETITION)
    {
      MyRankPoint.SafeSetActive(true);

      if (RankSubTabType == RankSubTabType.PVP_1VS1)
      {
        MyRankPoint.SetPointValue(TexturePointType.PVP1VS1, (int)rankUser.Point);
      }
      else if (RankSubTabType == RankSubTabType.PVP_3VS3)
      {
        MyRankPoint.SetPointValue(TexturePointType.PVP3VS3, (int)rankUser.Point);
      }
    }
    else if (RankTabType == RankTabType.TOWN_BATTLE)
    {
      MyRankPoint.SafeSetActive(true);
      MyRankPoint.SetPointValue(TexturePointType.TOWNBATTLE, (int)rankUser.Point);

      MyTierRoot.SafeSetActive(true);
      MyTierLabel.text = GUIHelper.GetPvpTierLabel(rankUser.Tier, RankTabType.TOWN_BATTLE, RankSubTabType.ALL);
    }
    else if (RankTabType == RankTabType.ABYSSALTOWER)
    {
      MyRankPoint.SafeSetActive(true);
      // The gem count is derived from the point value by SharedCalculator, not shown as a raw
      // point.
      MyRankPoint.SetValue(ItemCategory.GEM, SharedCalculator.GetGemCountFromPoint(rankUser.Point));
		}
		else if (RankTabType == RankTabType.COMBAT_POWER)
    {
      MyRankPoint.SafeSetActive(true);
      MyRankPoint.SetPointValue(TexturePointType.COMBATPOWER, (int)rankUser.Point);
    }
    else if (RankTabType == RankTabType.WORLD_BOSS)
    {
      MyEtcPointRoot.SafeSetActive(true);
      MyEtcPointTitle.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_RANK_INFO_DAMAGE_TITLE);
      // World boss damage goes into the generic title and count row, not into the point widget.
      MyEtcPointCount.text = GUIHelper.GetLabelByNumberFormat((long)rankUser.Point);
    }
  }

  /// <summary>
  /// Fills the panel from the player's guild rank, choosing the data subtype and widgets by tab. A
  /// null answer leaves the empty panel in place.
  /// </summary>
  private void MyGuildRankAnsPacketHandler(PacketBase packet)
  {
    GCMyGuildRankAnsPacket res = packet as GCMyGuildRankAnsPacket;
    if (res.MyGuildRankData == null)
    {
      return;
    }

    // In guild war, a player sees their own guild rank only on their own faction's sub tab.
    if (!NowSeason ||

      (RankTabType == RankTabType.GUILD_WAR && Player.Instance.Faction == Faction.CELESTIAL && RankSubTabType == RankSubTabType.DEMONIC) ||
      (RankTabType == RankTabType.GUILD_WAR && Player.Instance.Faction == Faction.DEMONIC && RankSubTabType == RankSubTabType.CELESTIAL)
      )
    {
      SetMyRankEmpty();
      return;
    }

    SetMyDefaultRankInfo();
    SetMyRank(res.MyGuildRankData.Rank);

    if (RankTabType == RankTabType.WORLD_BOSS)
    {
      // The rank data is cast to the subtype that matches the tab before it is wrapped.
      M2Client.GuildWorldBossRankData data = new M2Client.GuildWorldBossRankData(res.MyGuildRankData as SytaVia.GuildWorldBossRankData);

      MyEtcPointRoot.SafeSetActive(true);
      MyEtcPointTitle.text = M2Util.OutputString(M2StrID.BATTLE_ZONE_RESULT_RANK_INFO_DAMAGE_TITLE);
      MyEtcPointCount.text = GUIHelper.GetLabelByNumberFormat(data.TotalDamage);

      MyEtcIconPointRoot.SafeSetActive(true);
      MyEtcIconPointCount.text = string.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);
    }
    else if (RankTabType == RankTabType.GUILD)
    {
      M2Client.GuildCombatPowerRankData data = new M2Client.GuildCombatPowerRankData(res.MyGuildRankData as SytaVia.GuildCombatPowerRankData);

      MyRankPoint.SafeSetActive(true);
      MyRankPoint.SetPointValue(TexturePointType.GUILD_COMBATPOWER, data.TotalCombatPower);

      MyEtcIconPointRoot.SafeSetActive(true);
      // Guild and guild-war layouts move the member-count icon aside. ClearMyRankUI and
      // SetMyRankEmpty restore MyEtcIconPointOriginPos.
      MyEtcIconPointRoot.gameObject.transform.localPosition = new Vector3(-136f, -33f, 0f);
      MyEtcIconPointCount.text = string.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);
    }
    else if (RankTabType == RankTabType.BATTLE_FIELD)
    {
      M2Client.GuildBattleFieldRankData data = new M2Client.GuildBattleFieldRankData(res.MyGuildRankData as SytaVia.GuildBattleFieldRankData);

      MyEtcPointRoot.SafeSetActive(true);
      MyEtcPointTitle.text = M2Util.OutputString(M2StrID.GUILD_BATTLEFIELD_SCORE);
      MyEtcPointCount.text = GUIHelper.GetLabelByNumberFormat(data.Point);

      MyEtcIconPointRoot.SafeSetActive(true);
      MyEtcIconPointCount.text = string.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);
    }
    else if (RankTabType == RankTabType.GUILD_WAR)
    {
      M2Client.GuildWarRankData data = new M2Client.GuildWarRankData(res.MyGuildRankData as SytaVia.GuildWarRankData);

      MyRankPoint.SafeSetActive(true);
      MyRankPoint.SetPointValue(TexturePointType.GUILD_WAR, data.Point);

      MyEtcIconPointRoot.SafeSetActive(true);
      MyEtcIconPointRoot.gameObject.transform.localPosition = new Vector3(-136f, -33f, 0f);
      MyEtcIconPointCount.text = string.Format("{0} / {1}", data.CurrentGuildMemberCount, data.MaxGuildMemberCount);

      MyGuildWarTierRoot.SafeSetActive(true);
      MyGuildWarTierLabel.text = GUIHelper.GetPvpTierLabel(data.Tier, RankTabType.GUILD_WAR, RankSubTabType.ALL);
    }
  }

  /// <summary>
  /// Rank rob has no season toggle, so unlike the other own-rank handlers there is no NowSeason
  /// check. The point widget shows the player's combat power.
  /// </summary>
  private void RankRobMyRankAnsPacketHandler(PacketBase packet)
  {
    GCRankRobMyRankAnsPacket res = packet as GCRankRobMyRankAnsPacket;
    if (res.MyRank == null)
    {
      return;
    }

    SetMyDefaultRankInfo();
    SetMyRank(res.MyRank.Rank);

    MyRankPoint.SafeSetActive(true);
    MyRankPoint.SetPointValue(TexturePointType.COMBATPOWER, res.MyRank.PcData.CombatPower);
  }

  #endregion MyRank


  /// <summary>
  /// On success with room data, this opens party setting as an additive page. Error codes are not
  /// reported here.
  /// </summary>
  void RealtimeMatchCreatePartyRoomAnsPacketHandler(PacketBase recvedPacket)
  {
    GCRealtimeMatchCreatePartyRoomAnsPacket packet = recvedPacket as GCRealtimeMatchCreatePartyRoomAnsPacket;

    if (packet.ErrorCode == SytaVia.ContentsErrorCode.NONE)
    {
      if (packet.PartyPvpRoomDataInfo == null)
      {
        Debug.LogError("GCRealtimeMatchCreatePartyRoomAnsPacket.PartyPvpRoomDataInfo is null.");
      }
      else
      {
        PagePartySetting.RealTimeBattlePageData pageData = PagePartySetting.RealTimeBattlePageData.CreateRealtimeData(packet.PartyPvpRoomDataInfo);
        M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
      }
    }
  }

  /// <summary>
  /// Answer to OnClickGuildWarEnter, which has already closed this page. Success opens the
  /// guild-war pick page with the player's guild info and the guild list. Any error shows a system
  /// error dialog.
  /// </summary>
  private void GuildWarInfoDataReqPacketHandler(PacketBase recvedPacket)
  {
    M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildWarInfoDataAnsPacket;

    if (packet.ErrorCode == ContentsErrorCode.NONE)
    {
      M2.UI.PushAdditivePage(UIPageKind.Page_Guild_War_Pick, new PageGuildWarPick.PageData(packet.MyGuildWarInfoData, packet.GuildWarInfoDataList));
    }
    else
    {
      NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
    }
  }

  #endregion PacketHandler

  #region ButtonCallback
  /// <summary>
  /// If the world boss is not open, this shows a one-button notice. Otherwise it closes this page
  /// and clears the page stack to the world map at the spot root.
  /// </summary>
  public void OnClickWorldBoss(GameObject obj)
  {
    if (Player.Instance.CurrentWorldBossStateType != BasePlayer.WORLD_BOSS_STATE_TYPE.OPEN)
    {
      SystemDialogData.Create(M2StrID.PAGE_RANKING_WORLD_BOSS_DIALOG, DialogButtonType.ONE_BUTTON).Show(false);
    }
    else
    {
      M2.UI.PopAdditivePage(GetPageKind());
      M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.SpotRoot));
    }
  }

  public void OnClickRankSeason(GameObject obj)
  {
    // Toggling the season reloads from page 0. The label names the season the button switches to,
    // not the one being shown.
    NowSeason = (!NowSeason);

    if (!NowSeason)
    {
      SeasonListenerLabel.text = M2Util.OutputString(M2StrID.RANK_LEAGUE_NOW_WEEK);
    }
    else
    {
      SeasonListenerLabel.text = M2Util.OutputString(M2StrID.RANK_LEAGUE_LAST_WEEK);
    }

    RefreshPage();
  }

  /// <summary>
  /// Paid refresh of the rank-rob target list. It stops while settlement is running and otherwise
  /// opens a purchase dialog for the configured rubit cost, whose confirm action sends the paid
  /// request.
  /// </summary>
  public void OnClickListRefresh(GameObject obj)
  {
    if (Player.Instance.IsCalculateRankTime(true, StageType.RANK_ROB))
    {
      return;
    }

    ValueInfo costValue = new ValueInfo(ItemCategory.RUBIT, (int)M2SharedConfig.Instance.RANKROB_RESET_LIST_REFRESH_RUBIT_COST);
    PageBuyCustom.PageData pageData = new PageBuyCustom.PageData(M2Util.OutputString(M2StrID.POPUP_RANK_ROB_TARGET_LIST_REFRESH_BUY_TITLE),
    M2Util.OutputString(M2StrID.POPUP_RANK_ROB_TARGET_LIST_REFRESH_BUY_DESC),
    M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING),
    () =>
    {
      // The cost is checked again at confirm time, since goods may have changed while the dialog
      // was open.
      if (!Player.Instance.CheckGoods(ItemCategory.RUBIT, (int)M2SharedConfig.Instance.RANKROB_RESET_LIST_REFRESH_RUBIT_COST))
      {
        return;
      }

      ListRefreshDuring = true;
      CGGetTargetListRankRobReqPacket packet = new CGGetTargetListRankRobReqPacket();
      packet.Cost = true;

      GGameServer.Instance.Send(packet, HandlePacket);
      // Closes the purchase dialog once the request is sent. The answer arrives through
      // HandlePacket.
      M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
    }
    , costValue);

    M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, pageData);
  }

  /// <summary>
  /// Opens character selection on top of this page.
  /// </summary>
  public void OnClickCharacter(GameObject obj)
  {
    M2.UI.PushAdditivePage(UIPageKind.Page_CharacterSelect, null);
  }

  /// <summary>
  /// Opens the player's own guild page with the player's id, name and position.
  /// </summary>
  public void OnClickGuild(GameObject obj)
  {
    M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
  }

  /// <summary>
  /// Closes this page and clears the stack to the world map with the abyssal tower open.
  /// </summary>
  public void OnClickEnterAbyssalTower(GameObject obj)
  {
    M2.UI.PopAdditivePage(GetPageKind());
    M2.UI.ClearAndPushPage(UIPageKind.Page_WorldMap_Main, new PageWorldMap.OpenAbyssalTowerData());
  }

  public void OnClickTownDefense(GameObject obj)
  {
    M2.UI.PushAdditivePage(UIPageKind.Page_TownBattleDefenseDeck, null);
  }

  /// <summary>
  /// Closes this page and then pushes town battle additively on its battle tab; unlike the
  /// world-map paths, the stack is not cleared.
  /// </summary>
  public void OnClickTownBattle(GameObject obj)
  {
    M2.UI.PopAdditivePage(GetPageKind());
    M2.UI.PushAdditivePage(UIPageKind.Page_TownBattle, new PageTownBattle.PageInfo(null, PageTownBattle.TabType.TOWNBATTLE_TAB));
  }

  public void OnClickDefense(GameObject obj)
  {
    M2.UI.PushAdditivePage(UIPageKind.Page_PvpDefenceParty, null);
  }
  /// <summary>
  /// Passes the current tab and sub tab so the reward page shows the matching rewards.
  /// </summary>
  public void OnClickRankReward(GameObject obj)
  {
    PagePvpRankRewardInfo.PageData pageData = new PagePvpRankRewardInfo.PageData(RankTabType, RankSubTabType);
    M2.UI.PushAdditivePage(UIPageKind.Page_PvpRankRewardInfo, pageData);
  }

  public void OnClickMyGuildInfo(GameObject obj)
  {
    M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
  }

  /// <summary>
  /// The content-lock dialog check runs first; any result other than UNLOCK stops here.
  /// </summary>
  public void OnClickGuildWarEnter(GameObject obj)
  {
    if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD_WAR) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
    {
      return;
    }

    // This page closes before the request is sent. The answer is still routed to HandlePacket on
    // this component.
    M2.UI.PopAdditivePage(GetPageKind());

    GGameServer.Instance.Send(new CGGuildWarInfoDataReqPacket(), HandlePacket);
  }

  /// <summary>
  /// Works from any clicked object inside a row that carries UIRankBundleData and opens that row's
  /// guild, after the guild content-lock check.
  /// </summary>
  public void OnClickGuildInfo(GameObject obj)
  {
    UIRankBundleData bundle = obj.GetComponentInParent<UIRankBundleData>();
    if (bundle == null)
    {
      return;
    }

    if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GUILD) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
    {
      return;
    }

    M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, bundle.Id));
  }

  /// <summary>
  /// Sends a visit request for the clicked row's player. No answer callback is given here.
  /// </summary>
  public void OnClickVisit(GameObject obj)
  {
    UIRankBundleData bundle = obj.GetComponentInParent<UIRankBundleData>();
    // Visiting or attacking your own entry is ignored.
    if (bundle == null || bundle.Id == Player.Instance.PcDbId)
    {
      return;
    }

    CGVisitReqPacket packet = new CGVisitReqPacket();
    packet.TargetPcId = bundle.Id;
    GGameServer.Instance.Send(packet);
  }

  /// <summary>
  /// Opens party setting for attacking the clicked row's rank, passing along the current list keep
  /// time.
  /// </summary>
  public void OnClickRankRobEnter(GameObject obj)
  {
    UIRankBundleData bundle = obj.GetComponentInParent<UIRankBundleData>();
    if (bundle == null || bundle.Id == Player.Instance.PcDbId)
    {
      return;
    }

    PagePartySetting.RankRobBattlePageData pageData = PagePartySetting.RankRobBattlePageData.CreateRankRobData(bundle.Rank, Player.Instance.RankRobListKeepTime);
    M2.UI.PushAdditivePage(UIPageKind.Page_PartySetting, pageData);
  }

  /// <summary>
  /// Starts a real-time PvP match for the current COMPETITION sub tab. Each gate returns early when
  /// it fails, then the matching check is run and the room request is sent. The 1v1 path checks
  /// settlement time before the stage clear, while 3v3 checks the stage clear first.
  /// </summary>
  public void OnClickCompetition(GameObject obj)
  {
    if (RankSubTabType == RankSubTabType.PVP_1VS1)
    {
      if (Player.Instance.IsCalculateRankTime(true, StageType.PVP_ONE_VS_ONE))
      {
        return;
      }

      Stage_Data stage_Data = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.ONEVSONE_PVP);

      if (!Player.Instance.IsClearStageShowDialog(stage_Data.REQUIRE_STAGE, true))
      {
        return;
      }

      if (!Player.Instance.CheckPvpEventTimeDataAndOpenTime(StageType.PVP_ONE_VS_ONE))
      {
        return;
      }

      if (Player.Instance.CanRegisterMatching(true))
      {
        GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.ONEVSONE_PVP, stage_Data.ID);
      }
    }
    else if (RankSubTabType == RankSubTabType.PVP_3VS3)
    {
      Stage_Data stage_Data = GPvpBattleHelper.GetRealtimeMatchStageTableData(RealtimeMatchType.THREEVSTHREE_PVP);

      if (!Player.Instance.IsClearStageShowDialog(stage_Data.REQUIRE_STAGE, true))
      {
        return;
      }

      if (Player.Instance.IsCalculateRankTime(true, StageType.PVP_THREE_VS_THREE))
      {
        return;
      }

      if (!Player.Instance.CheckPvpEventTimeDataAndOpenTime(StageType.PVP_THREE_VS_THREE))
      {
        return;
      }

      if (Player.Instance.CanRegisterMatching(true))
      {
        GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.THREEVSTHREE_PVP, stage_Data.ID);
      }
    }
  }
  #endregion ButtonCallback

  public override UIPageKind GetPageKind()
  {
    return UIPageKind.Page_Rank;
  }

  /// <summary>
  /// Closing pops this page by its own kind, the same way the navigation buttons close it.
  /// </summary>
  public override UIEventListener.VoidDelegate CloseCallback
  {
    get
    {
      return delegate (GameObject obj)
      {
        M2.UI.PopAdditivePage(GetPageKind());
      };
    }
  }

  public override UIWebHelpKind[] WebHelpKind
  {
    get
    {
      return new UIWebHelpKind[] { UIWebHelpKind.GUIDE_RANKING_01 };
    }
  }

  public override void SetPageData(PageBaseData pageData)
  {
    // This assumes a PageRank.PageData. Any other type gives null here, and the next line throws.
    PageData pageRankData = pageData as PageData;

    // These values are used by OnPostEnable: OnlyOneRankTabView filters initialize, and the tab
    // pair picks the first view.
    RankTabType = pageRankData.RankTabType;
    RankSubTabType = pageRankData.RankSubTabType;
    OnlyOneRankTabView = pageRankData.OnlyOneRankTabView;
    RankContentEnterView = pageRankData.RankContentEnterView;
  }

  /// <summary>
  /// Runs before the page is shown. It drops any pending paging request and hides the spinner and
  /// placeholder.
  /// </summary>
  public override void OnPreEnable()
  {
    base.OnPreEnable();

    IsRequesetRank = false;
    PreInitialize();
  }

  /// <summary>
  /// Runs after the page is shown. It builds the tabs from the current locks, then opens the tab
  /// and sub tab stored by SetPageData.
  /// </summary>
  public override void OnPostEnable()
  {
    initialize();

    // Forces a rebuild even when the tab matches the stored one, because the dictionaries were
    // just recreated.
    OnChangeTab(RankTabType, true);
  }
}
