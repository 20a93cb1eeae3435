/*
 * Shows the information panel for one building site on the town map and sends the building actions
 * the player picks there. It reads the building's level table rows and fills the battle, function,
 * craft and production sections, the costs and a build timer, and shows the buttons that fit the
 * building's state. SetPageData stores the player, building, site index and page type, and
 * OnPostEnable then runs UpdateUI. UpdateUI rebuilds every section in a fixed order: each section
 * is placed below the heights of the ones before it, and the buttons read the require flag and
 * costs set earlier. The page type picks the level row shown: the current level for info and
 * repair, level 1 for a first build, and the next level for a level-up. Clicks send requests to
 * the game server, a successful answer closes the page, and OnPreDisable restores the camera and
 * town buttons and drops the held data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using M2;

/// <summary>
/// Additive page for one building site. Every section is rebuilt from the fields set in
/// SetPageData, so SetPageData must run before the page is enabled.
/// </summary>
public class PageBuildingInfo : PageView
{
    /// <summary>
    /// Written into element [0,2] of the camera's projection matrix for INFO and RESTORE pages.
    /// This shifts the whole projected image sideways by a fixed fraction of the screen while the
    /// camera keeps orbiting the building.
    /// </summary>
    private const float OBLIQUE_H = 0.45f;
    /// <summary>
    /// Written into element [1,2] of the projection matrix, which shifts the projected image
    /// vertically by a smaller fixed amount. OnPreDisable calls ResetProjectionMatrix to undo both
    /// shifts.
    /// </summary>
    private const float OBLIQUE_V = 0.1f;

    // Common
    public UILabel SpotNameLabel;
    /// <summary>
    /// The close button; Awake wires it to OnClickClose, which pops this page.
    /// </summary>
    public UIEventListener CloseListener;
    /// <summary>
    /// Given to UIWebHelp in Awake together with a fixed set of guide kinds, one per building
    /// guide.
    /// </summary>
    public UIEventListener WebHelpListener;
    /// <summary>
    /// Receives the orbit camera's rotate and zoom actions, but only for INFO and RESTORE pages
    /// (see UpdateUIPosition).
    /// </summary>
    public UISwipeArea SwipeArea;
    /// <summary>
    /// Filled by SetBuildingPictureImmediately; OnDisable sets its texture to null when the page
    /// turns off.
    /// </summary>
    public UITexture BuildingIcon;

    /// <summary>
    /// Shows a single level when the page is not a level-up; it is emptied when the left and right
    /// labels are used.
    /// </summary>
    public UILabel CurrentLevel;
    /// <summary>
    /// Parent of LeftLevel and RightLevel, active only when IsLevelUpType is true.
    /// </summary>
    public GameObject LevelUpLevelRoot;
    public UILabel LeftLevel;
    public UILabel RightLevel;

    /// <summary>
    /// Receives the town experience from the target level row, or 0 for RESTORE pages.
    /// </summary>
    public UITownExp TownExp;

    /// <summary>
    /// Hidden for every page type except CONSTRUCT, LEVELUP and INSTANT.
    /// </summary>
    public GameObject TimerRoot;
    /// <summary>
    /// The countdown coroutine runs on this label's component, so UpdateTimer stops it through
    /// Timer.StopAllCoroutines.
    /// </summary>
    public UILabel Timer;
    public GameObject TimerEventIconRoot;

    /// <summary>
    /// Shown only when the target level row names a level-up reward item.
    /// </summary>
    public GameObject LevelUpRewardObject;
    public UIPoint LevelUpReward;

    // Information
    public UIScrollView ScrollView;
    /// <summary>
    /// Battle section: slot 0 holds durability; defense spots also use slots 1 and 2 for attack and
    /// a description; the buff slot is either 1 or 3.
    /// </summary>
    public UIBuildingInfoBundle BattleInfo;
    /// <summary>
    /// Function section, placed directly below the height of BattleInfo.
    /// </summary>
    public UIBuildingInfoBundle DetailInfo;
    /// <summary>
    /// Craft list section, placed below BattleInfo plus DetailInfo, and active only for craft
    /// buildings.
    /// </summary>
    public UIBuildingNewAvailableInfoBundle NewAvailableInfo;
    /// <summary>
    /// Production section, placed below the three sections above it.
    /// </summary>
    public UIBuildingInfoBundle ProduceInfo;

    /// <summary>
    /// Its active state is set by UpdateRequire and later read by UpdateButtons to decide whether
    /// any action besides confirm or level-up is offered.
    /// </summary>
    public GameObject RequireRoot;
    public UILabel Require;

    /// <summary>
    /// Holds the rubit, food and resource costs. Its CheckGoods result decides whether level-up,
    /// construct and restore requests are sent.
    /// </summary>
    public UIConsumeSet ConsumeSet;
    /// <summary>
    /// Its text is replaced by UpdateButtons and again by UpdateBuildingCategoryButton, so the text
    /// set last wins.
    /// </summary>
    public UILabel ConsumeLabel;

    /// <summary>
    /// Repositioned at the end of UpdateButtons after its children are shown or hidden.
    /// </summary>
    public UIGrid RightButtonGrid;
    /// <summary>
    /// Shows the magic stone price for instant completion. OnClickInstant does nothing while that
    /// price is 0.
    /// </summary>
    public UIGoodsPointButton InstantGoodsPointButton;
    public UIEventListener ConfirmListener;
    public UIEventListener RestoreListener;
    public UIEventListener ConstructListener;
    public UIEventListener LevelUpListener;
    public UIEventListener CompleteListener;
    public UIEventListener SellListener;

    /// <summary>
    /// Left-hand button column, also repositioned at the end of UpdateButtons.
    /// </summary>
    public UIGrid LeftButtonGrid;
    public UIEventListener DyeingListener;
    public UIEventListener MoveListener;
    public UIEventListener StorageListener;
    public UIEventListener SearchListener;
    public UIEventListener SearchListListener;
    public UIEventListener CraftListener;
    public UIEventListener CraftInvenListener;
    public UIEventListener SellFoodListener;
    public UIEventListener SellResourceListener;
    /// <summary>
    /// Placed inside the level-up button in Awake; its visibility is set at the end of
    /// UpdateBuildingCategoryButton.
    /// </summary>
    public UIIndicator LevelUpIndicator;

    /// <summary>
    /// Text of the search button, chosen per category in UpdateBuildingCategoryButton.
    /// </summary>
    public UILabel SearchLabel;
    public UILabel SearchListLabel;

    // Move
    public GameObject LeftRoot;
    public GameObject CenterRoot;
    public GameObject RightRoot;
    /// <summary>
    /// Reparented under RightRoot for INFO and RESTORE pages and under CenterRoot for the other
    /// page types.
    /// </summary>
    public GameObject MoveRoot;

    /// <summary>
    /// Set from the page data and cleared in OnPreDisable. TraderQuotationAnsPacketHandler puts
    /// Player.Instance back here if a quote arrives after that.
    /// </summary>
    private BasePlayer mPlayerData;
    /// <summary>
    /// The building shown. Most update methods read it without a null check, so they may only run
    /// between SetPageData and OnPreDisable.
    /// </summary>
    private M2Client.BuildingData mBuildingData;
    /// <summary>
    /// Server site index of the building. It is sent as a byte in every building request and used
    /// as the key into the player's SiteDic.
    /// </summary>
    private M2Int mSiteIndex;
    /// <summary>
    /// Remembers whether the pending trader quote request came from the food button (true) or the
    /// resource button (false).
    /// </summary>
    private bool mIsFoodTrade;
    /// <summary>
    /// Category of the building that requested the trader quote, kept for the answer handler.
    /// </summary>
    private SytaVia.BuildingCategory mTradeCategory;
    /// <summary>
    /// NAME from the Building table row, used as the key for level row and max-level lookups.
    /// </summary>
    private string mBuildingName;
    /// <summary>
    /// True while Co_UpdateTimer is counting down; UpdateVipPowerState does nothing while it is
    /// set.
    /// </summary>
    private bool mIsRunningTimeCount;
    /// <summary>
    /// Replaced in UpdateNewAvailableInfo with the current or next craft list from the player data.
    /// </summary>
    private List<M2Int> mCraftList = new List<M2Int>();

    /// <summary>
    /// Chooses which level row is shown, where the page content is laid out, what the costs are and
    /// which buttons appear.
    /// </summary>
    public enum PageType
    {
        INFO,
        RESTORE,            // 부서진 건물
        CONSTRUCT,          // 신축
        LEVELUP,            // 레벨업
        INSTANT,            // 즉시 완료
        COMPLETE,           // 완료
    }

    /// <summary>
    /// Page arguments passed to SetPageData; the site index is stored as a plain int here and
    /// converted to M2Int on the page.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageType Type;
        public BasePlayer PlayerData;
        public M2Client.BuildingData BuildingData;
        public int SiteIndex;

        public PageData(PageType type, BasePlayer playerData, M2Client.BuildingData buildingData, int siteIndex)
            : base(UIPageKind.Page_BuildingInfo)
        {
            Type = type;
            PlayerData = playerData;
            BuildingData = buildingData;
            SiteIndex = siteIndex;
        }
    }

    /// <summary>
    /// Set only from the page data, so it does not change while the page is open.
    /// </summary>
    public PageType Type { get; private set; }
    /// <summary>
    /// Reads mBuildingData directly, so it must not be read after OnPreDisable has cleared that
    /// field.
    /// </summary>
    public SytaVia.BuildingCategory Category { get { return mBuildingData.Category; } }
    /// <summary>
    /// Derived from the server site index in SetPageData. TOWN and SPOT_TYPE_02 choose different
    /// layouts, requirements and buttons.
    /// </summary>
    public SytaVia.BuildSpotType CurrentSpotType { get; private set; }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BuildingInfo;
    }

    /// <summary>
    /// Must run before the page is enabled; it does not update the UI itself, which OnPostEnable
    /// does later.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        // Uses an as-cast, so page data of another type leaves data null and the next line fails.
        PageBuildingInfo.PageData data = pageData as PageBuildingInfo.PageData;
        Type = data.Type;
        mPlayerData = data.PlayerData;
        mBuildingData = data.BuildingData;
        mSiteIndex = (M2Int)data.SiteIndex;

        // The spot type is looked up once here and reused by the battle, buff, requirement and
        // button code.
        CurrentSpotType = GBuildingHelper.GetBuildSpotTypeByServerIndex((int)mSiteIndex);

        // The building name from this row is the key for every level row lookup that follows.
        Building_Data buildingData = M2TableDB.Building.GetDataByID((int)mBuildingData.BuildingTableId);
        mBuildingName = buildingData.NAME;
    }

    /// <summary>
    /// Changes the state on the held building data and rebuilds all sections, so the buttons match
    /// the new state.
    /// </summary>
    public void SetBuildingState(SytaVia.BuildingState state)
    {
        mBuildingData.State = state;
        UpdateUI();
    }

    /// <summary>
    /// Returns -1 when no building is held, for example after OnPreDisable has cleared the data.
    /// </summary>
    public int GetCurrentBuildingTableId()
    {
        if (mBuildingData == null)
        {
            return -1;
        }

        return (int)mBuildingData.BuildingTableId;
    }

    /// <summary>
    /// Builds the whole page first, then hides the town map's side buttons while this page covers
    /// them.
    /// </summary>
    public override void OnPostEnable()
    {
        UpdateUI();

        // 타운에서 이 페이지가 열리면 타운의 좌우 메뉴버튼을 꺼줌.
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
        {
            PageTownMap townMap = M2.UI.GetCurrentPage<PageTownMap>();
            if (townMap != null)
            {
                townMap.RightButtonRoot.SafeSetActive(false);
                townMap.LeftButtonRoot.SafeSetActive(false);
            }
        }


        // 튜토리얼 체크
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    /// <summary>
    /// Runs the cleanup steps in reverse of setup: camera, town buttons, held data, then the
    /// indicator refresh request.
    /// </summary>
    public override void OnPreDisable()
    {
        OrbitGameObject ogo = OrbitGameObject.Instance;
        Camera cam = ogo.Cam;
        // Sends the orbit camera back to MAP mode with no target, releasing the building focus set
        // in UpdateUIPosition.
        ogo.SetCamData(OrbitGameObject.CameraType.MAP, (Transform)null);

        // Removes the oblique shift written into the projection matrix for INFO and RESTORE pages.
        cam.ResetProjectionMatrix();

        // 타운에서 이 페이지가 닫히면 타운의 좌우 메뉴버튼을 켜줌.
        if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
        {
            PageTownMap townMap = M2.UI.GetCurrentPage<PageTownMap>();
            if (townMap != null)
            {
                townMap.RightButtonRoot.SafeSetActive(true);
                townMap.LeftButtonRoot.SafeSetActive(true);
            }
        }


        // After this point the page holds no player or building; only
        // TraderQuotationAnsPacketHandler handles a missing player.
        mPlayerData = null;
        mBuildingData = null;
        // -1 marks that no site is selected.
        mSiteIndex = (M2Int)(-1);

        // Asks for the town map indicators to be recomputed, because an action taken here may have
        // changed what they show.
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.TOWN_MAP);
    }

    /// <summary>
    /// Applies the building picture again when the UI is shown, since OnDisable clears the texture.
    /// </summary>
    public override void OnShowUI()
    {
        UpdateIcon();
    }

    /// <summary>
    /// Runs once on creation, so listeners and packet handlers are bound only once for the page's
    /// lifetime; the per-building content is filled later by UpdateUI.
    /// </summary>
    void Awake()
    {
        // The instant button shows a label next to its point value; its price is set later by
        // SetConsumeSet.
        InstantGoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        InstantGoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_BUTTON_INSTANT, StringType.UI));

        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_TOWNHALL_01, UIWebHelpKind.GUIDE_INN_01, UIWebHelpKind.GUIDE_PROBE_01, UIWebHelpKind.GUIDE_MARKET_01, UIWebHelpKind.GUIDE_TEMPLE_01, UIWebHelpKind.GUIDE_TRADER_01, UIWebHelpKind.GUIDE_MAGICTOWER_01, UIWebHelpKind.GUIDE_WORKSHOP_01, UIWebHelpKind.GUIDE_ARMORY_01, UIWebHelpKind.GUIDE_GUARD_TOWER_01);

        CloseListener.onClick = OnClickClose;

        // Confirm and Construct share one focus kind, so a focus step for the build button can
        // point at either of them.
        UIFocusInfo.SetFocusInfo(ConfirmListener, UIFocusKind.BUILDING_BUILD_BUTTON);
        UIFocusInfo.SetFocusInfo(ConstructListener, UIFocusKind.BUILDING_BUILD_BUTTON);
        UIFocusInfo.SetFocusInfo(RestoreListener, UIFocusKind.BUILDING_RESTORE_BUTTON);
        UIFocusInfo.SetFocusInfo(SearchListener, UIFocusKind.BUILDING_SEARCH_BUTTON);
        UIFocusInfo.SetFocusInfo(SearchListListener, UIFocusKind.BUILDING_SEARCH_RESULT_BUTTON);

        // These four server pushes are handled through PacketHandler for as long as this page
        // exists. Answers to this page's own requests arrive through HandlePacket instead.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_StartSearchAnsPacketId, StartSearchAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RefreashBuildingDataAnsPacketId, RefreashBuildingDataAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_SendGoodsListAnsPacketId, SendGoodsListAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);

        ConfirmListener.onClick = OnClickConfirm;
        RestoreListener.onClick = OnClickRestore;
        ConstructListener.onClick = OnClickConstruct;
        LevelUpListener.onClick = OnClickLevelUp;
        InstantGoodsPointButton.SetOnClickEventListener(OnClickInstant);
        CompleteListener.onClick = OnClickComplete;
        SellListener.onClick = OnClickSell;
        MoveListener.onClick = OnClickMove;
        DyeingListener.onClick = OnClickDyeing;
        StorageListener.onClick = OnClickStorage;
        SearchListener.onClick = OnClickSearch;
        SearchListListener.onClick = OnClickSearchList;
        CraftListener.onClick = OnClickCraft;
        CraftInvenListener.onClick = OnClickCraftInven;
        SellFoodListener.onClick = OnClickSellFood;
        SellResourceListener.onClick = OnClickSellResource;

        // Places the level-up indicator inside the level-up button.
        LevelUpIndicator.UpdateIndicatorPos(LevelUpListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    /// <summary>
    /// Drops the building texture reference when the object is disabled; OnShowUI and UpdateIcon
    /// set it again.
    /// </summary>
    void OnDisable()
    {
        if (BuildingIcon != null)
        {
            BuildingIcon.mainTexture = null;
        }
    }

    /// <summary>
    /// True when the page compares the current level with the next. LEVELUP always does. INSTANT
    /// and COMPLETE do only if the player already owns a building of this category, so finishing a
    /// first build counts as a construction.
    /// </summary>
    bool IsLevelUpType()
    {
        if (Type == PageType.LEVELUP)
        {
            return true;
        }

        if ((Type == PageType.INSTANT || Type == PageType.COMPLETE))
        {
            return Player.Instance.IsBuiltByCategory(mBuildingData.Category);
        }

        return false;
    }

    /// <summary>
    /// Picks the level row the page is about. INFO and RESTORE use the current level; a build uses
    /// level 1; a level-up uses the current level plus 1. Example: a level 3 building on a LEVELUP
    /// page reads row 4, and a CONSTRUCT page reads row 1.
    /// </summary>
    Building_Level_Data GetLevelTableDatByPageType()
    {
        switch (Type)
        {
            case PageType.INFO:
            case PageType.RESTORE:
                return GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level);
            case PageType.CONSTRUCT:
            case PageType.LEVELUP:
            case PageType.INSTANT:
            case PageType.COMPLETE:
                if (IsLevelUpType() == false)
                {
                    return GBuildingHelper.GetBuildingLevelTableData(mBuildingName, 1);
                }
                else
                {
                    return GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level + 1);
                }
            // Not reached by any current PageType value; it falls back to the current level row.
            default:
                {
                    return GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level);
                }
        }
    }

    /// <summary>
    /// The order matters. DetailInfo, NewAvailableInfo and ProduceInfo are placed using the heights
    /// of the sections before them. UpdateButtons reads RequireRoot, set by UpdateRequire, and the
    /// goods check in ConsumeSet, filled by UpdateConsumeSet.
    /// </summary>
    void UpdateUI()
    {
        UpdateUIPosition();
        UpdateName();
        UpdateIcon();
        UpdateCommonInfo();
        UpdateBattleInfo();
        UpdateDetailInfo();
        UpdateNewAvailableInfo();
        UpdateProduceInfo();
        UpdateRequire();
        UpdateConsumeSet();
        UpdateButtons();

        // Scrolls back to the top after the section heights may have changed.
        ScrollView.ResetPosition();
    }

    void UpdateName()
    {
        SpotNameLabel.text = GBuildingHelper.GetBuildingName(mBuildingName);
    }

    /// <summary>
    /// For LEVELUP and INSTANT pages the picture shows the level being built. The level is raised
    /// by one just for the icon call and then lowered again. Example: level 3 draws the level 4
    /// picture and then goes back to 3; level 0 is drawn as it is.
    /// </summary>
    void UpdateIcon()
    {
        if (Type == PageType.LEVELUP ||
            Type == PageType.INSTANT)
        {
            // True when the held level is 0, and in that case the level is left unchanged.
            bool isBuilt = ((short)mBuildingData.Level == 0);
            if (isBuilt == false)
            {
                mBuildingData.Level = (M2Short)((short)mBuildingData.Level + 1);
            }

            // Draws the picture while the level is raised; the decrement below must follow so the
            // rest of the page keeps seeing the real level.
            SetBuildingPictureImmediately();

            if (isBuilt == false)
            {
                mBuildingData.Level = (M2Short)((short)mBuildingData.Level - 1);
            }
        }
        else
        {
            SetBuildingPictureImmediately();
        }
    }

    void SetBuildingPictureImmediately()
    {
        // Draws the icon from the held building data and the player's faction. UpdateIcon raises
        // the level just before calling this for level-up pictures.
        GBuildingHelper.SetBuildingIcon(BuildingIcon, mBuildingData, mPlayerData.Faction);
    }

    /// <summary>
    /// Fills the header items in this order; UpdateLevelUpReward may zero the timer text, and
    /// UpdateTimer then sets the timer's final state.
    /// </summary>
    void UpdateCommonInfo()
    {
        UpdateLevel();
        UpdateLevelUpReward();
        UpdateTownExp();
        UpdateTimer();
    }

    /// <summary>
    /// A level-up shows the current level on the left and the next on the right. Otherwise one
    /// level is shown, with level 0 shown as 1. Example: a level 0 building on a CONSTRUCT page
    /// reads level 1.
    /// </summary>
    void UpdateLevel()
    {
        if (IsLevelUpType())
        {
            LevelUpLevelRoot.SetActive(true);
            CurrentLevel.text = string.Empty;
            LeftLevel.text = GBuildingHelper.GetBuildingLevelString(mBuildingData.Category, (short)mBuildingData.Level);
            RightLevel.text = GBuildingHelper.GetBuildingLevelString(mBuildingData.Category, (short)mBuildingData.Level + 1);
        }
        else
        {
            int level = (short)mBuildingData.Level;
            if ((short)mBuildingData.Level == 0)
            {
                level = 1;
            }

            LevelUpLevelRoot.SetActive(false);
            CurrentLevel.text = GBuildingHelper.GetBuildingLevelString(mBuildingData.Category, level);
        }
    }

    /// <summary>
    /// INFO and RESTORE orbit the camera around the building and shift its projection, with the
    /// content on the right. Build-type pages center the content and hide both side roots. The
    /// camera is changed only for INFO and RESTORE.
    /// </summary>
    void UpdateUIPosition()
    {
        switch (Type)
        {
            case PageType.INFO:
            case PageType.RESTORE:
                {
                    OrbitGameObject ogo = OrbitGameObject.Instance;
                    // Looks up the building's transform by site index and makes it the camera's
                    // orbit target.
                    ogo.SetCamData(OrbitGameObject.CameraType.TOWN_BUILDING, TownController.Instance.GetBuildingTm((int)mSiteIndex));
                    // Swiping rotates the camera around the building vertically, and pinching
                    // zooms.
                    SwipeArea.SwipeAction = ogo.VerticalRotateAction;
                    SwipeArea.PinchAction = ogo.ZoomAction;

                    Camera cam = ogo.Cam;
                    // Copies the projection matrix, changes the two offsets and writes it back;
                    // reading and assigning again is how a Camera's matrix is changed in Unity.
                    Matrix4x4 persp = cam.projectionMatrix;
                    persp[0, 2] = OBLIQUE_H;
                    persp[1, 2] = OBLIQUE_V;
                    cam.projectionMatrix = persp;

                    // The moving content sits under the right column for these page types.
                    MoveRoot.transform.SetParents(RightRoot.transform);
                    LeftRoot.gameObject.SetActive(true);
                    RightRoot.gameObject.SetActive(true);
                    break;
                }
            case PageType.CONSTRUCT:
            case PageType.LEVELUP:
            case PageType.INSTANT:
            case PageType.COMPLETE:
                MoveRoot.transform.SetParents(CenterRoot.transform);
                LeftRoot.gameObject.SetActive(false);
                RightRoot.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// The reward is shown for CONSTRUCT, LEVELUP, INSTANT and INFO, using the target level row.
    /// RESTORE and COMPLETE hide it and zero the timer text.
    /// </summary>
    void UpdateLevelUpReward()
    {
        if (Type == PageType.CONSTRUCT ||
            Type == PageType.LEVELUP ||
            Type == PageType.INSTANT ||
            (Type == PageType.INFO))
        {
            Building_Level_Data tableData = GetLevelTableDatByPageType();
            // With no target row (for example beyond the last level), the reward object keeps
            // whatever state it had.
            if (tableData == null)
            {
                return;
            }

            // An empty or zero reward name in the table means there is no reward for that level.
            if (tableData.LEVELUP_REWARD.IsNullOrEmtpyOrZero())
            {
                LevelUpRewardObject.SafeSetActive(false);
            }
            else
            {
                LevelUpRewardObject.SafeSetActive(true);
                // The reward item is looked up by name, and its category picks the icon shown by
                // LevelUpReward.
                var rewardType = M2TableDB.Item.GetDataByNAME(tableData.LEVELUP_REWARD);
                LevelUpReward.SetValue(rewardType.CATEGORY,
                    tableData.LEVELUP_REWARD_VALUE,
                    false,
                    false,
                    false);
            }
        }
        else
        {
            LevelUpRewardObject.SafeSetActive(false);
            SetTimer(TimeSpan.Zero);
        }
    }

    /// <summary>
    /// Shows the town experience of the target level row for every page type except RESTORE, which
    /// shows 0.
    /// </summary>
    void UpdateTownExp()
    {
        int expAcquire = 0;
        if (Type == PageType.CONSTRUCT ||
            Type == PageType.LEVELUP ||
            Type == PageType.INSTANT ||
            Type == PageType.COMPLETE ||
            (Type == PageType.INFO))
        {
            Building_Level_Data tableData = GetLevelTableDatByPageType();
            expAcquire = tableData.TOWN_EXP_ACQUIRE;
        }

        TownExp.SetExp(expAcquire);
    }

    /// <summary>
    /// Resets the timer: it stops any running countdown and clears the countdown flag. Then
    /// CONSTRUCT and LEVELUP show the fixed build duration, INSTANT counts down to the state end
    /// time, and the other types hide the timer.
    /// </summary>
    void UpdateTimer()
    {
        // Cleared before the coroutine is stopped, so the flag does not stay set when a countdown
        // is cut short.
        mIsRunningTimeCount = false;

        Timer.StopAllCoroutines();
        TimerRoot.SetActive(true);

        TimerEventIconRoot.SafeSetActive(false);

        if (Type == PageType.CONSTRUCT || Type == PageType.LEVELUP)
        {
            TimerEventIconRoot.SafeSetActive(false);
            UpdateVipPowerState();
        }
        else if (Type == PageType.INSTANT)
        {
            // Started on the Timer component, so the StopAllCoroutines call above can end it on
            // the next refresh.
            Timer.StartCoroutine(Co_UpdateTimer(mBuildingData.StateEndTime));
        }
        else
        {
            TimerRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the build time of the target row after the operation event and the VIP bonus. It does
    /// nothing while a live countdown runs, when no building is held, or when no row exists. The
    /// VIP level-up handler also calls it.
    /// </summary>
    void UpdateVipPowerState()
    {
        if (mIsRunningTimeCount == true)
        {
            return;
        }

        if (mBuildingData == null)
        {
            return;
        }
        
        Building_Level_Data data = GetLevelTableDatByPageType();
        if (data == null)
        {
            return;
        }

        int tableTime = data.TIME;
        // The event value is worked out from the table time, and the VIP add value is also taken
        // from the table time, not the event result. Example: a table time of 60, an event result
        // of 54 and a VIP add of -6 give 48.
        int eventTime = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.BUILD_TIME_DECREASE, tableTime);
        int upgradeTime = eventTime + VipSystem.Instance.GetAddValue(SytaVia.VIPPowerType.BUILD_TIME_DECREASE, tableTime);

        // Any change from the table time colors the timer as a buff. This is decided before the
        // value is clamped, so a total below zero is still marked.
        bool hasEvent = (tableTime != upgradeTime);
        // A negative total is shown as 00:00:00.
        if (upgradeTime < 0)
        {
            upgradeTime = 0;
        }

        // The value is read as minutes. SetTimer prints the total hours, so 1500 minutes (25 hours)
        // prints as 25:00:00.
        TimeSpan timeSpawn = new TimeSpan(0, upgradeTime, 0);
        SetTimer(timeSpawn, hasEvent);
    }

    /// <summary>
    /// Counts down to endTime once per real-time second, so paused game time does not stall it.
    /// Each tick also refreshes the consume set, because the instant price is worked out from the
    /// remaining time.
    /// </summary>
    IEnumerator Co_UpdateTimer(DateTime endTime)
    {
        // Makes UpdateVipPowerState ignore VIP updates while the live countdown owns the timer
        // label.
        mIsRunningTimeCount = true;

        while (true)
        {
            TimeSpan timeDiff = TimeUtil.GetDiffRemainTime(endTime);
            SetTimer(timeDiff);

            UpdateConsumeSet();

            // The loop ends only when the remaining time reads exactly zero. It then swaps the
            // instant button for the complete button through UpdateButtons.
            if (timeDiff.TotalSeconds == 0)
            {
                mIsRunningTimeCount = false;
                UpdateButtons();
                yield break;
            }

            yield return new WaitForSecondsRealtime(1f);
        }
    }

    /// <summary>
    /// Writes hours, minutes and seconds with at least two digits each.
    /// </summary>
    void SetTimer(TimeSpan time, bool hasEvent = false)
    {
        // The hour part is the total hours of the span, so whole days are included.
        Timer.text = string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);

        // The label color is changed only when hasEvent is true; other calls leave the color as it
        // was.
        if (hasEvent == true)
        {
            GUIHelper.UpdateLabelColor(Timer, GUIColor.BuffText);
        }
    }

    /// <summary>
    /// Rebuilds the battle section from the top: durability and attack first, then the buff in the
    /// next free slot.
    /// </summary>
    void UpdateBattleInfo()
    {
        BattleInfo.ResetUI();
        BattleInfo.SetTitle(M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_BATTLEINFO_TITLE, StringType.UI));

        // Battle Info
        SetDurability();
        SetBuff();

        // BattleInfo is the first section, so it starts at offset 0; the later sections are placed
        // using its height.
        BattleInfo.UpdateWidget(0);
    }

    /// <summary>
    /// Reads max HP and attack from the monster that the level row names, through that monster's
    /// stat group. A level-up compares the current row with the next row. Other pages show only the
    /// target row's values, passing 0 as the next value.
    /// </summary>
    void SetDurability()
    {
        if (IsLevelUpType())
        {
            // 현재 정보
            Building_Level_Data curData = GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level);
            Monster_Data curMonsterData = M2TableDB.Monster.GetDataByNAME(curData.MONSTER_NAME);
            Monster_Stat_Group_Data curMonsterStatGroupData = M2TableDB.Monster_Stat_Group.GetDataByNAME(curMonsterData.STAT_GROUP);

            // 레벨업 정보
            Building_Level_Data checkData = GetLevelTableDatByPageType();
            Monster_Data checkMonsterData = M2TableDB.Monster.GetDataByNAME(checkData.MONSTER_NAME);
            Monster_Stat_Group_Data checkMonsterStatGroupData = M2TableDB.Monster_Stat_Group.GetDataByNAME(checkMonsterData.STAT_GROUP);

            // Durability always takes slot 0.
            SetBattleInfo(0, curMonsterStatGroupData.MAX_HP, checkMonsterStatGroupData.MAX_HP, M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_BATTLEINFO_DURABILITY, StringType.UI));

            // 방어 타입인 경우만
            if (CurrentSpotType == SytaVia.BuildSpotType.SPOT_TYPE_02)
            {
                SetBattleInfo(1, curMonsterStatGroupData.ATK, checkMonsterStatGroupData.ATK, M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_ATK, StringType.UI));
                // Slot 2 shows the building's description text in the long layout, after the
                // attack line.
                SetBattleAttackInfo(2);
            }
        }
        else
        {
            Building_Level_Data data = GetLevelTableDatByPageType();
            Monster_Data monsterData = M2TableDB.Monster.GetDataByNAME(data.MONSTER_NAME);
            Monster_Stat_Group_Data monsterStatGroupData = M2TableDB.Monster_Stat_Group.GetDataByNAME(monsterData.STAT_GROUP);

            SetBattleInfo(0, monsterStatGroupData.MAX_HP, 0, M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_BATTLEINFO_DURABILITY, StringType.UI));

            // 방어 타입인 경우만
            if (CurrentSpotType == SytaVia.BuildSpotType.SPOT_TYPE_02)
            {
                SetBattleInfo(1, monsterStatGroupData.ATK, 0, M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_ATK, StringType.UI));
                SetBattleAttackInfo(2);
            }
        }
    }

    /// <summary>
    /// Shows one numeric battle line. A next value of 0 or less means there is nothing to compare,
    /// so only the current value is shown. A higher next value shows both values. Otherwise only
    /// the next value is shown. Example: 100 and 150 give 100 to 150; 100 and 100 show 100.
    /// </summary>
    void SetBattleInfo(int index, int currentValue, int nextValue, string type)
    {
        BattleInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.NORMAL);
        BattleInfo.SetType(index, type, UIBuildingInfoSlot.ViewType.NORMAL);

        if (nextValue <= 0)
        {
            BattleInfo.SetValue(index, currentValue);
        }
        else if (nextValue > currentValue)
        {
            BattleInfo.SetLevelUpValue(index, currentValue, nextValue);
        }
        else
        {
            BattleInfo.SetValue(index, nextValue);
        }
    }

    /// <summary>
    /// Fills a text-only slot with the building table's description, without a numeric value.
    /// </summary>
    void SetBattleAttackInfo(int index)
    {
        Building_Data data = mBuildingData.GetTableData();

        BattleInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.NORMAL);
        BattleInfo.SetType(index, M2Util.OutputString(data.STRING_DESC, StringType.NORMAL), UIBuildingInfoSlot.ViewType.LONG);
    }

    /// <summary>
    /// Adds the buff line when the target row names a buff skill. The slot follows the durability
    /// lines: slot 3 after the three defense lines, otherwise slot 1.
    /// </summary>
    void SetBuff()
    {
        Building_Level_Data data = GetLevelTableDatByPageType();
        // An empty or zero BUFF in the target row means the building grants no buff at that level,
        // so no buff slot is shown.
        if (data.BUFF.IsNullOrEmtpyOrZero())
        {
            return;
        }

        int index = (CurrentSpotType == SytaVia.BuildSpotType.SPOT_TYPE_02) ? 3 : 1;
        if (IsLevelUpType())
        {
            // 현재 정보
            Building_Level_Data curData = GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level);
            Skill_Data curSkillData = M2TableDB.Skill.GetDataByNAME(curData.BUFF);

            // 레벨업 정보
            Building_Level_Data checkData = GetLevelTableDatByPageType();
            Skill_Data checkSkillData = M2TableDB.Skill.GetDataByNAME(checkData.BUFF);

            BattleInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.ADVANTAGE);
            BattleInfo.SetType(index, M2Util.OutputString(curSkillData.STRING, StringType.SKILL), UIBuildingInfoSlot.ViewType.NORMAL_ICON);

            // A temporary level 1 skill instance is built only to read the effect stat and kind,
            // which form the upper-case icon key stat_kind.
            M2Client.SkillData tempSkillData = new M2Client.SkillData(curSkillData, 1, 0);
            BattleInfo.SetIcon(index, (SkillEffectHelper.GetEffectStat(tempSkillData, 0) + "_" + SkillEffectHelper.GetEffectKind(tempSkillData, 0)).ToUpper());

            // Both amounts go through the skill's formula type, so percentage and flat effects are
            // shown in their own units.
            float currentValue = GSkillHelper.GetSkillValueConvert(curSkillData.GetEffectAmount(0), curSkillData.GetEffectFormulaType(0));
            float checkValue = GSkillHelper.GetSkillValueConvert(checkSkillData.GetEffectAmount(0), checkSkillData.GetEffectFormulaType(0));

            // A higher next-level value is shown as a level-up; otherwise only the next value is
            // shown.
            if (checkValue > currentValue)
            {
                BattleInfo.SetSkillLevelUpValue(index, currentValue, checkValue, checkSkillData.GetEffectFormulaType(0));
            }
            else
            {
                BattleInfo.SetSkillValue(index, checkValue, checkSkillData.GetEffectFormulaType(0));
            }
        }
        else
        {
            Building_Level_Data checkData = GetLevelTableDatByPageType();
            Skill_Data checkSkillData = M2TableDB.Skill.GetDataByNAME(checkData.BUFF);

            BattleInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.ADVANTAGE);
            BattleInfo.SetType(index, M2Util.OutputString(checkSkillData.STRING, StringType.SKILL), UIBuildingInfoSlot.ViewType.NORMAL_ICON);

            M2Client.SkillData tempSkillData = new M2Client.SkillData(checkSkillData, 1, 0);
            BattleInfo.SetIcon(index, (SkillEffectHelper.GetEffectStat(tempSkillData, 0) + "_" + SkillEffectHelper.GetEffectKind(tempSkillData, 0)).ToUpper());

            // The effect amount on this path includes the temporary skill's power-up data, unlike
            // the level-up path above.
            float checkValue = GSkillHelper.GetSkillValueConvert(checkSkillData.GetEffectAmount(0, tempSkillData.GetSkillPowerUpData()), checkSkillData.GetEffectFormulaType(0));
            BattleInfo.SetSkillValue(index, checkValue, checkSkillData.GetEffectFormulaType(0));
        }
    }

    /// <summary>
    /// The construct text replaces the function list for a CONSTRUCT page and for an INSTANT or
    /// COMPLETE page that is not a level-up. All other types list the building's functions.
    /// </summary>
    void UpdateDetailInfo()
    {
        DetailInfo.ResetUI();
        DetailInfo.SetTitle(M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_BUFF_TITLE, StringType.UI));

        switch (Type)
        {
            case PageType.CONSTRUCT:
                UpdateDetailInfoConstruct();
                break;
            case PageType.INSTANT:
            case PageType.COMPLETE:
                if (IsLevelUpType())
                {
                    UpdateDetailInfoDefault();
                }
                else
                {
                    UpdateDetailInfoConstruct();
                }
                break;
            case PageType.LEVELUP:
            default:
                UpdateDetailInfoDefault();
                break;
        }

        // Placed directly below the battle section.
        int height = BattleInfo.GetHeight();
        DetailInfo.UpdateWidget(height);
    }

    /// <summary>
    /// Shows one long slot with the building's construction description from the building table.
    /// </summary>
    void UpdateDetailInfoConstruct()
    {
        Building_Data data = M2TableDB.Building.GetDataByID((int)mBuildingData.BuildingTableId);
        string constructUI = M2Util.OutputString(data.CONSTRUCT_STRING, StringType.NORMAL);

        DetailInfo.SetBackground(0, UIBuildingInfoSlot.SlotType.NORMAL);
        DetailInfo.SetType(0, constructUI, UIBuildingInfoSlot.ViewType.LONG);
    }

    /// <summary>
    /// Lists the function values of the target level. On a level-up it also compares each value
    /// with the current level. The running index starts at -1 and is raised before each use, so the
    /// first slot filled is slot 0.
    /// </summary>
    void UpdateDetailInfoDefault()
    {
        int index = -1;

        if (IsLevelUpType())
        {
            // 이전 정보
            Building_Level_Data curData = GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level);
            List<Building_Function_Data> curFunctionData = new List<Building_Function_Data>();
            // Empty or zero entries in the FUNCTION_ list are skipped, and each named function is
            // loaded from the Building_Function table.
            for (int i = 0; i < curData.FUNCTION_.Length; ++i)
            {
                string function0= curData.FUNCTION_[i];
                if (function0.IsNullOrEmtpyOrZero()) continue;
                curFunctionData.Add(M2TableDB.Building_Function.GetDataByNAME(function0));
            }

            // 타운레벨업 정보
            Building_Level_Data checkData = GetLevelTableDatByPageType();
            List<Building_Function_Data> checkFunctionData = new List<Building_Function_Data>();
            for (int i = 0; i < checkData.FUNCTION_.Length; ++i)
            {
                string function0 = checkData.FUNCTION_[i];
                if (function0.IsNullOrEmtpyOrZero()) continue;
                checkFunctionData.Add(M2TableDB.Building_Function.GetDataByNAME(function0));
            }

            // Collects the next-level positions that matched a current function, so those can be
            // removed and only the functions new at the next level remain.
            List<int> remainIndexs = new List<int>();
            // 저장된 기능(현재 처리정보) 루핑
            for (int d0 = 0; d0 < curFunctionData.Count; ++d0)
            {
                Building_Function_Data curFunctionData0 = curFunctionData[d0];

                // 타운 레벨업 정보 루핑
                for (int d1 = 0; d1 < checkFunctionData.Count; ++d1)
                {
                    Building_Function_Data checkFunctionData0 = checkFunctionData[d1];
                    // Functions are matched by their FUNCTION value. The first match ends the
                    // search for this current function.
                    if (checkFunctionData0.FUNCTION.Equals(curFunctionData0.FUNCTION) == false)
                    {
                        continue;
                    }

                    // Values are compared by position; an empty or zero label at a position means
                    // that value is not shown.
                    for (int i = 0; i < curFunctionData0.VALUE_.Length; ++i)
                    {
                        if (curFunctionData0.VALUE_STRING_[i].IsNullOrEmtpyOrZero()) continue;

                        int curValue = (int)curFunctionData0.VALUE_[i];
                        int checkValue = (int)checkFunctionData0.VALUE_[i];

                        ++index;
                        DetailInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.NORMAL);
                        DetailInfo.SetType(index, M2Util.OutputString(curFunctionData0.VALUE_STRING_[i], StringType.NORMAL), UIBuildingInfoSlot.ViewType.NORMAL);

                        // An increase shows the current and next values; otherwise the next value
                        // alone is shown.
                        if (checkValue > curValue)
                        {
                            DetailInfo.SetLevelUpValue(index, curValue, checkValue);
                        }
                        else
                        {
                            DetailInfo.SetValue(index, checkValue);
                        }
                    }

                    remainIndexs.Add(d1);
                    break;
                }
            }

            // Removing from the largest index down keeps the smaller indices valid. Example: with
            // matches at 0 and 2, index 2 is removed first, then index 0.
            remainIndexs.Sort();
            for (int i = remainIndexs.Count - 1; i > -1; --i)
            {
                checkFunctionData.RemoveAt(remainIndexs[i]);
            }

            // What remains is new at the next level and is shown going from 0 to its value.
            // Example: if the current level has function A and the next has A and B, A is compared
            // and B is shown as 0 to its value.
            for (int d0 = 0; d0 < checkFunctionData.Count; ++d0)
            {
                Building_Function_Data checkFunctionData0 = checkFunctionData[d0];

                for (int i = 0; i < checkFunctionData0.VALUE_.Length; ++i)
                {
                    if (checkFunctionData0.VALUE_STRING_[i].IsNullOrEmtpyOrZero()) continue;

                    int checkValue = (int)checkFunctionData0.VALUE_[i];

                    ++index;
                    DetailInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.NORMAL);
                    DetailInfo.SetType(index, M2Util.OutputString(checkFunctionData0.VALUE_STRING_[i], StringType.NORMAL), UIBuildingInfoSlot.ViewType.NORMAL);
                    DetailInfo.SetLevelUpValue(index, 0, checkValue);
                }
            }
        }
        else
        {
            Building_Level_Data checkData = GetLevelTableDatByPageType();

            // Not a level-up: each value of the target row's functions is shown as it is.
            for (int i = 0; i < checkData.FUNCTION_.Length; ++i)
            {
                string function0 = checkData.FUNCTION_[i];
                if (function0.IsNullOrEmtpyOrZero()) continue;

                Building_Function_Data buildingFunctionData = M2TableDB.Building_Function.GetDataByNAME(function0);

                for (int d0 = 0; d0 < buildingFunctionData.VALUE_.Length; ++d0)
                {
                    if (buildingFunctionData.VALUE_STRING_[d0].IsNullOrEmtpyOrZero()) continue;

                    int value_ = (int)buildingFunctionData.VALUE_[d0];

                    ++index;
                    DetailInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.NORMAL);
                    DetailInfo.SetType(index, M2Util.OutputString(buildingFunctionData.VALUE_STRING_[d0], StringType.NORMAL), UIBuildingInfoSlot.ViewType.NORMAL);
                    DetailInfo.SetValue(index, value_);
                }
            }
        }

        // 건물에 검색 추가
        if (GBuildingHelper.IsSearch(mBuildingData.Category) == true)
        {
            ++index;

            if (IsLevelUpType() == true)
            {
                string buffData = string.Empty;
                switch (mBuildingData.Category)
                {
                    case SytaVia.BuildingCategory.INN:
                        buffData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_SEARCH_LIST_NEW_INN, StringType.UI);
                        break;
                    case SytaVia.BuildingCategory.PROBE:
                        buffData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_SEARCH_LIST_NEW_PROBE, StringType.UI);
                        break;
                    case SytaVia.BuildingCategory.SHOP:
                        buffData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_SEARCH_LIST_NEW_SHOP, StringType.UI);
                        break;
                }

                // The section object is turned on here before the extra slot is filled.
                DetailInfo.gameObject.SetActive(true);
                DetailInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.NORMAL);
                DetailInfo.SetType(index, buffData, UIBuildingInfoSlot.ViewType.LONG);
            }
            else
            {
                string buffData = string.Empty;
                switch (mBuildingData.Category)
                {
                    case SytaVia.BuildingCategory.INN:
                        buffData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_SEARCH_LIST_INN, StringType.UI);
                        break;
                    case SytaVia.BuildingCategory.PROBE:
                        buffData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_SEARCH_LIST_PROBE, StringType.UI);
                        break;
                    case SytaVia.BuildingCategory.SHOP:
                        buffData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_SEARCH_LIST_SHOP, StringType.UI);
                        break;
                }

                DetailInfo.gameObject.SetActive(true);
                DetailInfo.SetBackground(index, UIBuildingInfoSlot.SlotType.NORMAL);
                DetailInfo.SetType(index, buffData, UIBuildingInfoSlot.ViewType.LONG);
            }
        }
    }

    /// <summary>
    /// For craft buildings, shows the item list from the player data: the next level's list on a
    /// level-up, the current list otherwise. Other buildings hide the section, but it is still
    /// placed below the sections above it.
    /// </summary>
    void UpdateNewAvailableInfo()
    {
        NewAvailableInfo.ResetUI();
        mCraftList.Clear();

        if (GBuildingHelper.IsCraft(mBuildingData.Category))
        {
            if (IsLevelUpType() == true)
            {
                string hasCraftData = string.Empty;
                switch (mBuildingData.Category)
                {
                    case SytaVia.BuildingCategory.MAGICTOWER:
                        hasCraftData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_CRAFT_LIST_NEW_MAGICTOWER, StringType.UI);
                        break;
                    case SytaVia.BuildingCategory.ARMORY:
                        hasCraftData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_CRAFT_LIST_NEW_ARMORY, StringType.UI);
                        break;
                }

                NewAvailableInfo.SetTitle(hasCraftData);
                // mCraftList is replaced by the list the player data returns; the Clear above ran
                // on the list it held before.
                mCraftList = mPlayerData.GetNextCraftList(mBuildingData.Category);
            }
            else
            {
                string hasCraftData = string.Empty;
                switch (mBuildingData.Category)
                {
                    case SytaVia.BuildingCategory.MAGICTOWER:
                        hasCraftData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_CRAFT_LIST_MAGICTOWER, StringType.UI);
                        break;
                    case SytaVia.BuildingCategory.ARMORY:
                        hasCraftData = M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_DETAILINFO_CRAFT_LIST_ARMORY, StringType.UI);
                        break;
                }

                NewAvailableInfo.SetTitle(hasCraftData);
                mCraftList = mPlayerData.GetCurrentCraftList(mBuildingData.Category);
            }

            NewAvailableInfo.gameObject.SetActive(true);

            // Each entry is an M2Int id that is converted to int and given to the slot with the
            // same index.
            for (int i = 0; i < mCraftList.Count; ++i)
            {
                NewAvailableInfo.SetData(i, (int)mCraftList[i]);
            }
        }
        else
        {
            NewAvailableInfo.gameObject.SetActive(false);
        }

        // Stacked below the battle and detail sections.
        int height = BattleInfo.GetHeight() + DetailInfo.GetHeight();
        NewAvailableInfo.UpdateWidget(height);
    }

    /// <summary>
    /// Shows the production interval and storage limit, only if production is enabled at the
    /// current level. A level-up compares them with the next level. Both labels must be present,
    /// otherwise no slots are filled.
    /// </summary>
    void UpdateProduceInfo()
    {
        ProduceInfo.ResetUI();
        ProduceInfo.SetTitle(M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_PRODUCE_TITLE, StringType.UI));

        if (GBuildingHelper.IsBuildingProduceEnable(mBuildingData.Category, (short)mBuildingData.Level))
        {
            // 빌딩 생산 정보 (현재 저장된 건물)
            Building_Generate_Data curData = GBuildingHelper.GetBuildingProduceData(mBuildingData.Category, (short)mBuildingData.Level);
            // With no production row for the current level, the method returns before the section
            // is placed.
            if (curData == null)
            {
                return;
            }

            if (IsLevelUpType())
            {
                // 빌딩 생산 정보 (업그레이드 되는 건물)
                Building_Generate_Data checkData = GBuildingHelper.GetBuildingProduceData(mBuildingData.Category, (short)mBuildingData.Level + 1);
                if (checkData == null)
                {
                    return;
                }

                // Labels come from the next level's row, values from both rows; a value that
                // changes is shown as current to next.
                if (checkData.VALUE_STRING_[0].IsNullOrEmtpyOrZero() == false &&
                    checkData.VALUE_STRING_[1].IsNullOrEmtpyOrZero() == false)
                {
                    ProduceInfo.SetBackground(0, UIBuildingInfoSlot.SlotType.NORMAL);
                    ProduceInfo.SetType(0, M2Util.OutputString(checkData.VALUE_STRING_[0], StringType.NORMAL), UIBuildingInfoSlot.ViewType.LONG);
                    // GENERATE_TIME is shown as a digital time string.
                    if (checkData.GENERATE_TIME != curData.GENERATE_TIME)
                    {
                        ProduceInfo.SetLevelUpValue(0, GUIHelper.GetDigitalTimeString(curData.GENERATE_TIME),
                                                       GUIHelper.GetDigitalTimeString(checkData.GENERATE_TIME));
                    }
                    else
                    {
                        ProduceInfo.SetValue(0, GUIHelper.GetDigitalTimeString(curData.GENERATE_TIME));
                    }

                    ProduceInfo.SetBackground(1, UIBuildingInfoSlot.SlotType.NORMAL);
                    ProduceInfo.SetType(1, M2Util.OutputString(checkData.VALUE_STRING_[1], StringType.NORMAL), UIBuildingInfoSlot.ViewType.LONG);
                    // GENERATE_MAX_VALUE is shown as a formatted number, with both rows compared
                    // as in the line above.
                    if (checkData.GENERATE_MAX_VALUE != curData.GENERATE_MAX_VALUE)
                    {
                        ProduceInfo.SetLevelUpValue(1, GUIHelper.GetLabelByNumberFormat((int)curData.GENERATE_MAX_VALUE, false),
                                                    GUIHelper.GetLabelByNumberFormat((int)checkData.GENERATE_MAX_VALUE, false));
                    }
                    else
                    {
                        ProduceInfo.SetValue(1, GUIHelper.GetLabelByNumberFormat((int)checkData.GENERATE_MAX_VALUE, false));
                    }
                }
            }
            else
            {
                if (curData.VALUE_STRING_[0].IsNullOrEmtpyOrZero() == false &&
                    curData.VALUE_STRING_[1].IsNullOrEmtpyOrZero() == false)
                {
                    ProduceInfo.SetBackground(0, UIBuildingInfoSlot.SlotType.NORMAL);
                    ProduceInfo.SetType(0, M2Util.OutputString(curData.VALUE_STRING_[0], StringType.NORMAL), UIBuildingInfoSlot.ViewType.LONG);
                    ProduceInfo.SetValue(0, GUIHelper.GetDigitalTimeString(curData.GENERATE_TIME));

                    ProduceInfo.SetBackground(1, UIBuildingInfoSlot.SlotType.NORMAL);
                    ProduceInfo.SetType(1, M2Util.OutputString(curData.VALUE_STRING_[1], StringType.NORMAL), UIBuildingInfoSlot.ViewType.LONG);
                    ProduceInfo.SetValue(1, GUIHelper.GetLabelByNumberFormat((int)curData.GENERATE_MAX_VALUE, false));
                }
            }
        }

        // The last section, placed below the three before it.
        int height = BattleInfo.GetHeight() + DetailInfo.GetHeight() + NewAvailableInfo.GetHeight();
        ProduceInfo.UpdateWidget(height);
    }

    /// <summary>
    /// Shows what a CONSTRUCT or LEVELUP still needs. On the TOWN spot the town level is checked
    /// first, and then a required building category. Other spots use the building's start
    /// requirement string. Every other page type hides the requirement.
    /// </summary>
    void UpdateRequire()
    {
        if (Type == PageType.CONSTRUCT || Type == PageType.LEVELUP)
        {
            if (CurrentSpotType == SytaVia.BuildSpotType.TOWN)
            {
                Building_Level_Data data = GetLevelTableDatByPageType();
                M2Int requireTownLevel = data.REQUIRE_TOWN_LEVEL;

                // The town level requirement comes first: a building requirement is checked only
                // when the town level is high enough.
                if ((short)mPlayerData.TownLevel < (int)requireTownLevel)
                {
                    RequireRoot.SetActive(true);
                    Require.text = M2Util.OutputStringFormat(M2StrID.REQUIRE_TOWN_LEVEL, requireTownLevel);
                }
                else
                {
                    Building_Data buildingData = mBuildingData.GetTableData();
                    string requireCategory = buildingData.REQUIRE_CATEGORY;
                    // An unknown or empty category name becomes NONE, which means no building is
                    // required.
                    SytaVia.BuildingCategory requireBuildingCategory = M2EnumHelper.ToEnumFast(requireCategory, SytaVia.BuildingCategory.NONE);
                    if (requireBuildingCategory != SytaVia.BuildingCategory.NONE && mPlayerData.IsBuiltByCategory(requireBuildingCategory) == false)
                    {
                        Building_Data requireBuildingData = M2TableDB.Building.GetDataByNAME(requireCategory);
                        // The message names the required building at level 1.
                        string buildingName = GBuildingHelper.GetBuildingFullName(requireBuildingData, 1);
                        RequireRoot.SetActive(true);
                        Require.text = M2Util.OutputStringFormat(M2StrID.REQUIRE_BUILDING_MESSAGE, buildingName);
                    }
                    else
                    {
                        RequireRoot.SetActive(false);
                    }
                }
            }
            else
            {
                Building_Data data = mBuildingData.GetTableData();
                string requireString = GBuildingHelper.GetStartBuildingRequireString(data);
                // An empty or zero string means nothing is required at this spot.
                if (requireString.IsNullOrEmtpyOrZero() == false)
                {
                    RequireRoot.SetActive(true);
                    Require.text = requireString;
                }
                else
                {
                    RequireRoot.SetActive(false);
                }
            }
        }
        else
        {
            RequireRoot.SetActive(false);
        }
    }

    /// <summary>
    /// INFO shows the cost of the next level and COMPLETE hides the costs. CONSTRUCT and LEVELUP
    /// show the target row's costs, INSTANT shows a magic stone price, and RESTORE shows the repair
    /// cost. Co_UpdateTimer calls this each second, so the instant price follows the remaining
    /// time.
    /// </summary>
    void UpdateConsumeSet()
    {
        if (Type == PageType.INFO)
        {
            ConsumeSet.gameObject.SetActive(true);

            // INFO always reads row level + 1, the cost of the next upgrade, whatever the state.
            Building_Level_Data tableData = GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level + 1);
            SetConsumeSet(tableData.RUBIT, tableData.FOOD, tableData.RESOURCES, 0);
        }
        else if (Type == PageType.COMPLETE)
        {
            ConsumeSet.gameObject.SetActive(false);
        }
        else
        {
            ConsumeSet.gameObject.SetActive(true);

            switch (Type)
            {
                case PageType.CONSTRUCT:
                case PageType.LEVELUP:
                    {
                        Building_Level_Data tableData = GetLevelTableDatByPageType();
                        SetConsumeSet(tableData.RUBIT, tableData.FOOD, tableData.RESOURCES, 0);
                        break;
                    }
                case PageType.INSTANT:
                    {
                        // The instant price comes from the building's state end time. After the
                        // event is applied, any difference from the base price marks the cost as
                        // an event price.
                        int instantPrice = GBuildingHelper.GetInstantCompletePrice(mBuildingData.StateEndTime);

                        int eventPrice = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.BUILD_BUY_BUILDING, instantPrice);
                        SetConsumeSet(0, 0, 0, eventPrice, eventPrice != instantPrice);
                        break;
                    }
                case PageType.RESTORE:
                    {
                        int food = 0;
                        int resources = 0;

                        // A building at level 0 or below is repaired for 1 food and 1 resource
                        // instead of table values. Example: level 0 shows food 1 and resources 1;
                        // level 2 reads the RESTORE_COST values of its row.
                        if ((short)mBuildingData.Level <= 0)
                        {
                            food = 1;
                            resources = 1;
                        }
                        else
                        {
                            Building_Level_Data tableData = GetLevelTableDatByPageType();
                            food = tableData.RESTORE_COST_FOOD;
                            resources = tableData.RESTORE_COST_RESOURCES;
                        }

                        SetConsumeSet(0, food, resources, 0);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Resets the consume set and writes the three base costs. A nonzero magic stone amount goes to
    /// the instant button, and the consume set's free label is turned off.
    /// </summary>
    void SetConsumeSet(int rubit, int food, int resources, int magicStone, bool hasEvent = false)
    {
        ConsumeSet.ResetUI();

        ConsumeSet.SetValue(SytaVia.ItemCategory.RUBIT, rubit, true, true, hasEvent);
        ConsumeSet.SetValue(SytaVia.ItemCategory.FOOD, food, true, true, hasEvent);
        ConsumeSet.SetValue(SytaVia.ItemCategory.RESOURCES, resources, true, true, hasEvent);
        ConsumeSet.SetLabelEnable(false);

        // With 0 magic stones the instant button's value is left as it was.
        if (magicStone != 0)
        {
            InstantGoodsPointButton.SetValue(SytaVia.ItemCategory.MAGICSTONE, magicStone, true, hasEvent);
            ConsumeSet.DisableFreeLabel();
        }
    }

    /// <summary>
    /// Decides which action buttons are shown. It first hides every category button, then chooses
    /// between the require-blocked layout, the construct-only layout (while visiting or before the
    /// first build) and the full layout from UpdateBuildingCategoryButton. RequireRoot and
    /// ConsumeSet must already be filled.
    /// </summary>
    void UpdateButtons()
    {
        ConsumeLabel.text = M2Util.OutputString(M2StrID.TOWNLEVEL_BUILDING_BUILD_ENOUGH_RESOURCE, StringType.UI);

        StorageListener.gameObject.SetActive(false);
        SearchListener.gameObject.SetActive(false);
        SearchListListener.gameObject.SetActive(false);
        CraftListener.gameObject.SetActive(false);
        CraftInvenListener.gameObject.SetActive(false);
        SellFoodListener.gameObject.SetActive(false);
        SellResourceListener.gameObject.SetActive(false);
        SellListener.gameObject.SetActive(false);

        // While a requirement is unmet, only confirm (or level-up on a LEVELUP page) is offered.
        if (RequireRoot.activeSelf == true)
        {
            ConfirmListener.gameObject.SetActive(Type != PageType.LEVELUP);
            RestoreListener.gameObject.SetActive(false);
            ConstructListener.gameObject.SetActive(false);
            LevelUpListener.gameObject.SetActive(Type == PageType.LEVELUP);
            InstantGoodsPointButton.gameObject.SetActive(false);
            CompleteListener.gameObject.SetActive(false);
            MoveListener.gameObject.SetActive(false);
            DyeingListener.gameObject.SetActive(false);
        }
        else
        {
            ConfirmListener.gameObject.SetActive(Type == PageType.INFO);
            RestoreListener.gameObject.SetActive(Player.Instance.HasRestoreBuilding(mBuildingData));

            // Visit에서는 Construct만 가능
            if (User.Instance.IsVisit == true ||
                (Type != PageType.INSTANT && Player.Instance.IsBuiltByCategory(mBuildingData.Category) == false))
            {
                ConstructListener.gameObject.SetActive(Type == PageType.CONSTRUCT);
                LevelUpListener.gameObject.SetActive(false);
                InstantGoodsPointButton.gameObject.SetActive(false);
                CompleteListener.gameObject.SetActive(false);
                MoveListener.gameObject.SetActive(false);

                ConsumeLabel.gameObject.SetActive((Type == PageType.CONSTRUCT));
            }
            else
            {
                // Sets the state-specific buttons first. The lines after it then set dyeing, move,
                // construct, instant and complete, and those settings win.
                UpdateBuildingCategoryButton();

                if (mBuildingData.State == SytaVia.BuildingState.UPGRADING)
                {
                    DyeingListener.gameObject.SetActive(false);
                    MoveListener.gameObject.SetActive(false);
                }
                else
                {
                    // Dyeing is offered only on the TOWN spot, and moving on any spot, while the
                    // building is not upgrading.
                    DyeingListener.gameObject.SetActive(CurrentSpotType == SytaVia.BuildSpotType.TOWN);
                    MoveListener.gameObject.SetActive(true);
                }

                ConstructListener.gameObject.SetActive(Type == PageType.CONSTRUCT);

                if (Type == PageType.INSTANT)
                {
                    // An INSTANT page shows the instant button while time remains and the complete
                    // button at zero; Co_UpdateTimer calls this method again when the countdown
                    // ends.
                    TimeSpan remainTime = TimeUtil.GetDiffRemainTime(mBuildingData.StateEndTime);
                    if (remainTime.TotalSeconds > 0)
                    {
                        InstantGoodsPointButton.gameObject.SetActive(true);
                        CompleteListener.gameObject.SetActive(false);
                    }
                    else
                    {
                        InstantGoodsPointButton.gameObject.SetActive(false);
                        CompleteListener.gameObject.SetActive(true);
                    }
                }
                else if (Type == PageType.COMPLETE)
                {
                    CompleteListener.gameObject.SetActive(true);
                    InstantGoodsPointButton.gameObject.SetActive(false);
                }
                else
                {
                    InstantGoodsPointButton.gameObject.SetActive(false);
                    CompleteListener.gameObject.SetActive(false);
                }
            }
        }

        RightButtonGrid.RepositionImmediately();
        LeftButtonGrid.RepositionImmediately();
    }

    /// <summary>
    /// Sets the level-up, sell, confirm and category buttons for the building's state. BROKEN,
    /// UPGRADING and unknown states return early. Only COMPLETED and NO_SEARCH_OR_CRAFT go on to
    /// the category buttons and the level-up indicator.
    /// </summary>
    public void UpdateBuildingCategoryButton()
    {
        ConsumeLabel.text = M2Util.OutputString(M2StrID.TOWNLEVEL_BUILDING_LEVEL_ENOUGH_RESOURCE, StringType.UI);

        if (mBuildingData.State == SytaVia.BuildingState.BROKEN)
        {
            ConsumeLabel.gameObject.SetActive(false);
            LevelUpListener.gameObject.SetActive(false);
            return;
        }
        else if (mBuildingData.State == SytaVia.BuildingState.COMPLETED)
        {
            ConfirmListener.gameObject.SetActive(false);
            // Selling needs a SPOT_TYPE_02 spot that the player counts as a building site;
            // level-up on that spot type also needs a building site.
            bool isBuildingSite = Player.Instance.IsBuildingSite((int)mSiteIndex);
            SellListener.gameObject.SetActive(CurrentSpotType == SytaVia.BuildSpotType.SPOT_TYPE_02 && isBuildingSite);
            // Below the max level, level-up is offered; at the max level the costs, confirm and
            // level-up are hidden.
            if (GM2DefineValue.GetBuildingMaxLevel(mBuildingName) != (short)mBuildingData.Level)
            {
                ConsumeLabel.gameObject.SetActive(true);

                if (CurrentSpotType == SytaVia.BuildSpotType.SPOT_TYPE_02)
                {
                    LevelUpListener.gameObject.SetActive(isBuildingSite);
                }
                else
                {
                    LevelUpListener.gameObject.SetActive(true);
                }

                // Enables level-up only when the costs in ConsumeSet are affordable; the false
                // argument checks without showing a message.
                bool checkGoods = ConsumeSet.CheckGoods(false);
                GUIHelper.UpdateButtonEnable(LevelUpListener, checkGoods);
            }
            else
            {
                ConsumeSet.SafeSetActive(false);
                ConfirmListener.gameObject.SetActive(false);
                LevelUpListener.gameObject.SetActive(false);
                ConsumeLabel.gameObject.SetActive(false);
            }
        }
        else if (mBuildingData.State == SytaVia.BuildingState.NO_SEARCH_OR_CRAFT)
        {
            // NO_SEARCH_OR_CRAFT still allows a level-up below the max level; OnClickLevelUp then
            // shows a dialog instead of sending a request.
            if (GM2DefineValue.GetBuildingMaxLevel(mBuildingName) != (short)mBuildingData.Level)
            {
                ConfirmListener.gameObject.SetActive(false);
                LevelUpListener.gameObject.SetActive(true);
                ConsumeLabel.gameObject.SetActive(true);
            }
            else
            {
                ConsumeSet.SafeSetActive(false);
                ConfirmListener.gameObject.SetActive(false);
                LevelUpListener.gameObject.SetActive(false);
                ConsumeLabel.gameObject.SetActive(false);
            }
        }
        else if (mBuildingData.State == SytaVia.BuildingState.UPGRADING)
        {
            // Upgrading shows its own cost label and no level-up button.
            ConsumeLabel.text = M2Util.OutputString(M2StrID.TOWNLEVEL_BUILDING_RESTORE_ENOUGH_RESOURCE, StringType.UI);
            ConsumeLabel.gameObject.SetActive(true);
            LevelUpListener.gameObject.SetActive(false);
            return;
        }
        else
        {
            ConsumeLabel.gameObject.SetActive(false);
            LevelUpListener.gameObject.SetActive(false);
            return;
        }

        // 검색&스토리지 버튼
        switch (mBuildingData.Category)
        {
            case SytaVia.BuildingCategory.STORAGE:
                // Reads the first STORE_MAX function row. If its USE_TYPE is BUILDING, storage is
                // opened from this building.
                List<Building_Function_Data> b0 = M2TableDB.Building_Function.SelectByFUNCTION(SytaVia.BuildingFunctionKind.STORE_MAX.ToString());
                BuildingFunction_StorageType storage_type = M2EnumHelper.ToEnumFast(b0[0].USE_TYPE, BuildingFunction_StorageType.NONE);
                if (storage_type == BuildingFunction_StorageType.BUILDING)
                {
                    StorageListener.gameObject.SetActive(true);
                }
                else
                {
                    StorageListener.gameObject.SetActive(false);
                }
                break;
            case SytaVia.BuildingCategory.INN:
            case SytaVia.BuildingCategory.PROBE:
            case SytaVia.BuildingCategory.SHOP:
                SearchListener.gameObject.SetActive(true);
                SearchListListener.gameObject.SetActive(true);

                // Only COMPLETED and NO_SEARCH_OR_CRAFT reach this point, so the search button is
                // enabled on this path.
                GUIHelper.UpdateButtonEnable(SearchListener, (mBuildingData.State == SytaVia.BuildingState.COMPLETED || mBuildingData.State == SytaVia.BuildingState.NO_SEARCH_OR_CRAFT));

                string labelSearchText = string.Empty;
                string labelSearchListText = string.Empty;
                switch (mBuildingData.Category)
                {
                    case SytaVia.BuildingCategory.INN:
                        {
                            labelSearchText = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_INN, StringType.UI);
                            labelSearchListText = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_RESULT_LIST_BUTTON_INN, StringType.UI);
                        }
                        break;
                    case SytaVia.BuildingCategory.PROBE:
                        {
                            labelSearchText = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_PROBE, StringType.UI);
                            labelSearchListText = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_RESULT_LIST_BUTTON_PROBE, StringType.UI);
                        }
                        break;
                    case SytaVia.BuildingCategory.SHOP:
                        {
                            labelSearchText = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_BUTTON_SHOP, StringType.UI);
                            labelSearchListText = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_RESULT_LIST_BUTTON_SHOP, StringType.UI);
                        }
                        break;
                }

                SearchLabel.text = labelSearchText;
                SearchListLabel.text = labelSearchListText;

                SytaVia.BuildingCategory category = mBuildingData.Category;

                UpdateSearchListButtonEnable();

                // The result list button needs a stored, unexpired search result for this
                // category; SendGoodsListAnsPacketHandler sets it again when new results arrive.
                bool valSearchListener = (mBuildingData.State != SytaVia.BuildingState.UPGRADING &&
                                          Player.Instance.HasSearchResultList(category) == true &&
                                          Player.Instance.IsExpiredSearchResultList(category) == false);
                GUIHelper.UpdateButtonEnable(SearchListListener, valSearchListener);
                break;
            case SytaVia.BuildingCategory.MAGICTOWER:
            case SytaVia.BuildingCategory.ARMORY:
                CraftListener.gameObject.SetActive(true);
                CraftInvenListener.gameObject.SetActive(true);

                // Of the two states that reach this switch, only COMPLETED enables crafting.
                GUIHelper.UpdateButtonEnable(CraftListener, (mBuildingData.State == SytaVia.BuildingState.COMPLETED || mBuildingData.State == SytaVia.BuildingState.STAND_BY_CONSTRUCTION));
                break;
            case SytaVia.BuildingCategory.TRADER:
                SellFoodListener.gameObject.SetActive(true);
                SellResourceListener.gameObject.SetActive(true);

                // The trader's food and resource sale buttons are enabled only when the building
                // is COMPLETED.
                GUIHelper.UpdateButtonEnable(SellFoodListener, (mBuildingData.State == SytaVia.BuildingState.COMPLETED));
                GUIHelper.UpdateButtonEnable(SellResourceListener, (mBuildingData.State == SytaVia.BuildingState.COMPLETED));
                break;
            case SytaVia.BuildingCategory.BARRACKS:
                break;
        }

        // The level-up indicator's visibility comes from the indicator manager's check for this
        // building.
        LevelUpIndicator.SafeSetVisible(IndicatorMgr.Instance.IsBuildingLevelUpEnable(mBuildingData));
    }


    void UpdateSearchListButtonEnable()
    {
    }

    /// <summary>
    /// Closes this page; nothing is sent to the server.
    /// </summary>
    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
    }

    // 건물 설명
    void OnClickConfirm(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
    }

    // 건물 수리
    void OnClickRestore(GameObject obj)
    {
        // Sends nothing when the repair cost cannot be paid; the true argument is the checking
        // mode used before every request.
        if (ConsumeSet.CheckGoods(true) == false)
        {
            return;
        }

        M2Share.Packet.CGPacket.CGEndRestoreBuildingReqPacket curPacket = new M2Share.Packet.CGPacket.CGEndRestoreBuildingReqPacket();
        // Site indices are sent as a single byte, so they must fit in 0 to 255.
        curPacket.Site = (byte)(int)mSiteIndex;

        M2Network.GGameServer.Instance.Send(curPacket, HandlePacket);
    }

    // 건물 건설
    void OnClickConstruct(GameObject obj)
    {
        if (ConsumeSet.CheckGoods(true) == false)
        {
            return;
        }

        // Sends a start-building request with the site and the building table id; HandlePacket
        // closes the page when the answer reports success.
        SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_38_BUILDING_POP);

        M2Share.Packet.CGPacket.CGStartBuildingReqPacket curPacket = new M2Share.Packet.CGPacket.CGStartBuildingReqPacket();
        curPacket.SiteIndex = (byte)(int)mSiteIndex;
        curPacket.BuildingTableId = mBuildingData.BuildingTableId;

        M2Network.GGameServer.Instance.Send(curPacket, HandlePacket);
    }

    // 건물 레벨업
    void OnClickLevelUp(GameObject obj)
    {
        // Every check below needs the next level's row; without one (past the last level) the
        // click does nothing.
        Building_Level_Data checkData = GBuildingHelper.GetBuildingLevelTableData(mBuildingName, (short)mBuildingData.Level + 1);
        if (checkData == null)
        {
            return;
        }

        if (mBuildingData.State == SytaVia.BuildingState.NO_SEARCH_OR_CRAFT)
        {
            SystemDialogData.Create(M2StrID.TOWNMAP_BUILDINGINFO_CANNOT_SEARCHING_NOT_ENOUGH_TOWNLEVEL, DialogButtonType.ONE_BUTTON).Show();
        }
        else if (GM2DefineValue.GetBuildingMaxLevel(mBuildingName) == (short)mBuildingData.Level ||
                 checkData.REQUIRE_TOWN_LEVEL > (short)Player.Instance.TownLevel)
        {
            SystemDialogData.Create(M2StrID.TOWNMAP_BUILDINGINFO_CANNOT_LEVEL_UP_NOT_ENOUGH_TOWNLEVEL, DialogButtonType.ONE_BUTTON).Show();
        }
        else if (ConsumeSet.CheckGoods(true) == true)
        {
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_35_LEVELUP);

            // A level-up uses the same start-building request as a new build; the server gets the
            // site and the building table id.
            M2Share.Packet.CGPacket.CGStartBuildingReqPacket packet = new M2Share.Packet.CGPacket.CGStartBuildingReqPacket();
            packet.SiteIndex = (byte)(int)mSiteIndex;
            packet.BuildingTableId = mBuildingData.BuildingTableId;

            M2Network.GGameServer.Instance.Send(packet, HandlePacket);
        }
    }

    // 건물 즉시 완료
    void OnClickInstant(GameObject obj)
    {
        // A price of 0 means no instant price has been set, so the click does nothing.
        if (InstantGoodsPointButton.Point.GetValueAmount() == 0)
        {
            return;
        }

        GUIHelper.ShowMagicStoneConfirmPage(
            ()=> 
            {
                // 즉시 완료 시간 계산
                TimeSpan remainTime = TimeUtil.GetDiffRemainTime(mBuildingData.StateEndTime);

                M2Share.Packet.CGPacket.CGEndBuildingReqPacket curPacket = new M2Share.Packet.CGPacket.CGEndBuildingReqPacket();
                curPacket.SiteIndex = (byte)(int)mSiteIndex;
                curPacket.IsInstant = true;
                curPacket.LeftSec = (int)remainTime.TotalSeconds;
                curPacket.BuildingTableId = mBuildingData.BuildingTableId;
                
                M2Network.GGameServer.Instance.Send(curPacket, HandlePacket);

                // Closes the page right after sending, without waiting for the answer.
                M2.UI.PopAdditivePage(UIPageKind.None);
            },
            (int)InstantGoodsPointButton.Point.GetValueAmount(), 
            M2Util.OutputString(M2StrID.PAGE_BUYCUSTOM_IMM_BUILD_DESC, StringType.UI),
            M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGINFO_BUTTON_INSTANT, StringType.UI)
            );
    }

    // 건물 완료
    void OnClickComplete(GameObject obj)
    {
        // Sends an end-building request that is not instant. LeftSec carries the remaining
        // seconds, which is 0 when the countdown has finished.
        TimeSpan remainTime = TimeUtil.GetDiffRemainTime(mBuildingData.StateEndTime);

        M2Share.Packet.CGPacket.CGEndBuildingReqPacket curPacket = new M2Share.Packet.CGPacket.CGEndBuildingReqPacket();
        curPacket.SiteIndex = (byte)(int)mSiteIndex;
        curPacket.IsInstant = false;
        curPacket.LeftSec = (int)remainTime.TotalSeconds;
        curPacket.BuildingTableId = mBuildingData.BuildingTableId;

        M2Network.GGameServer.Instance.Send(curPacket, HandlePacket);
    }

    // 건물 판매
    void OnClickSell(GameObject obj)
    {
        // Buildings whose table flag SELL_BUILDING is false cannot be sold, so the click does
        // nothing.
        Building_Data buildingData = M2TableDB.Building.GetDataByID((int)mBuildingData.BuildingTableId);
        if (buildingData.SELL_BUILDING.ToBool() == false)
        {
            return;
        }

        // The sale preview lists the rubit, food and resource returns of the current level row,
        // each paired with the first item id of its category.
        Building_Level_Data buildingLevelData = GBuildingHelper.GetBuildingLevelTableData(mBuildingData);

        List<IRewardData> rewardList = new List<IRewardData>();
        int rubitTableID = GItemHelper.GetFirstItemTableIdByCategory(SytaVia.ItemCategory.RUBIT);
        RewardItemData rewardRubit = new RewardItemData(rubitTableID, buildingLevelData.SELL_RUBIT);
        rewardList.Add(rewardRubit);

        int foodTableID = GItemHelper.GetFirstItemTableIdByCategory(SytaVia.ItemCategory.FOOD);
        RewardItemData rewardFood = new RewardItemData(foodTableID, buildingLevelData.SELL_FOOD);
        rewardList.Add(rewardFood);

        int resourceTableID = GItemHelper.GetFirstItemTableIdByCategory(SytaVia.ItemCategory.RESOURCES);
        RewardItemData rewardResource = new RewardItemData(resourceTableID, buildingLevelData.SELL_RESOURCES);
        rewardList.Add(rewardResource);

        string buildingName = GBuildingHelper.GetBuildingName(buildingData);
        string title = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.TITLE_QUEST_SELL_LIST, buildingName));
        string subTitle = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI);
        // The reward list dialog calls SendSellPacket only when the player confirms;
        // SellBuildingAnsPacketHandler closes both pages afterwards.
        PageRewardList.ItemConfirmDialogData dialog = new PageRewardList.ItemConfirmDialogData(rewardList, subTitle, title, SendSellPacket);
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, dialog);
    }

    void SendSellPacket()
    {
        M2Share.Packet.CGPacket.CGSellBuildingReqPacket curPacket = new M2Share.Packet.CGPacket.CGSellBuildingReqPacket();
        curPacket.SiteIndex = (byte)(int)mSiteIndex;

        M2Network.GGameServer.Instance.Send(curPacket, HandlePacket);
    }

    // 건물 이동
    void OnClickMove(GameObject obj)
    {
        // Moving is only possible while the town map is the current page; this page is closed
        // first and the town map then enters move mode.
        if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_TownMap_Main)
        {
            return;
        }

        PageTownMap pageTownMap = M2.UI.GetCurrentPage<PageTownMap>();
        if (pageTownMap == null)
        {
            return;
        }

        M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
        pageTownMap.CurrentPageTownMove();
    }

    // 건물 염색
    void OnClickDyeing(GameObject obj)
    {
        // Opens the dyeing page for the held building data.
        PageBuildingDyeing.PageBuildingDyeingData data = new PageBuildingDyeing.PageBuildingDyeingData(mBuildingData);
        M2.UI.PushAdditivePage(UIPageKind.Page_BuildingDyeing, data);
    }

    // 스토리지
    void OnClickStorage(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Storage, null);
    }

    // 검색
    void OnClickSearch(GameObject obj)
    {
        // The category comes from the player's site table at this site index, not from the held
        // building data.
        SytaVia.BuildingCategory category = mPlayerData.SiteDic[(int)mSiteIndex].Building.Category;
        PageSearch.PageData data = new PageSearch.PageData(category);
        M2.UI.PushAdditivePage(UIPageKind.Page_Search, data);
    }

    // 검색 결과 리스트
    void OnClickSearchList(GameObject obj)
    {
        SytaVia.BuildingCategory category = mPlayerData.SiteDic[(int)mSiteIndex].Building.Category;
        PageSearchResult.PageData data = new PageSearchResult.PageData(category);
        M2.UI.PushAdditivePage(UIPageKind.Page_SearchResult, data);
    }

    // 조합
    void OnClickCraft(GameObject obj)
    {
    }

    // 인벤 조합
    void OnClickCraftInven(GameObject obj)
    {

    }

    // 식량 판매
    void OnClickSellFood(GameObject obj)
    {
        // Once the next trade time has passed, a fresh quote is requested and the trader page
        // opens from the answer. Before that, the trader page opens at once on the food tab.
        DateTime nextTradeTime = Player.Instance.NextTrade;
        var leftTime = nextTradeTime - TimeUtil.GetCurrentDateTime();

        if (leftTime <= TimeSpan.Zero)
        {
            // Stored before sending so TraderQuotationAnsPacketHandler knows which tab to open and
            // for which category, even if this page has closed by then.
            mIsFoodTrade = true;
            mTradeCategory = mPlayerData.SiteDic[(int)mSiteIndex].Building.Category;

            M2Share.Packet.CGPacket.CGTraderQuotationReqPacket curPacket = new M2Share.Packet.CGPacket.CGTraderQuotationReqPacket();
            M2Network.GGameServer.Instance.Send(curPacket, TraderHandlePacket);
        }
        else
        {
            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
            {
                PageTownMap pageTownMap = M2.UI.GetCurrentPage<PageTownMap>();
                if (pageTownMap != null)
                {
                    M2.UI.PushAdditivePage(UIPageKind.Page_Trader, new PageTownMapTrader.TraderPageData(pageTownMap, PageTownMapTrader.TraderOpenType.FOOD, mPlayerData.SiteDic[(int)mSiteIndex].Building.Category));
                }
            }
        }
    }

    // 재료 판매
    void OnClickSellResource(GameObject obj)
    {
        // Same flow as OnClickSellFood, but opens the resource tab.
        DateTime nextTradeTime = Player.Instance.NextTrade;
        var leftTime = nextTradeTime - TimeUtil.GetCurrentDateTime();

        if (leftTime <= TimeSpan.Zero)
        {
            mIsFoodTrade = false;
            mTradeCategory = mPlayerData.SiteDic[(int)mSiteIndex].Building.Category;

            M2Share.Packet.CGPacket.CGTraderQuotationReqPacket curPacket = new M2Share.Packet.CGPacket.CGTraderQuotationReqPacket();
            M2Network.GGameServer.Instance.Send(curPacket, TraderHandlePacket);
        }
        else
        {
            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
            {
                PageTownMap pageTownMap = M2.UI.GetCurrentPage<PageTownMap>();
                if (pageTownMap != null)
                {
                    M2.UI.PushAdditivePage(UIPageKind.Page_Trader, new PageTownMapTrader.TraderPageData(pageTownMap, PageTownMapTrader.TraderOpenType.RESOURCE, mPlayerData.SiteDic[(int)mSiteIndex].Building.Category));
                }
            }
        }
    }

    // 건물 데이터 갱신
    void RefreashBuildingDataAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // Any successful refresh of building data closes this page, so it never shows data that is
        // out of date.
        M2Share.Packet.CGPacket.GCRefreashBuildingDataAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCRefreashBuildingDataAnsPacket;
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
        }
    }

    // 검색 시작
    void StartSearchAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // After a search starts, the state and search buttons are set again without a full
        // UpdateUI.
        M2Share.Packet.CGPacket.GCStartSearchAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCStartSearchAnsPacket;
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            UpdateBuildingCategoryButton();
        }
    }

    /// <summary>
    /// Answer callback for this page's building requests. The answer packet holds a list of result
    /// packets, and each one is passed to its handler by packet id; ids not listed are ignored.
    /// </summary>
    void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;

        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            SytaVia.PacketBase checkPacket = ansPacket.ResultList[i];
            switch (checkPacket.PacketId)
            {
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_EndRestoreBuildingAnsPacketId:
                    EndRestoreBuildingAnsPacketHandler(checkPacket);
                    break;
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_StartBuildingAnsPacketId:
                    StartBuildingAnsPacketHandler(checkPacket);
                    break;
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_EndBuildingAnsPacketId:
                    EndBuildingAnsPacketHandler(checkPacket);
                    break;
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_SellBuildingAnsPacketId:
                    SellBuildingAnsPacketHandler(checkPacket);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Answer callback for the trader quote request; only the quote result is handled.
    /// </summary>
    void TraderHandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;

        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            SytaVia.PacketBase checkPacket = ansPacket.ResultList[i];
            switch (checkPacket.PacketId)
            {
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_TraderQuotationAnsPacketId:
                    TraderQuotationAnsPacketHandler(checkPacket);
                    break;
                default:
                    break;
            }
        }
    }

    // 건물 복구 패킷
    void EndRestoreBuildingAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // A successful repair closes the page; on an error code the page stays open.
        M2Share.Packet.CGPacket.GCEndRestoreBuildingAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCEndRestoreBuildingAnsPacket;
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
        }
    }

    // 건물 시작 패킷
    void StartBuildingAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // A successful build or level-up start closes the page.
        M2Share.Packet.CGPacket.GCStartBuildingAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCStartBuildingAnsPacket;
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
        }
    }

    // 건물 완료 패킷
    void EndBuildingAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // A successful completion, instant or not, closes the page.
        M2Share.Packet.CGPacket.GCEndBuildingAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCEndBuildingAnsPacket;
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
        }
    }

    // 건물 판매 패킷
    void SellBuildingAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        // Handled only while the town map is current: closes this page and the reward dialog, then
        // refreshes the town map's erase UI.
        M2Share.Packet.CGPacket.GCSellBuildingAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCSellBuildingAnsPacket;
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
            {
                PageTownMap pageTownMap = M2.UI.GetCurrentPage<PageTownMap>();
                if (pageTownMap != null)
                {
                    M2.UI.PopAdditivePage(UIPageKind.Page_BuildingInfo);
                    M2.UI.PopAdditivePage(UIPageKind.Page_RewardList);
                    pageTownMap.CurrentPageTownEraseUIRefresh();
                }
            }
        }
    }

    // Trader에서 시세를 받아서 거래소 페이지를 보여줌
    void TraderQuotationAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCTraderQuotationAnsPacket;
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_TownMap_Main)
            {
                PageTownMap pageTownMap = M2.UI.GetCurrentPage<PageTownMap>();
                if (pageTownMap != null)
                {
                    // The quote answer can arrive after OnPreDisable cleared mPlayerData, so the
                    // global player is used then. The category was remembered when the quote was requested.
                    if(mPlayerData == null)
                    {
                        mPlayerData = Player.Instance;
                    }

                    // The tab follows the button that asked for the quote.
                    if (mIsFoodTrade == true)
                    {
                        M2.UI.PushAdditivePage(UIPageKind.Page_Trader, new PageTownMapTrader.TraderPageData(pageTownMap, PageTownMapTrader.TraderOpenType.FOOD, mTradeCategory));
                    }
                    else
                    {
                        M2.UI.PushAdditivePage(UIPageKind.Page_Trader, new PageTownMapTrader.TraderPageData(pageTownMap, PageTownMapTrader.TraderOpenType.RESOURCE, mTradeCategory));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the result list button from the search category in the packet, using that category's
    /// building state rather than the held building.
    /// </summary>
    void SendGoodsListAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket packet = (recvedPacket as M2Share.Packet.CGPacket.GCSendGoodsListAnsPacket);
        if(packet.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            SytaVia.BuildingCategory searchCategory = packet.SearchType;
            M2Client.BuildingData buildData = Player.Instance.GetBuildingData(searchCategory);
            bool valSearchListener = (Player.Instance.HasSearchResultList(searchCategory) == true && 
                                      Player.Instance.IsExpiredSearchResultList(searchCategory) == false);
            GUIHelper.UpdateButtonEnable(SearchListListener, valSearchListener && 
                                                             buildData.State != SytaVia.BuildingState.UPGRADING);
        }
    }

    /// <summary>
    /// A VIP level-up can change the shown build time, so the time is worked out again; other VIP
    /// updates change nothing here.
    /// </summary>
    void UpdateVIPLevelAndExpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket;
        if (packet.IsLevelup == false)
        {
            return;
        }

        UpdateVipPowerState();
    }
}
