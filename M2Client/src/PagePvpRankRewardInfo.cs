using System;
using System.Collections.Generic;
using M2;


/// <summary>
/// 랭킹 안내 UI Page 클래스
/// </summary>
public class PagePvpRankRewardInfo : PageViewWithPageWindow
{
    #region Page Data Class
    /// <summary>
    /// 랭킹 팝업 UI 초기화 데이터
    /// </summary>
    public class PageData : PageBaseData
    {
        /// <summary>
        /// 초기화 데이터 생성 함수
        /// </summary>
        public PageData(RankTabType rankSubType, RankSubTabType rankSubTabType)
            : base(UIPageKind.Page_PvpRankRewardInfo)
        {
            // The constructor's first parameter is stored as the main rank type; the second one
            // picks the sub-tab inside that ranking.
            this.RankTabType = rankSubType;
            this.RankSubTabType = rankSubTabType;
        }

        /// <summary>
        /// 각 랭킹별 Type
        /// </summary>
        public RankTabType RankTabType { get; private set; }

        /// <summary>
        /// 각 랭킹의 서브 텝 Type
        /// </summary>
        public RankSubTabType RankSubTabType { get; private set; }
    }
    #endregion Page Data Class

    #region RewardSlot Data Class
    /// <summary>
    /// 리워드 보상을 나타내는 슬롯 데이터 구조체
    /// </summary>
    public class RewardSlotData
    {
        /// <summary>
        /// Says which constructor built the slot, and so which fields hold data. Only REWARD and
        /// REWARD_DESC fill the reward arrays. Only POINT_INFO fills TierPointType and
        /// TierResetPoint.
        /// </summary>
        public enum RewardSlotType
        {
            REWARD,
            POINT_INFO,
            REWARD_DESC
        }

        /// <summary>
        /// Set only by the constructors. A slot never changes kind after it is built.
        /// </summary>
        public RewardSlotType SlotType;

        /// <summary>
        /// 등급
        /// </summary>
        public int Rank;

        /// <summary>
        /// 리워드 Slot 타이틀
        /// </summary>
        public string RewardSlotTitle;

        /// <summary>
        /// 보상
        /// </summary>
        public string[] RewardItemList = new string[2];

        /// <summary>
        /// 보상 개수
        /// </summary>
        public M2Int[] RewardCountList = new M2Int[2];

        /// <summary>
        /// Texture Point Type
        /// </summary>
        public TexturePointType TierPointType;

        /// <summary>
        /// 티어 리셋 포인트
        /// </summary>
        public int TierResetPoint;

        /// <summary>
        /// 랭크 구간 설명
        /// </summary>
        public string RankDesc = string.Empty;

        /// <summary>
        /// 보상
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="rewardSlotTitle"></param>
        /// <param name="rewardItemList"></param>
        /// <param name="rewardCountList"></param>
        public RewardSlotData(int rank, string rewardSlotTitle, string[] rewardItemList, M2Int[] rewardCountList)
        {
            SlotType = RewardSlotType.REWARD;
            Rank = rank;
            RewardSlotTitle = rewardSlotTitle;
            // The caller's array is stored by reference, replacing the default two-element arrays.
            // A table row's array is therefore shared, not copied.
            RewardItemList = rewardItemList;
            RewardCountList = rewardCountList;
        }

        /// <summary>
        /// 티어 포인트 정보
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="rewardSlotTitle"></param>
        /// <param name="tierPointType"></param>
        /// <param name="tierResetPoint"></param>
        public RewardSlotData(int rank, string rewardSlotTitle, TexturePointType tierPointType, int tierResetPoint)
        {
            // A tier-info slot keeps the default two-element reward arrays, whose entries are null
            // and zero. Its RankDesc stays empty until SetTierDesc runs over the list.
            SlotType = RewardSlotType.POINT_INFO;
            Rank = rank;
            RewardSlotTitle = rewardSlotTitle;
            TierPointType = tierPointType;
            TierResetPoint = tierResetPoint;
        }

        /// <summary>
        /// 랭크, 보상+보상 구간 설명
        /// </summary>
        /// <param name="rank"></param>
        /// <param name="rewardSlotTitle"></param>
        /// <param name="desc"></param>
        /// <param name="rewardItemList"></param>
        /// <param name="rewardCountList"></param>
        public RewardSlotData(int rank, string rewardSlotTitle, string desc, string[] rewardItemList, M2Int[] rewardCountList)
        {
            SlotType = RewardSlotType.REWARD_DESC;
            Rank = rank;
            RewardSlotTitle = rewardSlotTitle;
            RewardItemList = rewardItemList;
            RewardCountList = rewardCountList;

            // Goes through SetRankDesc, so the desc is set in the same way for every slot kind.
            SetRankDesc(desc);
        }

        /// <summary>
        /// 랭크 구간 설명 셋팅
        /// </summary>
        /// <param name="desc"></param>
        public void SetRankDesc(string desc)
        {
            // Overwrites any earlier desc. SetTierDesc relies on this to fill POINT_INFO slots
            // after they are built and sorted.
            RankDesc = desc; 
        }
    }
    #endregion RewardSlot Data Class

    #region TabType Enum
    /// <summary>
    /// UI의 상단의 Tab별 Type
    /// </summary>
    public enum TabType
    {
        /// <summary>
        /// 등급 
        /// </summary>
        RANK_REWARD,

        /// <summary>
        /// 등급 보상
        /// </summary>
        TIER_REWARD,

        /// <summary>
        /// 등급 정보
        /// </summary>
        TIER_INFO,

