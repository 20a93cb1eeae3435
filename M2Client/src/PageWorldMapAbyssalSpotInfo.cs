/*
 * Shows one abyssal tower spot as a vertical scroll of floor slots, reusing a small set of stage
 * bundle widgets held in two pools, one normal and one boss. Awake stacks the root widgets from
 * top to bottom and registers packet, ESC and click handlers. OnPostEnable computes the visible
 * band and calls SetAbyssianSpotInfo, which rebuilds StageList with two empty padding entries at
 * each end, fills the slots in view and scrolls to the player's clear level. Each clip move
 * re-runs the pool update and reports the floor under the arrow, and LateUpdate forwards that
 * floor to the caller's delegate every frame. A coroutine waits for the next reset time and then
 * either rebuilds the page or shows a season dialog.
 */
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share;
using System.Collections;
using System.Collections.Generic;
using System;
using M2Client;
using M2Share.Packet.CGPacket;

public class PageWorldMapAbyssalSpotInfo : BaseWorldMapSpotInfo
{
    /// <summary>
    /// Called with null by OnClose and by the season dialogs' confirm actions.
    /// </summary>
    public delegate void DisableDelegate(GameObject obj);
    /// <summary>
    /// Called every LateUpdate with the floor index clamped to 0 through ABYSSAL_TOWER_MAX_FLOOR -
    /// 1.
    /// </summary>
    public delegate void UpdateScollDelegate(int level);

    public PageWorldMapAbyssalSpotInfo() {
    }

    public class PageData : PageBaseData
    {
        /// <summary>
        /// Carries the tower data read by SetAbyssianSpotInfo and the two callbacks that
        /// SetPageData copies into the page.
        /// </summary>
        public PageData(DisableDelegate disableDelegate, AbyssalTowerData abyssalTowerData, UpdateScollDelegate updatescrolldelegate)
            : base(UIPageKind.Page_WorldMap_AbyssalSpotInfo)
        {
            DisableDelegate = disableDelegate;
            AbyssalTowerData = abyssalTowerData;
            UpdateScollDelegate = updatescrolldelegate;
        }

        public DisableDelegate DisableDelegate { get; set; }
        public UpdateScollDelegate UpdateScollDelegate { get; set; }
        public AbyssalTowerData AbyssalTowerData { get; set; }
    }

    /// <summary>
    /// Maps a root slot index to the bundle attached to it. A slot with no entry shows nothing, and
    /// its bundle sits in one of the pools under PoolRoot.
    /// </summary>
    [NonSerialized]
    public ListableDictionary<int, UIAbyssalStageBundleData> UIAbyssalDataDic = new ListableDictionary<int, UIAbyssalStageBundleData>();
	
    public UIPanel HideableObjectRoot;                          // 숨길 수 있는 오브젝트 루트
    public UIPanel ScrollViewPanel;
    public UISprite Attribute;
    public UIAbyssalFloorInfo FloorInfo;
    public GameObject FloorArrow;
    public UIEventListener OnClickShopListener;
    public UIEventListener OnClickRankingListener;

    public GameObject                           PoolRoot;
    /// <summary>
    /// Both pools are used last-in first-out: GetPool reads the last entry and RemovePool drops
    /// that same entry.
    /// </summary>
    public List<UIAbyssalStageBundleData>       UIAbyssalStagePoolList;
    public List<UIAbyssalStageBundleData>       UIAbyssalBossPoolList;
    /// <summary>
    /// Filled in Awake in child order, so root i shows StageList entry i.
    /// </summary>
    public List<UIWidget>                       UIAbyssalRootList;       
    public GameObject DownArrow;
    public GameObject UpArrow;

    private DisableDelegate mOnDisableDelegate;
    private UpdateScollDelegate mUpdateScrollDelegate;
    private PageData mPageData;						// 데이터

    /// <summary>
    /// Floor last found under the arrow. OnMoveCallBack writes it only when a scroll delegate is
    /// set.
    /// </summary>
    private int mScrollIndex = 0;
    /// <summary>
    /// Extra roots beyond the max floor, matching the four NONE padding entries added in
    /// UpdateAbyssalSpotInfo.
    /// </summary>
    private int dummyRootCount = 4;

    /// <summary>
    /// A root taller than this uses the boss pool. For example, a height of 140 selects the boss
    /// pool, while 120 selects the normal pool.
    /// </summary>
    private int mBossScale = 120;
    private int mDailyAbyssalSet;

