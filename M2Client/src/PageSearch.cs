/*
 * Runs the building search page for one building category (inn, land or shop): it lists the search
 * options the player has for that category, previews the selected option's banner and expected
 * rewards, and drives a single button through start, instant-finish and complete modes.
 * SetPageData has to run before the page is enabled, because ResetUI reads Category and
 * SearchList. ResetUI picks the selected entry, then UpdateUI refreshes the banner, reward
 * preview, list, button and scroll arrows in that order. The NPC and land previews rotate on a
 * coroutine run by their slide listener, and drags step through them by hand. Button clicks send
 * start and end search requests, and HandlePacket routes the answers, which either refresh this
 * page or close it and update the building info page.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Additive page whose contents depend on Category; the same page is used for the inn, land and
/// shop search flows.
/// </summary>
public class PageSearch : PageViewWithPageWindow
{
    /// <summary>
    /// Opening argument for the page: carries the building category that SetPageData copies into
    /// the page.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData(BuildingCategory category)
            : base(UIPageKind.Page_Search)
        {
            this.Category = category;
        }

        public BuildingCategory Category { get; protected set; }
    }

    /// <summary>
    /// Index into SearchList of the selected search entry. UpdateBannerUI, Co_UpdateButtonUI and
    /// the click handlers index SearchList with it directly, so it must stay inside the list's
    /// range.
    /// </summary>
    public M2Int SelectSearchIndex { get; private set; }
    public BuildingCategory Category { get; private set; }

    public UITexture Banner;
    public UILabel BuildingLevelName;
    public UILabel BannerDesc;

    public GameObject NpcExpectRoot;
    public UIClassInfo NpcInfo;
    public GameObject NpcInfoLeftArrow;
    public GameObject NpcInfoRightArrow;
    public UIEventListener NpcInfoSlideListener;
    /// <summary>
    /// Item IDs of the selected entry's expected rewards, rebuilt on each UpdateExpectUI. The
    /// rotation coroutine, the drag handlers, the page dots and the shop scroll arrows all read it.
    /// </summary>
    public List<M2Int> ExpectList = new List<M2Int>();

    public GameObject LandExpectRoot;
    public UILandInfo LandInfo;
    public GameObject LandInfoLeftArrow;
    public GameObject LandInfoRightArrow;
    public UIEventListener LandInfoSlideListener;

    /// <summary>
    /// Horizontal mouse position saved when a drag on a preview starts; OnDragEndExpectInfo
    /// subtracts it to get the drag length.
    /// </summary>
    private float mDragX;

    public GameObject ShopExpectRoot;
    public GameObject ShopExpectUpArrow;
    public GameObject ShopExpectDownArrow;
    public UIScrollBar ShopExpectScrollBar;
    public UIRecyclingContent ShopExpectContent;

    /// <summary>
    /// One dot per expected entry; entries beyond PageDots.Length get no dot.
    /// </summary>
    public UISprite[] PageDots;
    public UIGrid PageGrid;

    public List<Building_Search_Data> SearchList = new List<Building_Search_Data>();
    public UIScrollView SearchScrollView;
    public UIRecyclingContent SearchContent;

    public UIGoodsPointButton GoodsPointButton;

    /// <summary>
    /// Index into ExpectList of the preview currently shown. It is picked at random when a rotation
    /// starts, then moved by the coroutine or by drags.
    /// </summary>
    private M2Int mCurrentExpectIndex;
    /// <summary>
    /// Mode the button is currently set up for, so Co_UpdateButtonUI rewires the label and listener
    /// only when the mode changes, not on every one-second tick.
    /// </summary>
    private SearchButtonType mCurrentButtonType;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Search;
    }

    /// <summary>
    /// The cast result is used without a null check, so the argument must be a PageData. Loads the
    /// search options for the category so ResetUI has a list to index.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        PageData data = pageData as PageData;
        Category = data.Category;

        SearchList = Player.Instance.GetBuildingSearchDataList(Category);
    }

    /// <summary>
    /// Rebuilds the whole page each time it is enabled, so a reopened page reflects the player's
    /// current building state.
    /// </summary>
    public override void OnPostEnable()
    {
        ResetUI();
    }

    /// <summary>
    /// Routes the page's close action to OnClickClose, which pops this additive page.
    /// </summary>
    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return OnClickClose; }
    }

    /// <summary>
    /// One-time wiring: the refresh-answer handler, the button, the focus entries for both the
    /// start and instant states, the drag delegates and the scroll bar.
    /// </summary>
    private void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreashBuildingDataAnsPacketId, RefreashBuildingDataAnsPacketHandler);

        GoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);

        UIFocusInfo.SetFocusInfo(GoodsPointButton.EventListener, UIFocusKind.BUILDING_SEARCH_START_BUTTON, 0, false);
        UIFocusInfo.SetFocusInfo(GoodsPointButton.EventListener, UIFocusKind.BUILDING_SEARCH_INSTANT_BUTTON, 0, false);

        NpcInfoSlideListener.onDragStart = OnDragStartExpectInfo;
        // The lambda binds each listener to its own info updater, so a single drag-end handler
        // serves both the NPC and the land preview.
        NpcInfoSlideListener.onDragEnd = (go) => OnDragEndExpectInfo(NpcInfoSlideListener, UpdateNpcInfo);

        LandInfoSlideListener.onDragStart = OnDragStartExpectInfo;
        LandInfoSlideListener.onDragEnd = (go) => OnDragEndExpectInfo(LandInfoSlideListener, UpdateLandInfo);

        SearchScrollView.verticalScrollBar = ShopExpectScrollBar;
        // The shop arrows are recomputed whenever the scroll bar value changes.
        ShopExpectScrollBar.AddOnChangeAction(UpdateShopExpectScrollValue);

        mCurrentButtonType = SearchButtonType.NONE;
    }

    /// <summary>
    /// Label shown once a search has finished. Categories other than the three handled get an empty
    /// string.
    /// </summary>
    public string GetCompleteLabel()
    {
        switch (Category)
        {
            case BuildingCategory.INN:
                return M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_COMPLETE_INN, StringType.UI);

            case BuildingCategory.LAND:
                return M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_COMPLETE_PROBE, StringType.UI);

            case BuildingCategory.SHOP:
                return M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_COMPLETE_SHOP, StringType.UI);
        }

        return string.Empty;
    }

    /// <summary>
    /// Label for starting a search, chosen by category like GetCompleteLabel.
    /// </summary>
    public string GetSearchLabel()
    {
        switch (Category)
        {
            case BuildingCategory.INN:
                return M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_SEARCH_INN, StringType.UI);

            case BuildingCategory.LAND:
                return M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_SEARCH_PROBE, StringType.UI);

            case BuildingCategory.SHOP:
                return M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_SEARCH_SHOP, StringType.UI);
        }

        return string.Empty;
    }

    /// <summary>
    /// Sets the title and the building level name, then picks the initial selection before a full
    /// refresh.
    /// </summary>
    private void ResetUI()
    {
        string titleString = string.Empty;
        switch (Category)
        {
            case BuildingCategory.INN:
                titleString = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TITLE_INN, StringType.UI);
                break;

            case BuildingCategory.LAND:
                titleString = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TITLE_PROBE, StringType.UI);
                break;

            case BuildingCategory.SHOP:
                titleString = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TITLE_SHOP, StringType.UI);
                break;
        }
        UpdateTitleLabelInfo(titleString);

        // Stays 0 unless the building exists and is WORKING; 0 keeps the first entry selected.
        int workNumberID = 0;
        if(Player.Instance.HasBuilding(Category) == true)
        {
            BuildingData buildingData = Player.Instance.GetBuildingData(Category);
            Building_Data buildingTableData = M2TableDB.Building.GetDataByID(buildingData.BuildingTableId);
            BuildingLevelName.text = GBuildingHelper.GetBuildingFullName(buildingTableData, buildingData.Level);

            if(buildingData.State == BuildingState.WORKING)
                workNumberID = buildingData.WorkNumberId;
        }
        else
        {
            BuildingLevelName.text = string.Empty;
        }

        SelectSearchIndex = (M2Int)(0);
        
        // Selects the entry the building is working on. For example, with SearchList IDs 101, 102,
        // 103 and WorkNumberId 102, the index becomes 1; with no match it stays 0.
        if(workNumberID > 0)
        {
            for(int i = 0;i < SearchList.Count;i++)
            {
                if (workNumberID == SearchList[i].ID)
                {
                    SelectSearchIndex = (M2Int)(i);
                    break;
                }
            }
        }

        UpdateUI(true);
    }

    /// <summary>
    /// resetPosition is true from ResetUI, which makes the search list use SortAlphabetically;
    /// after a selection or a started search it is false, and the list only gets ResetChild.
    /// </summary>
    private void UpdateUI(bool resetPosition)
    {
        UpdateBannerUI();
        UpdateExpectUI();
        UpdateSearchUI(resetPosition);
        UpdateButtonUI();
        // Runs last because it reads ExpectList, which UpdateExpectUI has just rebuilt.
        UpdateShopExpectScrollValue();
    }

    /// <summary>
    /// Shows the selected entry's reward banner texture and description; a null table row blanks
    /// both.
    /// </summary>
    private void UpdateBannerUI()
    {
        Building_Search_Data searchTableData = SearchList[SelectSearchIndex];

        if (searchTableData == null)
        {
            Banner.mainTexture = null;
            BannerDesc.text = string.Empty;
        }
        else
        {
            Banner.mainTexture = ResourceMgr.LoadTexture(searchTableData.REWARD_INFO_BANNER);
            BannerDesc.text = M2Util.OutputString(searchTableData.REWARD_INFO_STRING);
        }
    }

    /// <summary>
    /// Parses REWARD_INFO_LIST as comma-separated item names after removing spaces, so "A, B"
    /// becomes ["A","B"]. Entries the IsNullOrEmtpyOrZero check rejects are skipped, and each
    /// remaining name is stored as its item ID. An out-of-range selection leaves the list empty.
    /// </summary>
    private void UpdateExpectUI()
    {      
        ExpectList.Clear();

        Building_Search_Data searchTableData = null;
        if (SelectSearchIndex > -1 && SelectSearchIndex < SearchList.Count)
        {
            searchTableData = SearchList[SelectSearchIndex];
            string[] npcNames = searchTableData.REWARD_INFO_LIST.Replace(" ", string.Empty).Split(',');
            foreach (string name in npcNames)
            {
                if (name.IsNullOrEmtpyOrZero())
                    continue;

                Item_Data item = M2TableDB.Item.GetDataByNAME(name);
                ExpectList.Add(item.ID);
            }
        }

        // The category decides which of the three preview roots is shown and how entries are
        // displayed.
        switch(Category)
        {
            case BuildingCategory.INN:
                UpdateNpcExpectUI();
                break;

            case BuildingCategory.LAND:
                UpdateLandExpectUI();
                break;

            case BuildingCategory.SHOP:
                UpdateShopExpectUI();
                break;
        }
    }

    /// <summary>
    /// Shows only the NPC preview and restarts its rotation with no delay.
    /// </summary>
    private void UpdateNpcExpectUI()
    {
        NpcExpectRoot.SetActive(true);
        LandExpectRoot.SetActive(false);
        ShopExpectRoot.SetActive(false);

        StartUpdateExpectUI(NpcInfoSlideListener, UpdateNpcInfo, 0f);
    }

    /// <summary>
    /// The item's name is used as the NPC class key. An out-of-range index or a missing item leaves
    /// the panel as it was.
    /// </summary>
    private void UpdateNpcInfo()
    {
        if (mCurrentExpectIndex < 0 || mCurrentExpectIndex >= ExpectList.Count)
            return;

        Item_Data itemData = M2TableDB.Item.GetDataByID(ExpectList[mCurrentExpectIndex]);
        if (itemData == null)
            return;

        NPC_Class_Data npcTableData = M2TableDB.NPC_Class.GetDataByCLASS(itemData.NAME);
        NpcInfo.SetDataByNpcTableId(npcTableData.ID);
    }

    /// <summary>
    /// Shows only the land preview and restarts its rotation with no delay.
    /// </summary>
    private void UpdateLandExpectUI()
    {
        NpcExpectRoot.SetActive(false);
        LandExpectRoot.SetActive(true);
        ShopExpectRoot.SetActive(false);

        StartUpdateExpectUI(LandInfoSlideListener, UpdateLandInfo, 0f);
    }

    /// <summary>
    /// Same lookup as UpdateNpcInfo, but the item name is resolved against the land table.
    /// </summary>
    private void UpdateLandInfo()
    {
        if (mCurrentExpectIndex < 0 || mCurrentExpectIndex >= ExpectList.Count)
            return;

        Item_Data itemData = M2TableDB.Item.GetDataByID(ExpectList[mCurrentExpectIndex]);
        if (itemData == null)
            return;

        Land_Data landData = M2TableDB.Land.GetDataByNAME(itemData.NAME);
        LandInfo.SetData(landData.ID);
    }

    /// <summary>
    /// Stops coroutines on the listener, not on the page, so the old rotation loop ends before the
    /// new one starts, and the button coroutine on the page is left alone.
    /// </summary>
    private void StartUpdateExpectUI(UIEventListener listener, Action updateInfo, float delay)
    {
        listener.StopAllCoroutines();
        listener.gameObject.SetActive(true);
        listener.StartCoroutine(Co_UpdateExpectUI(listener, updateInfo, delay));
    }

    /// <summary>
    /// delay is 0 when the preview is rebuilt and 10 seconds after a drag, so a manual step is not
    /// followed at once by an automatic one. Each run, including runs after a drag, picks a new
    /// random starting index.
    /// </summary>
    private IEnumerator Co_UpdateExpectUI(UIEventListener listener, Action updateInfo, float delay)
    {
        if(delay > 0)
            yield return new WaitForSecondsRealtime(delay);

        // With no entries, the preview and the page dots are hidden, and UpdateInfoArrow still
        // runs so the arrows match.
        if(ExpectList.Count == 0)
        {
            listener.gameObject.SetActive(false);
            PageGrid.gameObject.SetActive(false);

            UpdateInfoArrow();
        }
        else
        {
            listener.gameObject.SetActive(true);

            // The integer Random.Range excludes its upper bound, so the index falls in 0 to
            // Count-1.
            mCurrentExpectIndex = (M2Int)(UnityEngine.Random.Range(0, ExpectList.Count));

            UpdateInfoArrow();
            UpdatePage();
            updateInfo();

            // Loops only when there is more than one entry. Every 10 real seconds it slides the
            // panel in from x=450 over 0.15 s and moves on, wrapping: with 3 entries the index
            // goes 0, 1, 2, 0.
            if (ExpectList.Count > 1)
            {
                while (true)
                {
                    // WaitForSecondsRealtime ignores Time.timeScale, so rotation continues even
                    // when game time is paused.
                    yield return new WaitForSecondsRealtime(10f);

                    TweenPosition tween = TweenPosition.Begin(listener.gameObject, 0.15f, Vector3.zero);
                    tween.from = new Vector3(450, 0);

                    if (mCurrentExpectIndex == ExpectList.Count - 1)
                        mCurrentExpectIndex = (M2Int)(0);
                    else
                        mCurrentExpectIndex = (M2Int)(mCurrentExpectIndex + 1);

                    UpdateInfoArrow();
                    UpdatePage();
                    updateInfo();
                }
            }
        }
    }

    /// <summary>
    /// Only inn and land have arrows; the shop category returns before touching any.
    /// </summary>
    private void UpdateInfoArrow()
    {
        GameObject leftArrow = null;
        GameObject rightArrow = null;
        switch (Category)
        {
            case BuildingCategory.INN:
                leftArrow = NpcInfoLeftArrow;
                rightArrow = NpcInfoRightArrow;
                break;

            case BuildingCategory.LAND:
                leftArrow = LandInfoLeftArrow;
                rightArrow = LandInfoRightArrow;
                break;

            default:
                return;
        }

        // With 3 entries, index 0 shows only the right arrow, index 2 only the left, and index 1
        // both. One or no entries hides both.
        if(ExpectList.Count > 1)
        {
            if(mCurrentExpectIndex == 0)
            {
                leftArrow.SetActive(false);
                rightArrow.SetActive(true);
            }
            else if(mCurrentExpectIndex == ExpectList.Count - 1)
            {
                leftArrow.SetActive(true);
                rightArrow.SetActive(false);
            }
            else
            {
                leftArrow.SetActive(true);
                rightArrow.SetActive(true);
            }
        }
        else
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(false);
        }
        
        // Resets the arrows' tweens after their visibility changes.
        UITweenReset.Reset(leftArrow);
        UITweenReset.Reset(rightArrow);
    }

    /// <summary>
    /// With 3 entries and 5 dots, dots 0 to 2 are shown; the current one uses ICON_SIGN_GOLEM and
    /// the others ICON_SIGN_FOLLOW, while dots 3 and 4 are hidden.
    /// </summary>
    private void UpdatePage()
    {
        if (ExpectList.Count <= 0)
        {
            PageGrid.gameObject.SetActive(false);
            return;
        }
            
        for (int i = 0; i < PageDots.Length; i++)
        {
            if(i < ExpectList.Count)
            {
                PageDots[i].gameObject.SetActive(true);
                if (i == mCurrentExpectIndex)
                    PageDots[i].spriteName = "ICON_SIGN_GOLEM";
                else
                    PageDots[i].spriteName = "ICON_SIGN_FOLLOW";
            }
            else
            {
                PageDots[i].gameObject.SetActive(false);
            }
        }

        // Update로 갱신을 하게되면 프레임 문제로 접혀있는 경우 UI가 깨지게 되므로 강제로 True로 설정.
        PageGrid.gameObject.SetActive(true);
        PageGrid.RepositionImmediately();
    }

    /// <summary>
    /// The shop preview is a scrolling list, so page dots are hidden and the list content is
    /// rebuilt instead of rotated.
    /// </summary>
    private void UpdateShopExpectUI()
    {
        PageGrid.SafeSetActive(false);

        NpcExpectRoot.SetActive(false);
        LandExpectRoot.SetActive(false);
        ShopExpectRoot.SetActive(true);

        ShopExpectContent.SortAlphabetically();
    }

    private void UpdateSearchUI(bool resetPosition)
    {
        if(resetPosition)
            SearchContent.SortAlphabetically();
        else
            SearchContent.ResetChild();
    }

    /// <summary>
    /// Stops the previous button loop first; in this class only Co_UpdateButtonUI runs on the page
    /// itself. Resetting the mode to NONE makes the new run set up the button again.
    /// </summary>
    private void UpdateButtonUI()
    {
        StopAllCoroutines();

        mCurrentButtonType = SearchButtonType.NONE;

        StartCoroutine(Co_UpdateButtonUI());
    }

    /// <summary>
    /// While a search is running, it ticks once a second as the instant button, refreshing the
    /// price, until the end time passes. Then it switches once to the complete button and exits.
    /// When no search is running, it sets up the start button once.
    /// </summary>
    private IEnumerator Co_UpdateButtonUI()
    {
        Building_Search_Data searchTableData = SearchList[SelectSearchIndex];

        bool searching = Player.Instance.IsSearching(Category);
        if (searching == true)
        {
            while (true)
            {
                BuildingData buildingData = Player.Instance.GetBuildingData(Category);
                if (buildingData == null)
                    break;

                // Instant and complete act only on the entry being worked on, so selecting any
                // other entry disables them.
                bool enable = (searchTableData.ID == buildingData.WorkNumberId);

                System.TimeSpan timediff = TimeUtil.GetDiffRemainTime(buildingData.StateEndTime);
                if (timediff.TotalSeconds > 0)
                {
                    // Label, label type and click listener are set only when this mode is first
                    // entered; later ticks update just visibility and price.
                    if (mCurrentButtonType != SearchButtonType.INSTANT)
                    {
                        mCurrentButtonType = SearchButtonType.INSTANT;

                        GoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                        GoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_INSTANT, StringType.UI));
                        GoodsPointButton.SetOnClickEventListener(OnClickInstant);

                        GUIHelper.UpdateButtonEnable(GoodsPointButton.EventListener, enable, true);
                    }

                    if (mCurrentButtonType == SearchButtonType.INSTANT)
                    {
                        // The instant button is hidden completely when the selected entry is not
                        // the one in progress.
                        GoodsPointButton.gameObject.SetActive(enable);
                        if (enable)
                        {
                            bool eventEnables = false;
                            int price = GetBuildingSearchInstantCost(out eventEnables);
                            GoodsPointButton.SetValue(ItemCategory.RUBIT, price, true, eventEnables);
                        }
                    }

                    // The instant price comes from the remaining time, so it is recomputed on each
                    // one-second tick.
                    yield return new WaitForSecondsRealtime(1f);
                }
                else
                {
                    if (mCurrentButtonType != SearchButtonType.COMPLETE)
                    {
                        mCurrentButtonType = SearchButtonType.COMPLETE;

                        GoodsPointButton.gameObject.SetActive(true);
                        GoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.SINGLELABEL);
                        GoodsPointButton.SetLabel(GetCompleteLabel());
                        GoodsPointButton.SetOnClickEventListener(OnClickComplete);

                        GUIHelper.UpdateButtonEnable(GoodsPointButton.EventListener, enable, true);
                    }

                    // Completion needs no ticking, so the coroutine ends here.
                    break;
                }
            }
        }
        else
        {
            if (mCurrentButtonType != SearchButtonType.SEARCH)
            {
                mCurrentButtonType = SearchButtonType.SEARCH;

                GoodsPointButton.gameObject.SetActive(true);
                GoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                GoodsPointButton.SetLabel(GetSearchLabel());
                GoodsPointButton.SetOnClickEventListener(OnClickSearch);

                // The last argument to SetValue marks an event-adjusted price: for example, an
                // original 100 reduced to 80 by an event passes true.
                int originCost = searchTableData.COST_VALUE;
                int calculatedCost = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.TOWN_SEARCH_COST, originCost);

                ItemCategory payItemCategory = ItemCategory.NONE;
                // If COST_NAME maps to no item category, only an error is logged, and the button
                // gets no price and no enable update.
                if(GItemHelper.TryGetItemTableCategoryByItemTableName(searchTableData.COST_NAME, out payItemCategory) == true)
                {
                    GoodsPointButton.SetValue(payItemCategory, calculatedCost, true, calculatedCost != originCost);

                    bool isUseable = Player.Instance.IsUseableSearch(searchTableData.ID);
                    GUIHelper.UpdateButtonEnable(GoodsPointButton.EventListener, isUseable, true);
                }
                else
                {
                    Debug.LogErrorFormat("아이템 카테고리를 찾을 수 없습니다. searchTableData.COST_NAME : {0}", searchTableData.COST_NAME);
                }
            }
        }
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Search);
    }

    /// <summary>
    /// Three paths: a confirm dialog when the instant finish would be free, a confirm dialog when
    /// unexpired results already exist for the category, and otherwise a direct send.
    /// </summary>
    private void OnClickSearch(GameObject obj)
    {
        if(IsBuildingSearchInstantFreeCost(SearchList[SelectSearchIndex].ID) == true)
        {
            SystemDialogData.Create(M2StrID.TOWNMAP_SEARCH_START_DESC_FREE_INSTANT, DialogButtonType.TWO_BUTTON)
                            .SetPositiveListener((go) =>
                            {
                                SendStartSearchReqPacket();
                            }).Show();
        }
        else if(Player.Instance.HasSearchResultList(Category) == true && 
            Player.Instance.IsExpiredSearchResultList(Category) == false)
        {
            SystemDialogData.Create(M2StrID.TOWNMAP_SEARCH_START_DESC_DISAPPEAR_LIST, DialogButtonType.TWO_BUTTON)
                            .SetPositiveListener((go) =>
                            {
                                SendStartSearchReqPacket();
                            }).Show();
        }
        else
        {
            SendStartSearchReqPacket();
        }
        
    }

    /// <summary>
    /// Recomputes the event-adjusted price and stops without sending if CheckGoods fails. The
    /// answer arrives through HandlePacket.
    /// </summary>
    private void SendStartSearchReqPacket()
    {
        Item_Data itemData = M2TableDB.Item.GetDataByNAME(SearchList[SelectSearchIndex].COST_NAME);
        int itemCount = SearchList[SelectSearchIndex].COST_VALUE;

        int price = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.TOWN_SEARCH_COST, itemCount);
        // The pay category comes from the item table's CATEGORY field, falling back to NONE.
        ItemCategory payItemCategory = M2EnumHelper.ToEnumFast<ItemCategory>(itemData.CATEGORY, ItemCategory.NONE);
        if (Player.Instance.CheckGoods(payItemCategory, price, true) == false)
            return;

        CGStartSearchReqPacket packet = new CGStartSearchReqPacket();
        packet.BuildingSearchTableId = SearchList[SelectSearchIndex].ID;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// Checks the remaining instant-search count for the entry's INSTANT_TYPE category, then the
    /// rubit cost, and then opens the buy page. Its confirm action closes that page and sends an
    /// instant end-search request.
    /// </summary>
    private void OnClickInstant(GameObject obj)
    {
        string baseDescString = string.Empty;
        Building_Search_Data searchTableData = SearchList[SelectSearchIndex];
        ItemCategory itemCategory = M2EnumHelper.ToEnumFast<ItemCategory>(searchTableData.INSTANT_TYPE, ItemCategory.NONE);

        int instantCount = Player.Instance.GetBuildingInstantSearchCount(itemCategory);
        // With no instant uses left, the player only gets a dialog, and no cost check or buy page
        // follows.
        if(instantCount <= 0)
        {
            SystemDialogData.Create(M2StrID.TOWNMAP_SEARCH_INSTANT_FAILED_BY_COUNT, DialogButtonType.ONE_BUTTON).Show();
            return;
        }

        switch (Category)
        {
            case BuildingCategory.INN:
                baseDescString = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_INSTANT_POPUP_DESC_INN, StringType.UI);
                break;

            case BuildingCategory.LAND:
                baseDescString = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_INSTANT_POPUP_DESC_PROBE, StringType.UI);
                break;

            case BuildingCategory.SHOP:
                baseDescString = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_INSTANT_POPUP_DESC_SHOP, StringType.UI);
                break;
        }

        ValueInfo costValueInfo = GetBuildingSearchInstantCostValueInfo();

        if (Player.Instance.CheckGoodsWithDialog(costValueInfo) == false)
            return;

        // A price above 0 adds a line with the instant count and INSTANT_COUNT; a free finish
        // shows only the base text.
        int count = GetBuildingSearchInstantCost();
        string desc = string.Empty;
        if(count > 0)
        {
            desc = string.Format("{0}\n{1}", baseDescString, 
                M2Util.OutputStringFormat(M2StrID.TOWNMAP_SEARCH_INSTANT_COUNT, instantCount, searchTableData.INSTANT_COUNT));
        }
        else
        {
            desc = baseDescString;
        }

        var data = new PageBuyCustom.CompleteImmediatelyData(
                M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_INSTANT_POPUP_TITLE, StringType.UI), 
                desc,
                M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI),
                () =>
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);

                    CGEndSearchReqPacket packet = new CGEndSearchReqPacket();
                    packet.SearchType = Category;
                    packet.IsInstant = true;
                    GGameServer.Instance.Send(packet, HandlePacket);
                },
                () =>
                {
                    // Returns the price captured at click time; it is not recomputed while the buy
                    // page is open.
                    return count;
                },
                ItemCategory.RUBIT,
                costValueInfo);

        M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, data);
    }

    /// <summary>
    /// Ends the search normally (IsInstant false) once its time has run out.
    /// </summary>
    private void OnClickComplete(GameObject obj)
    {
        CGEndSearchReqPacket packet = new CGEndSearchReqPacket();
        packet.SearchType = Category;
        packet.IsInstant = false;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// Selecting an entry passes false, so the search list keeps its position instead of being
    /// re-sorted.
    /// </summary>
    public void OnClickSearchBundleData(int index)
    {
        SelectSearchIndex = (M2Int)(index);
		UpdateUI (false);
    }

    private void OnDragStartExpectInfo(GameObject obj)
    {
        mDragX = Input.mousePosition.x;
    }

    /// <summary>
    /// A drag of more than 3 pixels to the left moves to the next entry, and more than 3 to the
    /// right moves to the previous one, clamped at both ends. For example, with 3 entries at index
    /// 2, a left drag gives newIndex = min(3, 2) = 2, which equals the current index, so nothing
    /// happens.
    /// </summary>
    private void OnDragEndExpectInfo(UIEventListener listener, Action updateInfo)
    {
        float dragLength = Input.mousePosition.x - mDragX;
        if (ExpectList.Count <= 1)
            return;

        var newIndex = Mathf.Min(mCurrentExpectIndex + 1, ExpectList.Count - 1);
        var prevIndex = Mathf.Max(mCurrentExpectIndex - 1, 0);

        if (dragLength < -3)
        {
            if (mCurrentExpectIndex == newIndex)
                return;

            mCurrentExpectIndex = (M2Int)(newIndex);
        }
        else if (dragLength > 3)
        {
            if (mCurrentExpectIndex == prevIndex)
                return;

            mCurrentExpectIndex = (M2Int)(prevIndex);
        }
        else
            return;
        
        TweenPosition tween = TweenPosition.Begin(listener.gameObject, 0.15f, Vector3.zero);
        // A right drag slides the panel in from x=-450 and a left drag from x=450, so it follows
        // the finger.
        tween.from = dragLength > 0 ? new Vector3(-450, 0) : new Vector3(450, 0);

        UpdateInfoArrow();
        UpdatePage();
        updateInfo();

        // Restarts the rotation with a 10-second delay so an automatic step does not follow the
        // drag at once.
        StartUpdateExpectUI(listener, updateInfo, 10f);
    }

    /// <summary>
    /// Wraps the instant price and its event flag as a rubit ValueInfo for the goods check and the
    /// buy page.
    /// </summary>
    public ValueInfo GetBuildingSearchInstantCostValueInfo()
    {
        int price = 0;
        bool eventEnable = false;
        price = GetBuildingSearchInstantCost(out eventEnable);
        return new ValueInfo(ItemCategory.RUBIT, price, eventEnable);
    }

    /// <summary>
    /// Free only when the player has the building, searchId is in SearchList, that entry's
    /// REQUIRE_LEVEL is 1, and the player reports a free instant search for the building's table
    /// ID. With no building, searchTableData stays null and the check short-circuits before data is
    /// used.
    /// </summary>
    public bool IsBuildingSearchInstantFreeCost(int searchId)
    {
        BuildingData data = Player.Instance.GetBuildingData(Category);

        Building_Search_Data searchTableData = null;
        if (data != null)
            searchTableData = SearchList.Find((a) => { return (a.ID == searchId); });

        return (searchTableData != null && searchTableData.REQUIRE_LEVEL == 1 &&
            Player.Instance.IsBuildingInstantSearchFree(data.BuildingTableId));
    }

    /// <summary>
    /// Prices the search the building is working on (WorkNumberId), not the selected entry. A free
    /// finish returns 0 with no event flag; otherwise the price comes from the end time, is
    /// adjusted by the event, and the flag is set when the adjustment changed it.
    /// </summary>
    public int GetBuildingSearchInstantCost(out bool eventEnable)
    {
        BuildingData data = Player.Instance.GetBuildingData(Category);
        bool isFree = IsBuildingSearchInstantFreeCost(data.WorkNumberId);
        if (isFree)
        {
            eventEnable = false;
            return 0;
        }

        DateTime endTime = Player.Instance.GetBuildingStateEndTime(Category);
        int price = GBuildingHelper.GetInstantCompletePrice(endTime);
        int calculatedprice = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.TOWN_SEARCH_INSTANT_COST, price);

        eventEnable = (price != calculatedprice);
        return calculatedprice;
    }

    /// <summary>
    /// Convenience overload that discards the event flag.
    /// </summary>
    public int GetBuildingSearchInstantCost()
    {
        bool eventEnable = false;
        return GetBuildingSearchInstantCost(out eventEnable);
    }

    /// <summary>
    /// Shows the up and down arrows of the shop list from the scroll position. For example, a
    /// vertical panel 300 high with ItemSize 100, 2 items per line and 9 items gives fitItemCount
    /// 3, maxDiffValue 100, lineCount 5, maxFactor 1 and maxPos 200. At or above the start, only
    /// the down arrow shows; at y 200 or beyond, only the up arrow.
    /// </summary>
    private void UpdateShopExpectScrollValue()
    {
        bool isHorizontalContent = true;
        int viewRectSize = 0;
        float curPos = 0f;
        float minPos = 0f;
        int maxFactor = 0;
        GameObject upArrow = ShopExpectUpArrow;
        GameObject downArrow = ShopExpectDownArrow;

        int itemCount = ExpectList.Count;
        UIRecyclingContent content = ShopExpectContent;

        UIScrollView scrollView = content.Scroll;
        if (scrollView == null)
            return;

        UIPanel panel = scrollView.panel;
        if (panel == null)
            return;

        switch (scrollView.movement)
        {
            case UIScrollView.Movement.Horizontal:
                {
                    viewRectSize = (int)panel.width;
                    curPos = panel.transform.localPosition.x;
                    minPos = content.InitLocalPos.x;
                }
                break;

            case UIScrollView.Movement.Vertical:
                {
                    isHorizontalContent = false;
                    viewRectSize = (int)panel.height;
                    curPos = panel.transform.localPosition.y;
                    minPos = content.InitLocalPos.y;
                }
                break;

            // Other movement types leave the arrows as they are.
            default:
                {
                    return;
                }
        }

        int contentItemSize = content.ItemSize;
        int itemCountPerLine = content.ItemCountPerLine;

        int fitItemCount = viewRectSize / contentItemSize;
        int maxDiffValue = (contentItemSize * (fitItemCount + 1)) - viewRectSize;
        // Rounds up: 9 items at 2 per line take 5 lines.
        int lineCount = (itemCount / itemCountPerLine) +
                        (itemCount % itemCountPerLine > 0 ? 1 : 0);
        maxFactor = lineCount - fitItemCount - 1;
        // A horizontal list scrolls toward negative x, so its end position is negative; a vertical
        // one scrolls toward positive y.
        int maxPos = (isHorizontalContent == true) ?
                            (maxFactor * -contentItemSize) - maxDiffValue :
                            (maxFactor * contentItemSize) + maxDiffValue;

        int currentPos = Mathf.RoundToInt(curPos);

        // When every line fits in the view, both arrows are hidden.
        if (lineCount > fitItemCount)
        {
            if (isHorizontalContent == true)
            {
                if (currentPos >= minPos)
                {
                    upArrow.SetActive(false);
                    downArrow.SetActive(true);
                }
                else if (curPos <= maxPos)
                {
                    upArrow.SetActive(true);
                    downArrow.SetActive(false);
                }
                else
                {
                    upArrow.SetActive(true);
                    downArrow.SetActive(true);
                }
            }
            else
            {
                if (currentPos <= minPos)
                {
                    upArrow.SetActive(false);
                    downArrow.SetActive(true);
                }
                else if (curPos >= maxPos)
                {
                    upArrow.SetActive(true);
                    downArrow.SetActive(false);
                }
                else
                {
                    upArrow.SetActive(true);
                    downArrow.SetActive(true);
                }
            }

        }
        else
        {
            upArrow.SetActive(false);
            downArrow.SetActive(false);
        }
    }

    /// <summary>
    /// NONE means the button is not set up yet, which forces the next coroutine run to set it up.
    /// </summary>
    private enum SearchButtonType
    {
        NONE,
        SEARCH,
        INSTANT,
        COMPLETE,
    }

    #region Packet Handler
    /// <summary>
    /// The answer carries a list of sub-packets; start and end answers are dispatched, and any
    /// other IDs are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < packet.ResultList.Count; ++i)
        {
            PacketBase packetBase = packet.ResultList[i];
            switch ((CGPacketId)packetBase.PacketId)
            {
                case CGPacketId.GC_StartSearchAnsPacketId:
                    StartSearchAnsPacketHandler(packetBase);
                    break;

                case CGPacketId.GC_EndSearchAnsPacketId:
                    EndSearchAnsPacketHandler(packetBase);
                    break;
            }
        }
    }

    /// <summary>
    /// On ErrorCode 0, the page refreshes without re-sorting the list, so the button switches into
    /// searching mode, and an open building info page is marked WORKING. Other codes are not
    /// handled here.
    /// </summary>
    private void StartSearchAnsPacketHandler(PacketBase recvedPacket)
    {
        var ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCStartSearchAnsPacket;
        if(ansPacket.ErrorCode == 0)
        {
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_17_GIFTBOX, 1f);

            UpdateUI(false);

            PageBuildingInfo page = M2.UI.GetPage(UIPageKind.Page_BuildingInfo) as PageBuildingInfo;
            if (page != null)
            {
                page.SetBuildingState(BuildingState.WORKING);
            }
        }
    }

    /// <summary>
    /// On success, this page closes and an open building info page returns to NONE.
    /// </summary>
    private void EndSearchAnsPacketHandler(PacketBase recvedPacket)
    {
        var ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCEndSearchAnsPacket;


        if (ansPacket.ErrorCode == 0)
        {
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_36_SOURCE_IN, 1f);

            M2.UI.PopAdditivePage(UIPageKind.Page_Search);

            PageBuildingInfo page = M2.UI.GetPage(UIPageKind.Page_BuildingInfo) as PageBuildingInfo;
            if (page != null)
            {
                page.SetBuildingState(BuildingState.NONE);
            }
        }
    }

    /// <summary>
    /// Registered in Awake; a successful building data refresh closes this page.
    /// </summary>
    public void RefreashBuildingDataAnsPacketHandler(PacketBase recvedPacket)
    {
        var ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCRefreashBuildingDataAnsPacket;
        if (ansPacket.ErrorCode == 0)
        {
            M2.UI.PopAdditivePage(this.GetPageKind());
        }
    }
    #endregion Packet Handler
}