        /// <summary>
        /// 일간 보상
        /// </summary>
        DAY_REWARD,

        /// <summary>
        /// 주간 보상
        /// </summary>
        WEEK_REWARD,

        /// <summary>
        /// 선착 보상
        /// </summary>
        FIRST_REWARD,
    }
    #endregion TabType Enum

    #region Public UI Component Variables
    /// <summary>
    /// The tab currently shown. Initialize sets it for the ranking type, and each tab click changes
    /// it. OnChangeData uses it as part of the lookup key.
    /// </summary>
    public TabType Type;

    // 등급 보상 Tab 버튼 UI
    public UITab RankReward;

    // 티어 보상 Tab 버튼 UI
    public UITab TierReward;

    // 티어 정보 Tab 버튼 UI
    public UITab TierInfo;

    // 일간 보상 Tab 버튼 UI
    public UITab DayReward;

    // 주간 보상 Tab 버튼 UI
    public UITab WeekReward;

    // 선착 보상 Tab 버튼 UI
    public UITab FirstReward;

    // TabButton들이 층된 Grid UI
    public UIGrid TabGrid;

    // Slot들의 RecyclingContent UI
    public UIRecyclingContent RecyclingContent;
    #endregion Public UI Component Variables

    #region Private Member Variables
    // 각 랭크 Type
    private RankTabType mRankTabType;

    // 월드 보스 서브 랭크 Type
    private RankSubTabType mRankSubTabType;

    // 각 Type별 리워드 Slot 데이터
    // KeyValuePair<KeyValuePair<RankTabType(랭킹 Type), RankSubTabType>, TabType(Title에 표시될 Type)>, List<리워드 Slot 데이터>
    // The sub type is COMPETITION's own (1vs1 and 3vs3 have their own lists); the others are
    // stored under ALL.
    private Dictionary<KeyValuePair<KeyValuePair<RankTabType, RankSubTabType>, TabType>, List<RewardSlotData>> mRankRewardSlotDataDic = new Dictionary<KeyValuePair<KeyValuePair<RankTabType, RankSubTabType>, TabType>, List<RewardSlotData>>();

    // 월드 보스 보상 Slot 데이터
    // RankSubTabType(서브 랭킹 Type), List<리워드 Slot 데이터>
    private Dictionary<RankSubTabType, List<RewardSlotData>> mRankWorldBossRewardSlotDataDic = new Dictionary<RankSubTabType, List<RewardSlotData>>(new RankSubTabTypeComparer());

    // 어비셜 타워 보상 Slot 데이터
    // IMMO SET, List<리워드 Slot 데이터>
    private Dictionary<int, List<RewardSlotData>> mRankAbyssalRewardSlotDataDic = new Dictionary<int, List<RewardSlotData>>();

    // 배틀 필드 보상 Slot 데이터
    private Dictionary<RankTabType, List<RewardSlotData>> mRankBattleFieldRewardSlotDataDic = new Dictionary<RankTabType, List<RewardSlotData>>(new RankTabTypeComparer());

    // 배틀 필드 보상 Slot 데이터가 만들어진 서브 랭크 Type
    private RankSubTabType mBattleFieldRewardSubTabType;
    
    // 약탈전 보상 데이터
    private Dictionary<TabType, List<RewardSlotData>> mRankRobRewardDataDic = new Dictionary<TabType, List<RewardSlotData>>(new PagePvpRankRewardInfoTabTypeComparer());

    #endregion Private Member Variables

    #region Public Member Variables
    /// <summary>
    /// UI에 PVP랭킹 팝업이 표시될때 활성화되는 리워드 슬롯 데이터 
    /// </summary>
    [NonSerialized]
    public List<RewardSlotData> RewardSlotList = new List<RewardSlotData>();
    #endregion Public Member Variables