    /// <summary>
    /// Center y of the first root in Awake's layout, and the reference point that GetPosition
    /// measures from.
    /// </summary>
    private float mInitPosY = 195;
    [NonSerialized]
    public Vector3 ArrowCenter;
    [NonSerialized]
    public bool IsCalculTime;

    /// <summary>
    /// Bounds of the fill band in HideableObjectRoot local space, computed in OnPostEnable.
    /// </summary>
    private float scrollPanelTop;
    private float scrollPanelBottom;
    
    public override UIPageKind GetPageKind()                // 페이지 종류 리턴
    {
        return UIPageKind.Page_WorldMap_AbyssalSpotInfo;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        base.SetPageData(pageData);

        // OnPostEnable and SetAbyssianSpotInfo read mPageData and the delegates stored here.
        mPageData = pageData as PageData;
        mOnDisableDelegate = mPageData.DisableDelegate;
        mUpdateScrollDelegate = mPageData.UpdateScollDelegate;
    }

    public override void OnPostEnable()
    {
        // The shop button is hidden only when the currency shop lock state is HIDE.
        bool is_hide = GContentLockHelper.GetContentsLockType(ContentsLock.CL_CURRENCY_SHOP) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
        OnClickShopListener.SafeSetActive(!is_hide);

        // The ranking button is hidden when the rank lock is HIDE or when the SDK property
        // ENABLE_ABYSSAL_RANK is true.
        bool is_exit_rank = GContentLockHelper.GetContentsLockType(ContentsLock.CL_ABYSSAL_RANK) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE || SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_ABYSSAL_RANK);
        OnClickRankingListener.SafeSetActive(!is_exit_rank);

        // Returns any bundle still attached before the band and the slots are rebuilt.
        ResetPool();

        Vector3 local_position = HideableObjectRoot.transform.InverseTransformPoint(ScrollViewPanel.transform.position);
        Vector2 view_size = ScrollViewPanel.GetViewSize();

        // The band is the panel's view height plus 200 on each side. For example, a panel at y 0
        // with a view height of 600 gives top 500 and bottom -500.
        scrollPanelTop = local_position.y + (view_size.y * 0.5f) + 200;
        scrollPanelBottom = local_position.y - (view_size.y * 0.5f) - 200;

        SetAbyssianSpotInfo();

        // Attached after the first fill, so later scrolling keeps the slots and the floor info
        // current.
        ScrollViewPanel.onClipMove = new UIPanel.OnClippingMoved(OnMoveCallBack);

