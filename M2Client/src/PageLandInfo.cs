/*
 * Shows the land-info page by handing its work to one of five controller components, chosen by the
 * Type of the page data. SetPageData disables every controller cached so far and stores the data
 * and its disable callback. It then looks up the controller matching Type with SafeGetComponent,
 * caches it by type index, enables it and passes this page to it. OnPostEnable must come after
 * SetPageData, because it drives the controller chosen there and then lays out the button grid.
 * The nested data classes differ only in the player object, Type and extra callback they carry.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine;

public class PageLandInfo : PageView
{
    /// <summary>
    /// Each value is an index into mPopupLandInfoControllers. MAX is the array length and must stay
    /// after the real kinds. NONE (-1) lies outside the array.
    /// </summary>
    public enum PopupLandInfoControllerType
    {
        PLAYER,
        HOST,
        MARKET,
        VIEWER,
        REWARD,

        MAX,
        NONE = -1,
    }

    /// <summary>
    /// Controller picked by the latest SetPageData; OnPostEnable drives only this one.
    /// </summary>
    private PopupLandInfoController mCurrentPopupLandInfoController;
    /// <summary>
    /// One slot per type. A slot stays null until that type has been shown once, and SetPageData
    /// disables every non-null slot before enabling the new one.
    /// </summary>
    private PopupLandInfoController[] mPopupLandInfoControllers = new PopupLandInfoController[(int)PopupLandInfoControllerType.MAX];

    /// <summary>
    /// Carries what a controller needs: the player object, the anchor transform, the land, and an
    /// optional callback that OnPostDisable invokes. Type keeps its default (PLAYER, value 0)
    /// unless a subclass constructor sets it.
    /// </summary>
    public class PopupLandInfoData : PageBaseData
    {
        public PopupLandInfoData(
            BasePlayer player,
            Transform position,
            M2Client.LandData landData,
            Action<GameObject> onDisableDelegate)
            : base(UIPageKind.Page_LandInfo)
        {
            PlayerData = player;
            Position = position;
            LandData = landData;
            OnDisableDelegate = onDisableDelegate;
        }
        public BasePlayer PlayerData { get; private set; }
        public PopupLandInfoControllerType Type { get; protected set; }
        public Transform Position { get; private set; }
        public M2Client.LandData LandData { get; private set; }
        /// <summary>
        /// The only way to change LandData after construction, since its setter is private.
        /// </summary>
        public void SetLandData(M2Client.LandData landData)
        {
            this.LandData = landData;
        }
        public Action<GameObject> OnDisableDelegate { get; protected set; }

        /// <summary>
        /// Data counts as usable only when both a player and a land are present.
        /// </summary>
        protected override bool VerifyData()
        {
            if (PlayerData != null
                && LandData != null)
            {
                return true;
            }
            return false;
        }

    }

    public class PopupLandInfoPlayerData : PopupLandInfoData
    {
        /// <summary>
        /// Binds the data to the local Player singleton.
        /// </summary>
        public PopupLandInfoPlayerData(
            Transform position,
            M2Client.LandData landData,
            Action<GameObject> onDisableDelegate)
            : base(Player.Instance, position, landData, onDisableDelegate)
        {
            this.Type = PopupLandInfoControllerType.PLAYER;
        }
    }

    public class PopupLandInfoMarketData : PopupLandInfoData
    {
        /// <summary>
        /// Also carries the buy callback, which VerifyData below requires.
        /// </summary>
        public PopupLandInfoMarketData(
            Transform position,
            M2Client.LandData landData,
            UIEventListener.VoidDelegate marketBuyDelegate,
            Action<GameObject> onDisableDelegate)
            : base(null, position, landData, onDisableDelegate)
        {
            this.Type = PopupLandInfoControllerType.MARKET;
            MarketBuyDelegate = marketBuyDelegate;
        }

        public UIEventListener.VoidDelegate MarketBuyDelegate { get; private set; }

        protected override bool VerifyData()
        {
            if (PlayerData != null
                && LandData != null
                && MarketBuyDelegate != null)
            {
                return true;
            }
            return false;
        }
    }

    public class PopupLandInfoHostData : PopupLandInfoData
    {
        /// <summary>
        /// Binds the data to HostPlayer.Instance rather than the local Player.
        /// </summary>
        public PopupLandInfoHostData(
            Transform position,
            M2Client.LandData landData,
            Action<GameObject> onDisableDelegate)
            : base(HostPlayer.Instance, position, landData, onDisableDelegate)
        {
            this.Type = PopupLandInfoControllerType.HOST;
        }
    }

    public class PopupLandInfoViewerData : PopupLandInfoData
    {
        /// <summary>
        /// Passes no disable callback, so OnPostDisable does nothing for this kind.
        /// </summary>
        public PopupLandInfoViewerData(
            Transform position,
            M2Client.LandData landData)
            : base(null, position, landData, null)
        {
            this.Type = PopupLandInfoControllerType.VIEWER;
        }
    }

    public class PopupLandInfoRewardData : PopupLandInfoData
    {
        /// <summary>
        /// The disable callback is optional here and defaults to null.
        /// </summary>
        public PopupLandInfoRewardData(
            Transform position,
            M2Client.LandData landData,
            Action<GameObject> onDisableDelegate = null)
            : base(null, position, landData, onDisableDelegate)
        {
            this.Type = PopupLandInfoControllerType.REWARD;
        }
    }

    public UIPoint TotalHarvest;
    public UIPoint RemainHarvest;
    public UIPoint AmountHarvest;

    public UIGrid ButtonGrid;

    public UIEventListener WebHelp;
    public UIEventListener Close;

    public UIEventListener HarvestListener;
    public UIEventListener GiveUpListener;
    public UIEventListener DisassembleListener;
    public UIIndicator DisassembleIndicator;
    public UIEventListener BuyListener;
    public UIEventListener CancelListener;
    public UIEventListener HelpRequestListener;

    public GameObject LandInfoRoot;
    public UITexture Icon;
    public UILabel Name;
    public UILandHarvestSpriteNumber CoolTime;
    public GameObject Grade;
    public UISlot DisassembleRewardItem;
    public UILabel DisassembleRewardLabel;

    public UILabel LandDepositLabel;
    public UILabel LandRemainProductionLabel;
    public UILabel LandProductionLabel;

    public GameObject DisassembleArea;
    public GameObject TotalGoodArea;
    public GameObject RemainGoodsArea;
    public GameObject ProduceTimeArea;

    public UIGoodsPointButton GoodsPointButton;

    /// <summary>
    /// Set by SetPageData at runtime and excluded from Unity serialization.
    /// </summary>
    [System.NonSerialized]
    public PopupLandInfoData InfoData;
    /// <summary>
    /// Copied out of the data in SetPageData so that OnPostDisable can call it.
    /// </summary>
    private Action<GameObject> mOnDisableDelegate;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_LandInfo;
    }

	/// <summary>
	/// pageData must be a PopupLandInfoData. The as-cast yields null for any other type, and the
	/// dereference that follows then throws.
	/// </summary>
	public override void SetPageData(PageBaseData pageData)
    {
        // Turns off any controller an earlier call left enabled, so only the one selected below
        // runs. Null slots belong to types not shown yet.
        for (int i = 0; i < (int)PopupLandInfoControllerType.MAX; ++i)
        {
            if (mPopupLandInfoControllers[i] == null)
            {
                continue;
            }

            mPopupLandInfoControllers[i].enabled = false;
        }

        PopupLandInfoData landInfoData = pageData as PopupLandInfoData;

        InfoData = landInfoData;
        mOnDisableDelegate = landInfoData.OnDisableDelegate;

        // Every branch does the same four steps with a different controller type: fetch the
        // component, cache it under the type index, enable it and hand it this page. For example,
        // PopupLandInfoHostData has Type HOST (1), so slot 1 receives the
        // PopupLandInfoHostController. A Type that matches no case leaves the previous current
        // controller in place.
        switch (landInfoData.Type)
        {
            case PopupLandInfoControllerType.PLAYER:
                {
                    mCurrentPopupLandInfoController = base.gameObject.SafeGetComponent<PopupLandInfoPlayerController>();
                    mPopupLandInfoControllers[(int)landInfoData.Type] = mCurrentPopupLandInfoController;
                    mCurrentPopupLandInfoController.enabled = true;
                    mCurrentPopupLandInfoController.SetPageData(this);
                }
                break;

            case PopupLandInfoControllerType.HOST:
                {
                    mCurrentPopupLandInfoController = base.gameObject.SafeGetComponent<PopupLandInfoHostController>();
                    mPopupLandInfoControllers[(int)landInfoData.Type] = mCurrentPopupLandInfoController;
                    mCurrentPopupLandInfoController.enabled = true;
                    mCurrentPopupLandInfoController.SetPageData(this);
                }
                break;

            case PopupLandInfoControllerType.MARKET:
                {
                    mCurrentPopupLandInfoController = base.gameObject.SafeGetComponent<PopupLandInfoMarketController>();
                    mPopupLandInfoControllers[(int)landInfoData.Type] = mCurrentPopupLandInfoController;
                    mCurrentPopupLandInfoController.enabled = true;
                    mCurrentPopupLandInfoController.SetPageData(this);
                }
                break;

            case PopupLandInfoControllerType.VIEWER:
                {
                    mCurrentPopupLandInfoController = base.gameObject.SafeGetComponent<PopupLandInfoViewerController>();
                    mPopupLandInfoControllers[(int)landInfoData.Type] = mCurrentPopupLandInfoController;
                    mCurrentPopupLandInfoController.enabled = true;
                    mCurrentPopupLandInfoController.SetPageData(this);
                }
                break;

            case PopupLandInfoControllerType.REWARD:
                {
                    mCurrentPopupLandInfoController = base.gameObject.SafeGetComponent<PopupLandInfoRewardController>();
                    mPopupLandInfoControllers[(int)landInfoData.Type] = mCurrentPopupLandInfoController;
                    mCurrentPopupLandInfoController.enabled = true;
                    mCurrentPopupLandInfoController.SetPageData(this);
                }
                break;
        }
    }

    /// <summary>
    /// Relies on SetPageData having chosen the controller. Listeners are bound first, then data is
    /// set and the UI refreshed. The grid is repositioned last so it lays out its children after
    /// the controller's update.
    /// </summary>
    public override void OnPostEnable()
    {
        mCurrentPopupLandInfoController.SetListener();
        mCurrentPopupLandInfoController.SetData();
        mCurrentPopupLandInfoController.UpdateUI();
        ButtonGrid.RepositionImmediately();
        GameManager.Instance.TutorialSystem.CheckTutorial(false, TutorialCondition.NONE);
    }

    /// <summary>
    /// The stored callback is invoked with null, not with this page's GameObject.
    /// </summary>
    public override void OnPostDisable()
    {
        if (mOnDisableDelegate != null)
        {
            mOnDisableDelegate(null);
        }
    }

    /// <summary>
    /// Tags each button and info area with a focus kind, then hooks the ESC handler, the web help
    /// link, the immediate-harvest label and the disassemble indicator position. Both
    /// HarvestListener and GoodsPointButton share LAND_INFO_HARVEST_BUTTON.
    /// </summary>
    void Awake()
    {
        // [ 버튼 포커스 - 웹 도움말 ]
        UIFocusInfo.SetFocusInfo(this.HelpRequestListener, UIFocusKind.LAND_INFO_HELP_BUTTON);
        // [ 버튼 포커스 - 해체 ]
        UIFocusInfo.SetFocusInfo(this.DisassembleListener, UIFocusKind.LAND_DISASSEMBLE_BUTTON);
        // [ 버튼 포커스 - 수확 ]
        UIFocusInfo.SetFocusInfo(this.HarvestListener, UIFocusKind.LAND_INFO_HARVEST_BUTTON);
        UIFocusInfo.SetFocusInfo(this.GoodsPointButton.EventListener, UIFocusKind.LAND_INFO_HARVEST_BUTTON);
        // [ 버튼 포커스 - 포기 ]
        UIFocusInfo.SetFocusInfo(this.GiveUpListener, UIFocusKind.LAND_INFO_GIVEUP_BUTTON);
        // [ 파밍 영역 - 해체 보상 ]
        UIFocusInfo.SetFocusInfo(this.DisassembleArea, UIFocusKind.LAND_DISASSEMBLE_REWARD);
        // [ 파밍 영역 - 총 획득량 ]
        UIFocusInfo.SetFocusInfo(this.TotalGoodArea, UIFocusKind.LAND_INFO_TOTAL_GOODS);
        // [ 파밍 영역 - 남은 획득량 ]
        UIFocusInfo.SetFocusInfo(this.RemainGoodsArea, UIFocusKind.LAND_INFO_REMAIN_GOODS);
        // [ 파밍 영역 - 생산 시간 ]
        UIFocusInfo.SetFocusInfo(this.ProduceTimeArea, UIFocusKind.LAND_INFO_PRODUCE_TIME);
        // [ 버튼 포커스 - 구매 ]
        UIFocusInfo.SetFocusInfo(this.BuyListener, UIFocusKind.LAND_INFO_BUY_BUTTON);
        // [ 시스템 - ESC ]
        ESCHandler.SetESCHandler(gameObject, HandleEsc);

        UIWebHelp.SetWebHelp(this.WebHelp, UIWebHelpKind.GUIDE_LAND_01);

        GoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        GoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.POPUP_LAND_IMMHARVEST, StringType.UI));

        // Disassemble Indicator :
        this.DisassembleIndicator.UpdateIndicatorPos(this.DisassembleListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }
    
    /// <summary>
    /// Returns true while UI input is restricted and false otherwise. What ESCHandler does with
    /// that result is decided there.
    /// </summary>
    private bool HandleEsc()
    {
        if (M2.UI.IsRestrictInput()) { return true; }

        return false;
    }
}