    #region Override Methods
    // UI Type
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PvpRankRewardInfo;
    }

    // 초기화 데이터 셋팅
    public override void SetPageData(PageBaseData pageData)
    {
        // The argument must be this page's PageData. The "as" cast yields null for any other type,
        // and the next line then throws.
        PageData data = pageData as PageData;
        mRankTabType = data.RankTabType;
        mRankSubTabType = data.RankSubTabType;
    }

    // 초기화 함수
    public override void OnPostEnable()
    {
        // Rebuilds the tabs and the list every time the page is enabled, so a reopened popup picks
        // up the ranking type from the latest SetPageData.
        Initialize();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return (go) =>
                {
                    // Closing only pops this additive page. The cached slot dictionaries stay on
                    // the component.
                    M2.UI.PopAdditivePage(UIPageKind.Page_PvpRankRewardInfo);
                };
        }
    }

    public override string TitleLabelInfo
    {
        get
        {
            return M2Util.OutputString(M2StrID.POPUP_PVP_REWARDINFO_TITLE, StringType.UI, true);
        }
    }
    #endregion Override Methods

    #region Private Methods

    #region Awake()
    /// <summary>
    /// Tab 버튼 UI 이벤트 리스너 매핑 함수
    /// </summary>
    void Awake()
    {
        // Handlers are wired once per component. Because they ignore their GameObject argument,
        // MoveTab can call them with null.
        RankReward.EventListener.onClick = OnClickRankRewardTab;
        TierReward.EventListener.onClick = OnClickTierRewardTab;
        TierInfo.EventListener.onClick = OnClickTierInfoTab;
        DayReward.EventListener.onClick = OnClickDayRewardTab;
        WeekReward.EventListener.onClick = OnClickWeekRewardTab;
        FirstReward.EventListener.onClick = OnClickFirstRewardTab;
    }
    #endregion Awake()

    #region Initialize()
    /// <summary>
    /// UI 초기화을 위한 함수
    /// </summary>
    public void Initialize()
    {
        // 버튼 초기화
        RankReward.SafeSetActive(false);
        // Every tab is hidden first, so no tab from an earlier ranking type stays visible after
        // reopening.
        TierReward.SafeSetActive(false);
        TierInfo.SafeSetActive(false);
        DayReward.SafeSetActive(false);
        WeekReward.SafeSetActive(false);
        FirstReward.SafeSetActive(false);

        // 랭킹 종류에 따라
        // Tab 버튼 활성화 비활성화 처리
        switch (mRankTabType)
        {
            // Tier 1,2 (혈투의 검투사, 초급 검투사)
            case RankTabType.COMBAT_POWER:
                // 혈투의 검투사, 초급 검투사 Type은
                // 등급, 등급 보상 Tab 버튼 표시
                Type = TabType.RANK_REWARD;
                RankReward.SafeSetActive(true);
                TierReward.SafeSetActive(true);
                TierInfo.SafeSetActive(true);
                break;

            // PVP 3vs3 - 마령장
            case RankTabType.TOWN_BATTLE:
                // 등급, 등급 정보 Tab 버튼 표시
                // 등급 보상 Tab 버튼은 SDK 설정에 따라 표시한다.
                Type = TabType.RANK_REWARD;
                RankReward.SafeSetActive(true);
                // The tier-reward tab is shown only when this SDK property is true.
                TierReward.SafeSetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_TOWNBATTLE_TIER_REWARD));
                TierInfo.SafeSetActive(true);
                break;

            // PVP 1vs1 - 수렵대회
            // 월드보스 - 연기를 파헤치는 자
            // 어비셜 타워 - 저주받은 어비셜 타워
            // PVP - 배틀 필드
            // GUILD WAR - 영토 지배전
            case RankTabType.COMPETITION:
            // These ranking types show only the rank tab, because each of them has a single reward
            // list.
            case RankTabType.ABYSSALTOWER:
            case RankTabType.WORLD_BOSS:
            case RankTabType.BATTLE_FIELD:
            case RankTabType.GUILD_WAR:
                Type = TabType.RANK_REWARD;
                RankReward.SafeSetActive(true);
                break;

            //약탈전
            case RankTabType.RANK_ROB:
                // Plunder has no rank tab. It opens on the daily tab, and its three tabs map to
                // the three keys built in InitData.
                Type = TabType.DAY_REWARD;
                RankReward.SafeSetActive(false);
                DayReward.SafeSetActive(true);
                WeekReward.SafeSetActive(true);
                FirstReward.SafeSetActive(true);
                break;

            // Any other ranking type shows no tab, and Type keeps its previous value.
            default:

                break;
        }

        // Tab 버튼 UI 활성화 된 수량에 따라 변경된 UI Size을 재정렬 해준다.
        TabGrid.RepositionImmediately();

        // 초기 UI 데이터 초기화
        InitData();

        // 초기 Tab 처리
        MoveTab();
    }
    #endregion Initialize()

    #region InitData()
    /// <summary>
    /// UI의 데이터 초기화 함수
    /// </summary>
    private void InitData()
    {
        // 만약 데이터가 만들어 지지 않았으면 조회해서 담아둔다.
        if (mRankRewardSlotDataDic.Count <= 0 || mRankWorldBossRewardSlotDataDic.Count <= 0
            || mRankRobRewardDataDic.Count <= 0)
        {
            // 혹시라도 데이터가 존재하면 클리어 시켜 놓는다.
            mRankRewardSlotDataDic.Clear();
            // Clearing before rebuilding is required. The world boss and plunder branches use
            // Dictionary.Add, which throws on a duplicate key. Those entries are rebuilt whenever
            // any one of the three dictionaries is empty.
            mRankWorldBossRewardSlotDataDic.Clear();
            mRankRobRewardDataDic.Clear();

            // PVP 1vs1 - 수렵대회
            SetRewardSlotData(RankTabType.COMPETITION, RankSubTabType.PVP_1VS1, TabType.RANK_REWARD);

            // PVP 3vs3 - 혈투의 검투사
            SetRewardSlotData(RankTabType.COMPETITION, RankSubTabType.PVP_3VS3, TabType.RANK_REWARD);
            // TIER_INFO is built before TIER_REWARD, but the order does not matter. Each call
            // fills its own key from the same tier table.
            SetRewardSlotData(RankTabType.COMPETITION, RankSubTabType.PVP_3VS3, TabType.TIER_INFO);
            SetRewardSlotData(RankTabType.COMPETITION, RankSubTabType.PVP_3VS3, TabType.TIER_REWARD);

            // PVP 3vs3 - 마령장
            SetRewardSlotData(RankTabType.TOWN_BATTLE, RankSubTabType.ALL, TabType.RANK_REWARD);
            SetRewardSlotData(RankTabType.TOWN_BATTLE, RankSubTabType.ALL, TabType.TIER_INFO);
            SetRewardSlotData(RankTabType.TOWN_BATTLE, RankSubTabType.ALL, TabType.TIER_REWARD);

            // BATTLE FIELD
            SetRewardSlotData(RankTabType.BATTLE_FIELD, RankSubTabType.ALL, TabType.RANK_REWARD);

            // WORLD BOSS
            SetRewardSlotData(RankTabType.WORLD_BOSS, RankSubTabType.INDIVIDUAL, TabType.RANK_REWARD);
            // Only INDIVIDUAL and GUILD are stored for the world boss. OnChangeData reads the
            // world-boss dictionary with the indexer, so any other sub type throws there.
            SetRewardSlotData(RankTabType.WORLD_BOSS, RankSubTabType.GUILD, TabType.RANK_REWARD);

            // 약탈전
            SetRewardSlotData(RankTabType.RANK_ROB, RankSubTabType.RANK_ROB_RANK, TabType.DAY_REWARD);
            // Each plunder tab gets its own key. These three are the only keys OnChangeData can
            // read for RANK_ROB.
            SetRewardSlotData(RankTabType.RANK_ROB, RankSubTabType.RANK_ROB_RANK, TabType.WEEK_REWARD);
            SetRewardSlotData(RankTabType.RANK_ROB, RankSubTabType.RANK_ROB_RANK, TabType.FIRST_REWARD);

            
            // GUILD WAR
            SetRewardSlotData(RankTabType.GUILD_WAR, RankSubTabType.ALL, TabType.RANK_REWARD);
        }
    }

    /// <summary>
    /// UI에서 사용될 리워드 슬롯 데이터 셋팅
    /// </summary>
    /// <param name="rankType"></param>
    /// <param name="rankSubType"></param>
    /// <param name="tabType"></param>
    private void SetRewardSlotData(RankTabType rankType, RankSubTabType rankSubType, TabType tabType)
    {
        // The key holds the rank type, the sub type and the tab, so 1vs1 and 3vs3 keep their own
        // lists.
        KeyValuePair<KeyValuePair<RankTabType, RankSubTabType>, TabType> key = new KeyValuePair<KeyValuePair<RankTabType, RankSubTabType>, TabType>(new KeyValuePair<RankTabType, RankSubTabType>(rankType, rankSubType), tabType);
        List<RewardSlotData> valueList = new List<RewardSlotData>();

        // Each branch reads one game table, turns every row into a slot, sorts the slots and
        // stores them. Rows are read again by key inside the loop, which gives the same row as
        // data.Value.
        switch (rankType)
        {
            // PVP 1vs1, PVP 3vs3 릴리스 기준 서브 타입 전부 같음.
            case RankTabType.COMPETITION:
                // PVP 1vs1 - 수렵대회
                if (rankSubType == RankSubTabType.PVP_1VS1)
                {
                    if (tabType == TabType.RANK_REWARD)
                    {
                        // Rank labels are formatted with COMMON_TEXT_RANKPLACING around the row's
                        // RANK value.
                        foreach (KeyValuePair<M2Int, PvP_Winning_Rate_1vs1_Reward_Weekly_Data> data in M2TableDB.PvP_Winning_Rate_1vs1_Reward_Weekly.rowsByID)
                        {
                            RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                            M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.PvP_Winning_Rate_1vs1_Reward_Weekly.rowsByID[data.Key].RANK),
                            new string[] { M2TableDB.PvP_Winning_Rate_1vs1_Reward_Weekly.rowsByID[data.Key].REWARD },
                            new M2Int[] { M2TableDB.PvP_Winning_Rate_1vs1_Reward_Weekly.rowsByID[data.Key].REWARD_COUNT });

                            valueList.Add(temp);
                        }

                        // Rank lists go in ascending order, so the best rank comes first.
                        valueList.Sort(ComparisonRankRewardData);
                    }

                    // ContainsKey guards the Add. This lets InitData call the builder again
                    // without an exception.
                    if (!mRankRewardSlotDataDic.ContainsKey(key))
                    {
                        mRankRewardSlotDataDic.Add(key, valueList);
                    }
                }

                // PVP 3vs3 - 혈투의 검투사
                if (rankSubType == RankSubTabType.PVP_3VS3)
                {
                    // 등급 보상
                    if (tabType == TabType.RANK_REWARD)
                    {
                        foreach (KeyValuePair<M2Int, Ranking_Reward_PvP_3vs3_Data> data in M2TableDB.Ranking_Reward_PvP_3vs3.rowsByID)
                        {
                            RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                            M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.Ranking_Reward_PvP_3vs3.rowsByID[data.Key].RANK),
                            M2TableDB.Ranking_Reward_PvP_3vs3.rowsByID[data.Key].REWARD,
                            M2TableDB.Ranking_Reward_PvP_3vs3.rowsByID[data.Key].REWARD_COUNT);

                            valueList.Add(temp);
                        }

                        valueList.Sort(ComparisonRankRewardData);
                    }
                    // 등급 보상
                    else if (tabType == TabType.TIER_REWARD)
                    {
                        foreach (KeyValuePair<M2Int, Tier_PvP_3vs3_Data> data in M2TableDB.Tier_PvP_3vs3.rowsByID)
                        {
                            RewardSlotData temp = new RewardSlotData((int)data.Value.TIER,
                                GUIHelper.GetPvpTierLabel((int)M2TableDB.Tier_PvP_3vs3.rowsByID[data.Key].TIER, rankType, rankSubType),
                                M2TableDB.Tier_PvP_3vs3.rowsByID[data.Key].TIER_REWARD_,
                                M2TableDB.Tier_PvP_3vs3.rowsByID[data.Key].TIER_REWARD_VALUE_);

                            valueList.Add(temp);
                        }

                        // Tier lists go in descending order of TIER. SetTierDesc depends on this
                        // order when it pairs each tier with the one before it.
                        valueList.Sort(ComparisonRankRewardDataReverse);
                    }
                    // 등급 정보
                    else if (tabType == TabType.TIER_INFO)
                    {
                        foreach (KeyValuePair<M2Int, Tier_PvP_3vs3_Data> data in M2TableDB.Tier_PvP_3vs3.rowsByID)
                        {
                            RewardSlotData temp = new RewardSlotData((int)data.Value.TIER,
                                GUIHelper.GetPvpTierLabel((int)M2TableDB.Tier_PvP_3vs3.rowsByID[data.Key].TIER, rankType, rankSubType),
                                TexturePointType.PVP3VS3,
                                M2TableDB.Tier_PvP_3vs3.rowsByID[data.Key].TIER_RESET_POINT);

                            valueList.Add(temp);
                        }

                        valueList.Sort(ComparisonRankRewardDataReverse);

                        // 한번만 계산하면됨. set한번에
                        SetTierDesc(ref valueList);
                    }

                    if (!mRankRewardSlotDataDic.ContainsKey(key))
                    {
                        mRankRewardSlotDataDic.Add(key, valueList);
                    }
                }

                break;

            // PVP 3vs3 - 마령장
            case RankTabType.TOWN_BATTLE:
                // 등급 보상
                if (tabType == TabType.RANK_REWARD)
                {
                    foreach (KeyValuePair<M2Int, Ranking_Reward_TownBattle_Data> data in M2TableDB.Ranking_Reward_TownBattle.rowsByID)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                        M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.Ranking_Reward_TownBattle.rowsByID[data.Key].RANK),
                        M2TableDB.Ranking_Reward_TownBattle.rowsByID[data.Key].REWARD,
                        M2TableDB.Ranking_Reward_TownBattle.rowsByID[data.Key].REWARD_COUNT);

                        valueList.Add(temp);
                    }

                    valueList.Sort(ComparisonRankRewardData);
                }
                // 등급 보상
                else if (tabType == TabType.TIER_REWARD)
                {
                    foreach (KeyValuePair<M2Int, Tier_TownBattle_Data> data in M2TableDB.Tier_TownBattle.rowsByID)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.TIER,
                            GUIHelper.GetPvpTierLabel((int)M2TableDB.Tier_TownBattle.rowsByID[data.Key].TIER, rankType, rankSubType),
                            M2TableDB.Tier_TownBattle.rowsByID[data.Key].TIER_REWARD_,
                            M2TableDB.Tier_TownBattle.rowsByID[data.Key].TIER_REWARD_VALUE_);

                        valueList.Add(temp);
                    }

                    valueList.Sort(ComparisonRankRewardDataReverse);
                }
                // 등급 정보
                else if (tabType == TabType.TIER_INFO)
                {
                    foreach (KeyValuePair<M2Int, Tier_TownBattle_Data> data in M2TableDB.Tier_TownBattle.rowsByID)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.TIER,
                            GUIHelper.GetPvpTierLabel((int)M2TableDB.Tier_TownBattle.rowsByID[data.Key].TIER, rankType, rankSubType),
                            TexturePointType.TOWNBATTLE,
                            M2TableDB.Tier_TownBattle.rowsByID[data.Key].TIER_RESET_POINT);

                        valueList.Add(temp);
                    }

                    valueList.Sort(ComparisonRankRewardDataReverse);

                    // 한번만 계산하면됨. set한번에
                    SetTierDesc(ref valueList);
                }

                if (!mRankRewardSlotDataDic.ContainsKey(key))
                {
                    mRankRewardSlotDataDic.Add(key, valueList);
                }

                break;

            // PVP - 배틀 필드
            case RankTabType.BATTLE_FIELD:
                // This list is built and sorted, but it is not stored in any dictionary. At
                // display time the battle field list comes from OnChangeData.
                if (tabType == TabType.RANK_REWARD)
                {
                    foreach (KeyValuePair<M2Int, Ranking_Reward_PvP_1vs1_Data> data in M2TableDB.Ranking_Reward_PvP_1vs1.rowsByID)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                        M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.Ranking_Reward_PvP_1vs1.rowsByID[data.Key].RANK),
                        M2TableDB.Ranking_Reward_PvP_1vs1.rowsByID[data.Key].REWARD,
                        M2TableDB.Ranking_Reward_PvP_1vs1.rowsByID[data.Key].REWARD_COUNT);

                        valueList.Add(temp);
                    }

                    valueList.Sort(ComparisonRankRewardData);
                }

                break;

            // 월드 보스 - 연기를 파헤치는 자
            case RankTabType.WORLD_BOSS:
                if (tabType == TabType.RANK_REWARD)
                {
                    if (rankSubType == RankSubTabType.INDIVIDUAL)
                    {
                        foreach (KeyValuePair<M2Int, World_Boss_Reward_Data> data in M2TableDB.World_Boss_Reward.rowsByID)
                        {
                            RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                            M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.World_Boss_Reward.rowsByID[data.Key].RANK),
                            M2TableDB.World_Boss_Reward.rowsByID[data.Key].REWARD,
                            M2TableDB.World_Boss_Reward.rowsByID[data.Key].REWARD_COUNT);

                            valueList.Add(temp);
                        }

                        valueList.Sort(ComparisonRankRewardData);
                        // Uses Add, with no ContainsKey check. It relies on InitData having
                        // cleared this dictionary first.
                        mRankWorldBossRewardSlotDataDic.Add(rankSubType, valueList);
                    }
                    else if (rankSubType == RankSubTabType.GUILD)
                    {
                        foreach (KeyValuePair<M2Int, World_Boss_Reward_Guild_Data> data in M2TableDB.World_Boss_Reward_Guild.rowsByID)
                        {
                            RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                            M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.World_Boss_Reward_Guild.rowsByID[data.Key].RANK),
                            M2TableDB.World_Boss_Reward_Guild.rowsByID[data.Key].REWARD,
                            M2TableDB.World_Boss_Reward_Guild.rowsByID[data.Key].REWARD_COUNT);

                            valueList.Add(temp);
                        }

                        valueList.Sort(ComparisonRankRewardData);
                        mRankWorldBossRewardSlotDataDic.Add(rankSubType, valueList);
                    }
                }

                break;

            // 약탈전
            case RankTabType.RANK_ROB:
                // 일간 보상
                if (tabType == TabType.DAY_REWARD)
                {
                    foreach (KeyValuePair<M2Int, RANKROB_Ranking_Reward_Daily_Data> data in M2TableDB.RANKROB_Ranking_Reward_Daily.rowsByID)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                        M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.RANKROB_Ranking_Reward_Daily.rowsByID[data.Key].RANK),
                        M2TableDB.RANKROB_Ranking_Reward_Daily.rowsByID[data.Key].REWARD,
                        M2TableDB.RANKROB_Ranking_Reward_Daily.rowsByID[data.Key].REWARD_COUNT);

                        valueList.Add(temp);
                    }
                }

                // 주간 보상
                else if (tabType == TabType.WEEK_REWARD)
                {
                    foreach (KeyValuePair<M2Int, RANKROB_Ranking_Reward_Weekly_Data> data in M2TableDB.RANKROB_Ranking_Reward_Weekly.rowsByID)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                        M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.RANKROB_Ranking_Reward_Weekly.rowsByID[data.Key].RANK),
                        M2TableDB.RANKROB_Ranking_Reward_Weekly.rowsByID[data.Key].REWARD,
                        M2TableDB.RANKROB_Ranking_Reward_Weekly.rowsByID[data.Key].REWARD_COUNT);

                        valueList.Add(temp);
                    }
                }

                // 선착 보상
                else if (tabType == TabType.FIRST_REWARD)
                {
                    // Iterates rowsByRANK, unlike the other tables, so data.Key is the rank key
                    // used for the lookups below.
                    foreach (var data in M2TableDB.RANKROB_Ranking_Reward_Archievement.rowsByRANK)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                        M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.RANKROB_Ranking_Reward_Archievement.rowsByRANK[data.Key].RANK),
                        M2Util.OutputStringFormat(M2StrID.RANK_ROB_REWARD_FIRST_DESC, M2TableDB.RANKROB_Ranking_Reward_Archievement.rowsByRANK[data.Key].REWARD_STEP),
                        M2TableDB.RANKROB_Ranking_Reward_Archievement.rowsByRANK[data.Key].REWARD,
                        M2TableDB.RANKROB_Ranking_Reward_Archievement.rowsByRANK[data.Key].REWARD_COUNT);

                        valueList.Add(temp);
                    }
                }


                // All three plunder tabs are sorted in ascending rank order.
                valueList.Sort(ComparisonRankRewardData);

                // TabType에 따라서 데이터 Add 해주는데, TabType별 리워드 데이터를 가지는 형태이기에
                // 함수에서 체크하지않고 바로 Add 시켜준다.
                mRankRobRewardDataDic.Add(tabType, valueList);
                break;

            // GUILD WAR
            case RankTabType.GUILD_WAR:
                // 등급 보상
                if (tabType == TabType.RANK_REWARD)
                {
                    foreach (KeyValuePair<M2Int, Guild_War_Ranking_Reward_Data> data in M2TableDB.Guild_War_Ranking_Reward.rowsByID)
                    {
                        RewardSlotData temp = new RewardSlotData((int)data.Value.RANK,
                        M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, M2TableDB.Guild_War_Ranking_Reward.rowsByID[data.Key].RANK),
                        M2TableDB.Guild_War_Ranking_Reward.rowsByID[data.Key].REWARD,
                        M2TableDB.Guild_War_Ranking_Reward.rowsByID[data.Key].REWARD_COUNT);

                        valueList.Add(temp);
                    }
                }

                if (!mRankRewardSlotDataDic.ContainsKey(key))
                {
                    mRankRewardSlotDataDic.Add(key, valueList);
                }
                break;
        }
    }

    /// <summary>
    /// 티어별 포인트 범위 설정하는 함수
    /// </summary>
    /// <param name="valueList"></param>
    private void SetTierDesc(ref List<RewardSlotData> valueList)
    {
        // Fills the point range text for tier slots already sorted by descending TIER. An empty
        // list does nothing.
        for (int i = 0; i < valueList.Count; i++)
        {
            int min = 0;
            int max = 0;

            if (i == 0)
            {
                // 첫번째
                min = 0;
                // For the first entry, the first format argument is its own reset point and the
                // second is 0.
                max = valueList[i].TierResetPoint;
            }
            else if (i == valueList.Count - 1)
            {
                // 마지막
                min = valueList[i - 1].TierResetPoint - 1;
                // For the last entry, the first format argument is 0. It is rendered as a number,
                // because GetPointMinToMaxString blanks only its second parameter. The second
                // argument is the previous entry's reset point minus 1.
                max = 0;
            }
            else
            {
                // For a middle entry, the first argument is the previous entry's reset point minus
                // 1 and the second is its own reset point. For example, with neighbours 1500 and
                // 1000, the entry with 1000 is formatted with arguments (1000, 1499).
                min = valueList[i - 1].TierResetPoint - 1;
                max = valueList[i].TierResetPoint;
            }

            // Locals named max and min go into the min and max parameters in that order. What is
            // shown is decided by the argument order, not by the local names.
            valueList[i].SetRankDesc(GetPointMinToMaxString(max, min));
        }
    }

    /// <summary>
    /// 티어별 포인트 범위 설정하는 포맷 함수
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    private string GetPointMinToMaxString(int min, int max)
    {
        // A value of zero or below gives an empty string, so the upper end of an open-ended range
        // shows no number. The first value is always printed, even when it is 0.
        string maxString = (max > 0) ? GUIHelper.GetLabelByNumberFormat(max) : string.Empty;

        return M2Util.OutputStringFormat(M2StrID.RANK_REWARD_POINT_INFO_SLOT_DESC,
        GUIHelper.GetLabelByNumberFormat(min),
        maxString);
    }
    #endregion InitData()

    #region MoveTab()
    /// <summary>
    /// 초기 Type에 맞는 Tab 버튼 이벤트 보내주는 함수
    /// </summary>
    private void MoveTab()
    {
        // Sends the initial tab through the same handler a click would use, so the selection
        // state, data and list are set up in one place.
        switch (Type)
        {
            // 등급
            case TabType.RANK_REWARD:
                OnClickRankRewardTab(null);
                break;

            // 등급 보상
            case TabType.TIER_REWARD:
                OnClickTierRewardTab(null);
                break;

            // 등급 정보
            case TabType.TIER_INFO:
                OnClickTierInfoTab(null);
                break;

            // 일간 보상
            case TabType.DAY_REWARD:
                OnClickDayRewardTab(null);
                break;

            // 주간 보상
            case TabType.WEEK_REWARD:
                OnClickWeekRewardTab(null);
                break;

            // 선착 보상
            case TabType.FIRST_REWARD:
                OnClickFirstRewardTab(null);
                break;
        }
    }
    #endregion MoveTab()

    #region UpdateUI()
    /// <summary>
    /// 탭을 변경했을때 슬롯 UI Y축을 초기화 해줘야되는지
    /// </summary>
    /// <param name="resetPosition"></param>
    private void UpdateUI(bool resetPosition)
    {
        // A tab change passes true. The other branch is used only when a caller passes false; no
        // such caller appears here.
        if (resetPosition)
            RecyclingContent.SortAlphabetically();
        else
            RecyclingContent.ResetChild();
    }
    #endregion UpdateUI()

    #region Tab OnClick Methods
    /// <summary>
    /// 등급 Tab 버튼 이벤트 처리
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickRankRewardTab(UnityEngine.GameObject obj)
    {
        // Each handler only sets Type and defers to OnChangeTab. The clicked GameObject is not
        // used.
        Type = TabType.RANK_REWARD;

        OnChangeTab();
    }
    
    /// <summary>
    /// 등급 보상 Tab 버튼 이벤트 처리  
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickTierRewardTab(UnityEngine.GameObject obj)
    {
        Type = TabType.TIER_REWARD;

        OnChangeTab();
    }

    /// <summary>
    /// 등급 정보 Tab 버튼 이벤트 처리
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickTierInfoTab(UnityEngine.GameObject obj)
    {
        Type = TabType.TIER_INFO;

        OnChangeTab();
    }

    /// <summary>
    /// 일간 보상 Tab 버튼 이벤트 처리 
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickDayRewardTab(UnityEngine.GameObject obj)
    {
        Type = TabType.DAY_REWARD;

        OnChangeTab();
    }

    /// <summary>
    /// 주간 보상 Tab 버튼 이벤트 처리
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickWeekRewardTab(UnityEngine.GameObject obj)
    {
        Type = TabType.WEEK_REWARD;

        OnChangeTab();
    }

    /// <summary>
    /// 선착 보상 Tab 버튼 이벤트 처리
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickFirstRewardTab(UnityEngine.GameObject obj)
    {
        Type = TabType.FIRST_REWARD;

        OnChangeTab();
    }

    /// <summary>
    /// 랭킹 보상 UI Tab 버튼 클릭 시 이벤트 처리
    /// </summary>
    private void OnChangeTab()
    {
        // 선택된 버튼 체크
        bool bRankReward = (Type == TabType.RANK_REWARD);
        // Exactly one flag is true, so exactly one tab is drawn as selected. Hidden tabs also get
        // false.
        bool bTierReward = (Type == TabType.TIER_REWARD);
        bool bTierInfo = (Type == TabType.TIER_INFO);
        bool bDayReward = (Type == TabType.DAY_REWARD);
        bool bWeekReward = (Type == TabType.WEEK_REWARD);
        bool bFirstReward = (Type == TabType.FIRST_REWARD);

        // Tab 버튼 선택 처리
        RankReward.Value = bRankReward;
        TierReward.Value = bTierReward;
        TierInfo.Value = bTierInfo;
        DayReward.Value = bDayReward;
        WeekReward.Value = bWeekReward;
        FirstReward.Value = bFirstReward;

        // Tab 버튼 클릭 시 변경된 UI Type에 따라 리워드 슬롯 데이터 변경 처리
        OnChangeData();

        // The data must be switched before the list is refreshed, because the refresh reads
        // RewardSlotList.
        UpdateUI(true);
    }
    #endregion Tab OnClick Methods

    #region OnChangeData()
    /// <summary>
    /// 변경된 UI Type에 따라 리워드 슬롯 데이터 변경 처리
    /// </summary>
    private void OnChangeData()
    {
        switch (mRankTabType)
        {
            // 월드보스, 어비셜타워, 배틀필드는 TabType별 데이터가 동일해서 별도로 처리
            // 월드 보스
            case RankTabType.WORLD_BOSS:
                // Keyed by sub type alone, because the world boss has one list per sub type
                // whatever the tab. A sub type that was never built throws KeyNotFoundException.
                RewardSlotList = mRankWorldBossRewardSlotDataDic[mRankSubTabType];
                break;

            // 어비셜 타워
            case RankTabType.ABYSSALTOWER:
                {
                    // The tower reward list depends on the player's daily set id. It is cached per
                    // id, so a different set on another day builds its own entry.
                    int immoSetId = Player.Instance.AbyssalTowerData.GetDailyAbyssalSetId();
                    if (!mRankAbyssalRewardSlotDataDic.ContainsKey(immoSetId))
                    {
                        List<RewardSlotData> temp = new List<RewardSlotData>();
                        List<Abyssal_Ranking_Reward_Data> abyssalReward = M2TableDB.Abyssal_Ranking_Reward.SelectBySET(immoSetId);
                        // A null table result leaves the list empty. That empty list is still
                        // cached under the id.
                        if (abyssalReward != null)
                        {
                            for (int i = 0; i < abyssalReward.Count; i++)
                            {
                                RewardSlotData data = new RewardSlotData((int)abyssalReward[i].RANK,
                                M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, abyssalReward[i].RANK),
                                new string[] { abyssalReward[i].REWARD },
                                new M2Int[] { abyssalReward[i].REWARD_COUNT });

                                temp.Add(data);
                            }
                        }

                        temp.Sort(ComparisonRankRewardData);

                        mRankAbyssalRewardSlotDataDic.Add(immoSetId, temp);
                    }

                    RewardSlotList = mRankAbyssalRewardSlotDataDic[immoSetId];
                }
                break;

            // PVP - 배틀 필드
            case RankTabType.BATTLE_FIELD:
                // The cache is keyed by the rank type. It is rebuilt when the sub type differs
                // from the one it was built for.
                if (mRankBattleFieldRewardSlotDataDic.ContainsKey(mRankTabType) && mBattleFieldRewardSubTabType != mRankSubTabType)
                    mRankBattleFieldRewardSlotDataDic.Remove(mRankTabType);
                if (!mRankBattleFieldRewardSlotDataDic.ContainsKey(mRankTabType))
                {
                    List<RewardSlotData> temp = new List<RewardSlotData>();
                    // The sub type is cast to int and used as the spot index in the battle field
                    // table.
                    List<Ranking_Reward_BattleField_Data> battleFieldReward = M2TableDB.Ranking_Reward_BattleField.SelectBySPOT_INDEX((int)mRankSubTabType);
                    if (battleFieldReward != null)
                    {
                        for (int i = 0; i < battleFieldReward.Count; i++)
                        {
                            RewardSlotData data = new RewardSlotData((int)battleFieldReward[i].RANK,
                            M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, battleFieldReward[i].RANK),
                            new string[] { battleFieldReward[i].REWARD, string.Empty },
                            new M2Int[] { battleFieldReward[i].REWARD_COUNT, 0 });

                            temp.Add(data);
                        }
                    }

                    temp.Sort(ComparisonRankRewardData);

                    mRankBattleFieldRewardSlotDataDic.Add(mRankTabType, temp);
                    mBattleFieldRewardSubTabType = mRankSubTabType;
                }

                RewardSlotList = mRankBattleFieldRewardSlotDataDic[mRankTabType];
                break;

            // 약탈전
            case RankTabType.RANK_ROB:
                // Type is one of DAY, WEEK or FIRST here, because Initialize starts on DAY and
                // only those three tabs are visible for plunder.
                RewardSlotList = mRankRobRewardDataDic[Type];
                break;

            default:
                // Any rank type and tab pair that was never built gets an empty list stored and
                // shown, instead of throwing.
                RankSubTabType subType = mRankTabType == RankTabType.COMPETITION ? mRankSubTabType : RankSubTabType.ALL;
                KeyValuePair<KeyValuePair<RankTabType, RankSubTabType>, TabType> key = new KeyValuePair<KeyValuePair<RankTabType, RankSubTabType>, TabType>(new KeyValuePair<RankTabType, RankSubTabType>(mRankTabType, subType), Type);
                if (!mRankRewardSlotDataDic.ContainsKey(key))
                {
                    List<RewardSlotData> temp = new List<RewardSlotData>();

                    mRankRewardSlotDataDic.Add(key, temp);
                }
                RewardSlotList = mRankRewardSlotDataDic[key];
                break;
        }
    }
    #endregion OnChangeData()

    #region Sort Compare Methods
    /// <summary>
    /// 리워드 슬롯 데이터 Sort 함수(오름차순)
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private int ComparisonRankRewardData(RewardSlotData x, RewardSlotData y)
    {
        // Plain ascending comparison on Rank. Equal ranks return 0, and List.Sort does not keep
        // their original order.
        if (x.Rank > y.Rank)
        {
            return 1;
        }
        if (x.Rank < y.Rank)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// 리워드 슬롯 데이터 Sort 함수(내림차순)
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private int ComparisonRankRewardDataReverse(RewardSlotData x, RewardSlotData y)
    {
        // Swapping the arguments reverses the order, giving descending Rank without a second
        // comparison.
        return ComparisonRankRewardData(y, x);
    }
    #endregion Sort Compare Methods
    #endregion Private Methods
}