		// 튜토리얼
        GameManager.Instance.TutorialSystem.CheckTutorial(false,TutorialCondition.NONE);		
    }

	public override void OnPostDisable()                     // Disable 후처리
    {
        // Detached first so the position and clip resets below no longer reach OnMoveCallBack.
        ScrollViewPanel.onClipMove = null;
        SpotScrollView.transform.localPosition = Vector3.zero;
        SpotScrollView.panel.clipOffset = Vector4.zero;

        SpotScrollView.ResetPosition();

        // Stops any spring animation and momentum so the scroll view stays at its reset position.
        SpringPanel spring = SpotScrollView.GetComponent<SpringPanel>();

        if (spring != null)
        {
            spring.enabled = false;
            SpotScrollView.currentMomentum = Vector3.zero;
        }

        // Returns every attached bundle to the pools so the next enable starts from empty slots.
        ResetPool();
    }

    void Awake()
    {
        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_ABYSSAL_TOWER);
        
        // 소탕 횟수 리셋 패킷 핸들링
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_AbyssalResetMopUpCountAnsPacketId, AbyssalResetMopUpCountAnsPacketHandler);
        
        // Vip 레벨 및 경험치 갱신 ANS 패킷 핸들
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId , UpdateVIPLevelAndExpAnsPacketHandler);
        
        // AbyssalMoveLevelNotifyPacketHandler 핸들
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_AbyssalMoveLevelNotifyPacketId, AbyssalMoveLevelNotifyPacketHandler);

        // HandleEsc closes the page and returns true.
        ESCHandler.SetESCHandler(gameObject, HandleEsc);

        OnClickShopListener.onClick = OnClickShop;
        OnClickRankingListener.onClick = OnClickRanking;
        CloseListener.onClick = OnClickClose;

        UIAbyssalRootList = new List<UIWidget>();

        // With a max floor of 100, 104 roots are needed. If the panel has only 100 children, the
        // shortfall of 4 is logged and the loop keeps the 100 that exist.
        int rootCount = (int)M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR + dummyRootCount;
        int childCount = ScrollViewPanel.transform.childCount;
        if (rootCount > childCount)
        {
            Debug.LogErrorFormat("무한의탑 오브젝트 수가 {0}개 부족합니다.", rootCount - childCount);
        }
        for (var i = 0; i < rootCount && i < childCount; ++i)
        {
            var uiWidgetRoot = ScrollViewPanel.transform.GetChild(i).GetComponent<UIWidget>();
            UIAbyssalRootList.Add(uiWidgetRoot);
        }

        if (UIAbyssalRootList.Count > 0)
        {
            // The first root is centered at mInitPosY and each later root sits edge to edge below
            // the previous one. For example, heights 100, 140 and 100 give y values 195, 75 and
            // -45.
            float init = mInitPosY;
            UIAbyssalRootList[0].transform.localPosition = Vector3.up * init;
        
            init -= UIAbyssalRootList[0].height * 0.5f;

            for (int i = 1; i < UIAbyssalRootList.Count; i++)
            {
                float y = UIAbyssalRootList[i].height * 0.5f;
                init -= y;
                UIAbyssalRootList[i].transform.localPosition = Vector3.up * init;

                init -= y;
            }
        }
    }

    /// <summary>
    /// Attaches a pooled bundle to each root lying wholly inside the band, and returns bundles from
    /// roots outside it. The root's height decides which pool is used.
    /// </summary>
    private void UpdateScrollPool()
    {
        bool isBoss = false;

        for (int i = 0; i < UIAbyssalRootList.Count; i++)
        {
            Vector3 local_position = HideableObjectRoot.transform.InverseTransformPoint(UIAbyssalRootList[i].transform.position);

            int height = UIAbyssalRootList[i].height;
            float scale_y = local_position.y + (height * 0.5f);
            float scale_down = local_position.y - (height * 0.5f);
            
            // The root's top edge must be at or below the band top, and its bottom edge at or
            // above the band bottom.
            if (scrollPanelTop >= scale_y && scrollPanelBottom <= scale_down)
            {
                if (!UIAbyssalDataDic.ContainsKey(i))
                {
                    isBoss = UIAbyssalRootList[i].height > mBossScale;

                    UIAbyssalStageBundleData data = GetPool(isBoss);

                    // 풀이 없다 -> 있을 수 없는 일.
                    if (data == null)
                    {
                        // The slot stays empty when the matching pool has run out, and the next
                        // clip move tries it again.
                        continue;
                    }

                    data.transform.parent = UIAbyssalRootList[i].transform;
                    data.transform.localPosition = Vector3.zero;
                    UIAbyssalDataDic[i] = data;

                    // The bundle is filled while still listed in the pool, and only then removed
                    // from the pool.
                    UpdateAbyssalStageData(i);
                    RemovePool(isBoss);
                }
            }
            else
            {
                // A bundle leaving the band is recycled only while at least 5 slots are filled, so
                // the last four attached bundles stay in place.
                if (UIAbyssalDataDic.ContainsKey(i) && UIAbyssalDataDic.Count >= 5)
                {
                    isBoss = UIAbyssalRootList[i].height > mBossScale;

                    UIAbyssalDataDic[i].transform.parent = PoolRoot.transform;
                    AddPool(UIAbyssalDataDic[i], isBoss);
                    UIAbyssalDataDic.Remove(i);
                }
            }
        }
    }

    /// <summary>
    /// Moves every attached bundle back under PoolRoot and into the pool chosen by its RootWidget
    /// height, then empties the slot map.
    /// </summary>
    private void ResetPool()
    {
        var Etor = UIAbyssalDataDic.GetEnumerator();
        while (Etor.MoveNext())
        {
            UIAbyssalStageBundleData data = Etor.Current.Value;
            bool isBoss = data.RootWidget.height > mBossScale;
            data.transform.parent = PoolRoot.transform;
            AddPool(data, isBoss);
        }

        UIAbyssalDataDic.Clear();
    }

    private void AddPool(UIAbyssalStageBundleData data, bool isBoss)
    {
        if (isBoss)
        {
            UIAbyssalBossPoolList.Add(data);
        }
        else
        {
            UIAbyssalStagePoolList.Add(data);
        }
    }

    /// <summary>
    /// Returns the last pooled bundle without removing it, or null when that pool is empty.
    /// RemovePool must follow a successful call.
    /// </summary>
    private UIAbyssalStageBundleData GetPool(bool isBoss)
    {
        if (isBoss)
        {
            if (UIAbyssalBossPoolList.Count > 0)
            {
                return UIAbyssalBossPoolList[UIAbyssalBossPoolList.Count - 1];
            }
        }
        else
        {
            if (UIAbyssalStagePoolList.Count > 0)
            {
                return UIAbyssalStagePoolList[UIAbyssalStagePoolList.Count - 1];
            }
        }

        return null;
    }

    private void RemovePool(bool isBoss)
    {
        if (isBoss)
        {
            UIAbyssalBossPoolList.RemoveAt(UIAbyssalBossPoolList.Count - 1);
        }
        else
        {
            UIAbyssalStagePoolList.RemoveAt(UIAbyssalStagePoolList.Count - 1);
        }
    }

    /// <summary>
    /// Pushes the floor index to the delegate each frame, even when it has not changed. For
    /// example, with a max floor of 100, an index of 120 is sent as 99 and -3 is sent as 0.
    /// </summary>
    private void LateUpdate()
    {
        if (mUpdateScrollDelegate != null)
        {
            if(mScrollIndex <= 0)
            {
                mScrollIndex = 0;
            }

            mScrollIndex = Mathf.Min(mScrollIndex, (int)M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR - 1);
            mUpdateScrollDelegate(mScrollIndex);
        }
    }

    /// <summary>
    /// Refreshes the slots, then finds the first attached bundle whose area contains ArrowCenter.
    /// It shows that bundle's floor, using its RealIndex and the StageList entry at its Index.
    /// </summary>
    public void OnMoveCallBack(UIPanel panel)
    {
        UpdateScrollPool();

        List<UIAbyssalStageBundleData> list = UIAbyssalDataDic.List;
        for (int i = 0; i < list.Count; i++)
        {
            UIAbyssalStageBundleData data = list[i];
            
            if (data.IsIn(HideableObjectRoot, ArrowCenter))
            {
                FloorInfo.UpdateFloorInfo(data.RealIndex, StageList[data.Index].Key);

                if(mUpdateScrollDelegate != null)
                {
                    mScrollIndex = data.RealIndex;
                }
                // Stops at the first match, so later bundles are not tested.
                return;
            }
        }
    }

    private bool HandleEsc()
    {
        OnClose();
        return true;
    }

    private void OnClickClose(GameObject obj)
    {
        OnClose();
    }

    /// <summary>
    /// Notifies the caller with null before removing this additive page.
    /// </summary>
    private void OnClose()
    {
        if(mOnDisableDelegate != null)
        {
            mOnDisableDelegate(null);
        }
        M2.UI.PopAdditivePage(UIPageKind.Page_WorldMap_AbyssalSpotInfo);
    }

    /// <summary>
    /// Stops the countdown and asks the server for fresh tower info. HandlePacket rebuilds the page
    /// on a successful answer.
    /// </summary>
    void EndDailyTime()
    {
        StopAllCoroutines();
        CGAbyssalInfoReqPacket packet = new CGAbyssalInfoReqPacket();
        GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(HandlePacket), null, null);
    }

    /// <summary>
    /// On the battle result page, shows a dialog whose confirm button loads the main world map.
    /// Elsewhere, it queues a system dialog whose confirm action notifies the caller, hides this
    /// page and clears all additive pages.
    /// </summary>
    private void ChangeSeason()
    {
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result || M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_BattleZone_Result)
        {
            SystemDialogData data = SystemDialogData.Create(M2StrID.PAGE_BATTLEZONERESULT_END_ABYSSALTOWER_DIALOGINFO, DialogButtonType.ONE_BUTTON);
            data.SetPositiveListener((UIEventListener.VoidDelegate)
                ((obj) => 
                    {
                        PageWorldMap.PageWorldMapData worldMapData = new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.Main);
                        WorldMgr.Instance.LoadWorldMap(worldMapData, null);
                    }));
            data.Show(false);
        }
        else
        {
            SystemDialogData payload = new SystemDialogData(M2Util.OutputString(M2StrID.ABYSSALTOWER_END_SEASON, StringType.UI), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                (sender) =>
                {
                    if (mOnDisableDelegate != null)
                    {
                        mOnDisableDelegate(null);
                    }

                    gameObject.SetActive(false);
                    M2.UI.ClearAdditivePage();
                }, null, NotifyType.SYSTEM_DIALOG, 0, false, true);

            NotifyMgr.Instance.AddNotifyData(payload);
        }
    }

    private void ChangeResetMessage()
    {
        M2StrID str_id;
        // The day of week comes from server local time: Monday selects the season-start text, and
        // every other day selects the season-end text.
        DayOfWeek dayOfWeek = TimeUtil.GetCurrentServerLocalDateTime().DayOfWeek;
        if (dayOfWeek == DayOfWeek.Monday)
        {
            str_id = M2StrID.ABYSSALTOWER_INIT_SEASON;
        }
        else
        {
            str_id = M2StrID.ABYSSALTOWER_END_SEASON;
        }

        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Result
            || M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_BattleZone_Result)
        {
            SystemDialogData data = SystemDialogData.Create(str_id, DialogButtonType.ONE_BUTTON);
            data.SetPositiveListener((UIEventListener.VoidDelegate)(obj =>
            {
                WorldMgr.Instance.LoadWorldMap((PageWorldMap.PageWorldMapData) new PageWorldMap.PageWorldMapPlayerData(WorldMapTargetType.Main), null);
            }));
            data.Show(false);
        }
        else
        {
            SystemDialogData payload = new SystemDialogData(M2Util.OutputString(str_id, StringType.UI), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
                (sender) =>
                {
                    if (mOnDisableDelegate != null)
                    {
                        mOnDisableDelegate(null);
                    }

                    gameObject.SetActive(false);
                    M2.UI.ClearAdditivePage();
                }, null, NotifyType.SYSTEM_DIALOG, 0, false, true);

            NotifyMgr.Instance.AddNotifyData(payload);
        }
    }

    /// <summary>
    /// Rebuilds the whole page. ArrowCenter and StageList must be set before UpdateScrollPool and
    /// OnMoveCallBack read them, and ResetPool runs first so every slot in view is refilled from
    /// the new list.
    /// </summary>
    private void SetAbyssianSpotInfo()
    {        
        ArrowCenter = HideableObjectRoot.transform.InverseTransformPoint(FloorArrow.transform.position);

        mDailyAbyssalSet = mPageData.AbyssalTowerData.GetDailyAbyssalSetId();

		// A set id of 0 is treated as set 1.
		if(mDailyAbyssalSet == 0)
		mDailyAbyssalSet = 1;
		
        IsCalculTime = Player.Instance.IsCalculateRankTime(false, StageType.ABYSSAL_TOWER);

        StageList.Clear();
        UpdateAbyssalSpotInfo();

        // Stops any running countdown before starting a new one, so only one coroutine is active
        // even when this method is called from the coroutine itself.
        StopAllCoroutines();
        StartCoroutine(Co_UpdateRemainTimeLabel());

        ResetPool();
        UpdateScrollPool();

        SetAbyssalTowerScrollViewPosition();

    }

    /// <summary>
    /// Builds StageList as two NONE entries, then the spot's stages in order, then two more NONE
    /// entries. It also sets the attribute icon. If the spot lookup fails, the list stays empty.
    /// </summary>
    private void UpdateAbyssalSpotInfo()
    {
        List<Spot_Data> datalist;
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.ABYSSAL_SET, mDailyAbyssalSet, out datalist))
        {
            // Only the first spot returned for the daily set is used.
            Spot_Data spotData = datalist[0];
            int maxFloor = (int)M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR;
            if (spotData != null)
            {
                int stageCount = spotData.STAGE_.Length;

                StageList.Add(null, StageBundleType.NONE);
                StageList.Add(null, StageBundleType.NONE);

                for (int index = 0; index < stageCount; index++)
                {
                    // At most ABYSSAL_TOWER_MAX_FLOOR stages are listed.
                    if (index >= maxFloor)
                    {
                        break;
                    }

                    string stageName = spotData.STAGE_[index];

                    if (StringExt.IsNullOrEmtpyOrZero(stageName))
                    {
                        // The first empty stage name ends the list.
                        break;
                    }

                    Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(spotData.STAGE_[index]);

                    // A stage name missing from the table adds no entry, so later stages move up
                    // one slot.
                    if (stageData != null)
                    {
                        if (StringExt.ToBool(stageData.BOSS_MARK))
                        {
                            StageList.Add(stageData, StageBundleType.BOSS);
                        }
                        else
                        {
                            StageList.Add(stageData, StageBundleType.NORMAL);
                        }
                    }
                }

                StageList.Add(null, StageBundleType.NONE);
                StageList.Add(null, StageBundleType.NONE);

                Attribute_Data attributeData = M2TableDB.Attribute.GetDataByNAME(spotData.ABYSSAL_ATTRIBUTE);
                Attribute.spriteName = attributeData.CLASSICON;
            }
        }
    }

    /// <summary>
    /// Scrolls so the player's current clear level sits in view. The clip offset is set to the
    /// negated position, so the content moves while the clip area stays fixed; OnMoveCallBack then
    /// fills the slots for the new position.
    /// </summary>
    void SetAbyssalTowerScrollViewPosition()
    {
        Vector3 cur = Vector3.up * GetPosition((int)Player.Instance.AbyssalTowerData.CurClearLevel);

        Vector2 po = Vector2.zero;

        po.x = po.x - cur.x;
        po.y = po.y - cur.y;

        SpotScrollView.transform.localPosition = cur;
        SpotScrollView.panel.clipOffset = po;

        OnMoveCallBack(ScrollViewPanel);
    }

    /// <summary>
    /// Returns the scroll offset for floor index, or 0 for index 0. For example, with uniform
    /// 100-high roots, index 3 reads y -105 from root 3 and -305 from root 5. That gives abs 200
    /// and stack 300, so the result is 300 + 200 - 220 = 280.
    /// </summary>
    int GetPosition(int index)
    {
        if (index == 0)
        {
            return 0;
        }

        // The index is clamped so that index + 2 stays within the root list when all
        // max-floor-plus-four roots exist.
        if(index >= (int)M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR)
        {
            index = (int)M2SharedConfig.Instance.ABYSSAL_TOWER_MAX_FLOOR - 1;
        }

        int next = index + 2;

        float cur = 0.0f;
        float nextCur = 0.0f;

        cur = UIAbyssalRootList[index].transform.localPosition.y;
        nextCur = UIAbyssalRootList[next].transform.localPosition.y;

        int abs = (int)Mathf.Abs(nextCur - cur);
        int stack = (int)(mInitPosY - cur);
        int pos = stack + (abs - 220);

        return pos;
    }

    /// <summary>
    /// Sets the visual state of the bundle in slot index. It does nothing if the slot is empty or
    /// if the root count differs from StageList's count.
    /// </summary>
    public void UpdateAbyssalStageData(int index)
    {
        if(UIAbyssalRootList.Count != StageList.Count)
        {
            Debug.LogErrorFormat("UI데이터와 스테이지데이터 카운트수가 서로 다릅니다. UI Count - {0}, TableData Count - {1}", UIAbyssalRootList.Count, StageList.Count);
            return;
        }

        if (UIAbyssalDataDic.ContainsKey(index))
        {
            UIAbyssalStageBundleData data = UIAbyssalDataDic[index];

            // Subtracts the two leading padding entries. For example, with CurClearLevel 3, slot 4
            // is stage 2 (cleared) and slot 5 is stage 3 (current).
            int stageIndex = index - 2;

            var bundleData = StageList[index].Value;

            bool isClear = (int)Player.Instance.AbyssalTowerData.CurClearLevel > stageIndex;

            data.SetData(index, stageIndex, isClear);

            // Checked in order: padding slots are closed, IsCalculTime forces the next-stage
            // state, then cleared, then the current stage, and anything else is next.
            if (bundleData == StageBundleType.NONE)
            {
                data.SetCloseStageAbyssalData();
            }
            else if (IsCalculTime)
            {
                data.SetNextStageAbyssalData();
            }
            else if (isClear)
            {
                data.SetClearStageAbyssalData();
            }
            else if (stageIndex == (int)Player.Instance.AbyssalTowerData.CurClearLevel)
            {
                data.SetCurrentStageAbyssalData();
            }
            else
            {
                data.SetNextStageAbyssalData();
            }
        }
    }

    /// <summary>
    /// Polls the server time once per frame until a reset moment is reached. With ranking in use
    /// during the rank calculation period, it targets the coming Monday and rebuilds the page.
    /// Otherwise it waits for NextResetTime and shows a season dialog.
    /// </summary>
    IEnumerator Co_UpdateRemainTimeLabel()
    {
		bool useRank = !SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_ABYSSAL_RANK);

        if (useRank && IsCalculTime)
        {
            DateTime currentTime = TimeUtil.GetCurrentServerLocalDateTime();
            int day = Player.Instance.GetConvertDay((int)DayOfWeek.Monday);

            DayOfWeek currentDayOfWeek = currentTime.DayOfWeek;

            int currentDay = Player.Instance.GetConvertDay((int)currentDayOfWeek);

            // Days until Monday, wrapping past the week's end. For example, a converted Monday of
            // 1 and a current day of 4 gives 1 + 7 - 4 = 3 days.
            int calculDay = (currentDay <= day) ? day - currentDay : (day + 7) - currentDay;

            DateTime nextData = currentTime.AddDays(calculDay);
            DateTime remainNextTime = TimeUtil.GetCurrentDayResetTime(nextData, 4);
            
            while (true)
            {
                DateTime currentLocalDataTime = TimeUtil.GetCurrentServerLocalDateTime();
                if (currentLocalDataTime >= remainNextTime)
                {
                    // The rebuild restarts this coroutine with fresh data, so this instance ends.
                    SetAbyssianSpotInfo();
                    yield break;
                }
                yield return null;
            }
        }
        else
        {
            DateTime remainNextTime = Player.Instance.AbyssalTowerData.NextResetTime;

            while (true)
            {
                DateTime currentTime = TimeUtil.GetCurrentServerLocalDateTime();
                if (currentTime >= remainNextTime)
                {
                    // ChangeSeason is used when ranking is in use; otherwise ChangeResetMessage
                    // picks its text by weekday.
                    if(useRank)
                    {
                        ChangeSeason();
                    }
                    else
                    {
                        ChangeResetMessage();
                    }
                    yield break;
                }
                yield return null;
            }
        }
    }

    void OnClickShop(GameObject obj)
    {
        // A non-zero result from the lock dialog means the shop is locked, and the page is not
        // opened.
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.CL_CURRENCY_SHOP) != 0)
        {
            return;
        }

        PageCoinShop.PageData pageData = new PageCoinShop.PageData(ShopCategoryType.ABYSSAL, 0);
        M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop, pageData);
    }

    void OnClickRanking(GameObject obj)
    {
        if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.CL_ABYSSAL_RANK) != 0)
        {
            return;
        }

        M2.UI.PushAdditivePage(UIPageKind.Page_Rank, new PageRank.PageData(RankTabType.ABYSSALTOWER, RankSubTabType.ALL, true));
    }

    /// <summary>
    /// Walks every result bundled in the request answer. Only the abyssal info answer is handled,
    /// and other packet ids are ignored.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var RequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < RequestAnsPacket.ResultList.Count; i++)
        {
            SytaVia.PacketBase recv = RequestAnsPacket.ResultList[i];
            int packetID = recv.PacketId;
            switch ((M2Share.Packet.CGPacket.CGPacketId)packetID)
            {
                case M2Share.Packet.CGPacket.CGPacketId.GC_AbyssalInfoAnsPacketId:
                    {
                        AbyssalInfoAnsPacketHandler(recv);
                    }
                    break;
            }
        }
    }

    private void AbyssalInfoAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCAbyssalInfoAnsPacket packetMessage = recvedPacket as GCAbyssalInfoAnsPacket;
        // The page is rebuilt only on SUCCESS; any other error code leaves it unchanged.
        if (packetMessage.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SetAbyssianSpotInfo();
        }
    }
    #region ANS PACKET HANDLER S

    private void AbyssalResetMopUpCountAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCAbyssalResetMopUpCountAnsPacket packetMessage = recvedPacket as GCAbyssalResetMopUpCountAnsPacket;
        if (packetMessage.ErrorCode == ContentsErrorCode.SUCCESS)
        {
        }

    }

    private void UpdateVIPLevelAndExpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packetMessage = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

        // Only a VIP level-up triggers a fresh tower info request.
        if (!packetMessage.IsLevelup)
        {
            return;
        }

        CGAbyssalInfoReqPacket packet = new CGAbyssalInfoReqPacket();
        GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(HandlePacket), null, null);
    }

    /// <summary>
    /// A level move notification rebuilds the page in place, without asking the server.
    /// </summary>
    private void AbyssalMoveLevelNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        SetAbyssianSpotInfo();
    }

    #endregion ANS PACKET HANDLER E
}
