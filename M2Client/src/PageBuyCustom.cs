/*
 * Purchase confirmation popup that shows a price in one of three button layouts and then runs the
 * purchase. Each page data subclass fills in title, description, button label, prices and an id
 * value, and picks a layout through SetUIType. SetPageData copies that data into the page, shows
 * the matching button group, binds a buy handler chosen by BuyType, and draws the prices with
 * UpdateCost. Some buy types call a supplied callback; others check affordability against the
 * drawn price and send a request packet, whose answer HandlePacket dispatches, closing the popup
 * on success. Event spot refill prices are recomputed with VIP bonuses on open and on each VIP
 * level-up, and immediate-completion prices are polled once a second.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class PageBuyCustom : PageViewWithPageWindow
{
    /// <summary>
    /// Chooses which buy handler SetPageData binds: callback-driven types call OnClickBuy, the
    /// others send their own request packet.
    /// </summary>
    public enum BuyType
    {
        BUY_CUSTOM = 0,
        BUY_AP,
        BUY_EVENT_SPOT_COUNT,
        BUY_ABYSSAL_STAGE_RESET,
        BUY_APPLY_BUILDING_DYEING,
        BUY_INIT_SKILL,
        BUY_CHAR_CLASS_ACQUIRE,
        COMPLETE_IMMEDIATELY,
    }

    /// <summary>
    /// Selects one of the three button groups on the page; SetUIType derives it from the count and
    /// currency of BuyValues.
    /// </summary>
    public enum UIBuyType
    {
        CONSUMESET = 0,
        VALUE,
        VALUE_MAGICSTONE,
    }

    /// <summary>
    /// Base holder for the popup's content; setters are protected, so only subclasses fill it. The
    /// parameterless constructor leaves BuyValues null, so a subclass using it must assign
    /// BuyValues before calling SetUIType.
    /// </summary>
    public class PageData : PageBaseData
    {
        public BuyType Type { get; protected set; }
        public UIBuyType UIType { get; protected set; }
        public string Title { get; protected set; }
        public string Desc { get; protected set; }
        public string BuyLabel { get; protected set; }
        public System.Action OnClickBuy { get; protected set; }
        public ValueInfo[] BuyValues { get; protected set; }
        /// <summary>
        /// Id carried to the packet-sending handlers: the item table id for event spot refills and
        /// the class id for class acquisition; zero when no subclass sets it.
        /// </summary>
        public int Value { get; protected set; }

        public PageData() :
            base(UIPageKind.Page_BuyCustom)
        {
        }

        /// <summary>
        /// Sets Type to BUY_CUSTOM; subclasses overwrite Type after this runs. With no values
        /// passed, params yields an empty array, which SetUIType maps to the consume-set layout.
        /// </summary>
        public PageData(string title, string desc, string buyLabel, System.Action onClickBuy, params ValueInfo[] values) :
            this()
        {
            Type = PageBuyCustom.BuyType.BUY_CUSTOM;
            Title = title;
            Desc = desc;
            BuyLabel = buyLabel;
            OnClickBuy = onClickBuy;
            BuyValues = values;
            // Runs last because it reads BuyValues, which is assigned just above.
            SetUIType();
        }

        public void SetUIType()
        {
            // Multiple or no values use the consume-set layout; a single value picks a layout by
            // currency. BuyValues must not be null.
            if (BuyValues.Length != 1)
            {
                UIType = PageBuyCustom.UIBuyType.CONSUMESET;
            }
            else if (BuyValues[0].ItemCategory != ItemCategory.MAGICSTONE)
            {
                UIType = PageBuyCustom.UIBuyType.VALUE;
            }
            else
            {
                UIType = PageBuyCustom.UIBuyType.VALUE_MAGICSTONE;
            }
        }
    }

    public class BuyApPpPageData : PageData
    {
        public int OriginCost;

        /// <summary>
        /// Type comes from the caller rather than a fixed value, while prices and layout come from
        /// the base constructor.
        /// </summary>
        public BuyApPpPageData(string title, string desc, string buyLabel, System.Action onClickBuy, BuyType buyType, int originCost, params ValueInfo[] values) :
            base(title, desc, buyLabel, onClickBuy, values)
        {
            Type = buyType;
            OriginCost = originCost;
        }
    }

    public class BuyEventSpotCountPageData : PageData
    {
        public int ItemTableId;
        public string ItemTableName;

        /// <summary>
        /// Builds all content from the Event_Key table row found by item name and the player's
        /// current reset amount for the item table id. The cap used here is the table's plain
        /// MAX_REFILL_COUNT; SetPageData later replaces text and price with VIP-adjusted ones.
        /// </summary>
        public BuyEventSpotCountPageData(int itemTableId, string itemTableName)
        {
            ItemTableId = itemTableId;
            ItemTableName = itemTableName;
            var itemData = M2TableDB.Event_Key.GetDataByKEY_ITEM(itemTableName);
            short resetAmount = Player.Instance.GetEventKeyResetAmount(itemTableId);
            StringBuilder desc = new StringBuilder();
            // First line names the item; the second shows the reset amount against the refill cap.
            desc.AppendFormat(M2Util.OutputString(M2StrID.SPOT_COUNT_RESET_TEXT, StringType.UI), M2Util.OutputString(itemData.STRING, StringType.NORMAL));
            desc.AppendLine();
            desc.AppendFormat(M2Util.OutputString(M2StrID.EVENT_SPOT_COUNT_RESET_TEXT2, StringType.UI), resetAmount, itemData.MAX_REFILL_COUNT);

            Type = BuyType.BUY_EVENT_SPOT_COUNT;
            Title = M2Util.OutputString(itemData.STRING, StringType.NORMAL);
            Desc = desc.ToString();
            BuyLabel = M2Util.OutputString(M2StrID.EVENT_SPOT_COUNT_RESET_BUTTON_TEXT, StringType.UI);
            // Base cost comes from the cap and the resets already used, then an operation event
            // may change it. HasEvent is true only when they differ, e.g. a base of 100 adjusted
            // to 80 is drawn as an event price, while 100 left at 100 is not.
            int originCost = GStageHelper.GetEventKeyRefillCost(itemData.MAX_REFILL_COUNT, resetAmount, itemData);
            int cost = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.EVENT_KEY_COST, originCost, new EventKeyOperationEventParam(itemTableId));
            BuyValues = new ValueInfo[]
             {
                new ValueInfo(ItemCategory.MAGICSTONE, cost, originCost != cost),
             };
            // Stored so OnClickBuyEventSpotCount can put the item table id into the refill
            // request.
            Value = itemTableId;
            SetUIType();
        }

    }

    public class BuyAbyssalStageResetPageData : PageData
    {
        /// <summary>
        /// No OnClickBuy is set, since SetPageData binds OnClickBuyAbyssalStageReset for this type.
        /// </summary>
        public BuyAbyssalStageResetPageData()
        {
            Type = BuyType.BUY_ABYSSAL_STAGE_RESET;
            Title = M2Util.OutputString(M2StrID.PAGE_BUYCUSTOM_ABYSSAL_TITLE, StringType.UI);
            Desc = M2Util.OutputString(M2StrID.PAGE_BUYCUTTOM_ABYSSAL_DESC, StringType.UI);
            BuyLabel = M2Util.OutputString(M2StrID.EVENT_SPOT_COUNT_RESET_BUTTON_TEXT, StringType.UI);
            // An empty array reaches SetUIType, which gives it the consume-set layout.
            BuyValues = new ValueInfo[0];
            SetUIType();
        }
    }

    public class BuyApplyBuildingDyeingPageData : PageData
    {
        public BuyApplyBuildingDyeingPageData(string title, string desc, string buyLabel, System.Action onClickBuy, params ValueInfo[] values) :
            base(title, desc, buyLabel, onClickBuy, values)
        {
            Type = BuyType.BUY_APPLY_BUILDING_DYEING;
        }
    }

    public class BuyInitSKillData : PageData
    {
        public BuyInitSKillData(string title, string desc, string buyLabel, System.Action onClickBuy, params ValueInfo[] values) :
            base(title, desc, buyLabel, onClickBuy, values)
        {
            Type = BuyType.BUY_INIT_SKILL;
        }
    }

    // 캐릭터 직업 해방, 구매시 6 = class_id
    public class BuyCharClassAcquireData : PageData
    {
        /// <summary>
        /// onClickBuy is passed as null because SetPageData binds OnClickBuyCharClassAcquire for
        /// this type; classId goes into Value and is sent in the acquire request.
        /// </summary>
        public BuyCharClassAcquireData(string title, string desc, string buyLabel, int classId, params ValueInfo[] values) :
            base(title, desc, buyLabel, null, values)
        {
            Type = BuyType.BUY_CHAR_CLASS_ACQUIRE;
            Value = classId;
        }
    }

    // 즉시 완료
    public class CompleteImmediatelyData : PageData
    {
        /// <summary>
        /// Polled once a second by Co_UpdateTime; its result replaces the price of the first
        /// BuyValues entry whose category equals UpdateValueType.
        /// </summary>
        public System.Func<int> UpdateValueFunc;
        public SytaVia.ItemCategory UpdateValueType;

        public CompleteImmediatelyData(string title, string desc, string buyLabel, System.Action onClickBuy, System.Func<int> updateValueFunc, SytaVia.ItemCategory updateValueType, params ValueInfo[] values) :
            base(title, desc, buyLabel, onClickBuy, values)
        {
            Type = BuyType.COMPLETE_IMMEDIATELY;
            UpdateValueType = updateValueType;
            UpdateValueFunc = updateValueFunc;
        }
    }

    public UILabel Desc;

    public GameObject ValuesRoot;
    public UILabel ValuesBuyLabel;
    public UIConsumeSet ConsumeSet;

    public UIEventListener ValuesBuyEventListener;
    public UIEventListener ValuesCancelEventListener;

    public GameObject ValueRoot;
    public UIGoodsPointButton ValueGoodsPointButton;
    public UIEventListener ValueCancelEventListener;

    public GameObject ValueButtonOneRoot;
    public UIGoodsPointButton ValueButtonOneGoodsPointButton;

    /// <summary>
    /// Kept out of Unity serialization; set from the page data in SetPageData and read by
    /// GoodsVisibles.
    /// </summary>
    [System.NonSerialized]
    public BuyType Type = BuyType.BUY_CUSTOM;

    /// <summary>
    /// Starts as the same array as the page data's BuyValues and may be swapped for a new array by
    /// UpdateVipPowerState; UpdateCost, CheckGoods' consume set and GoodsVisibles all work from
    /// what this holds.
    /// </summary>
    ValueInfo[] mValueInfos;
    int mValue;
    PageData mPageData;
    string mTitle;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BuyCustom;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // pageData must be a PageData; any other type makes the cast yield null, which every
        // following line dereferences.
        mPageData = pageData as PageData;
        ValueGoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        ValueButtonOneGoodsPointButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);

        // Exactly one of the three button groups is shown, matching the layout chosen by the page
        // data.
        ValuesRoot.SetActive(mPageData.UIType == UIBuyType.CONSUMESET);
        ValueRoot.SetActive(mPageData.UIType == UIBuyType.VALUE);
        ValueButtonOneRoot.SetActive(mPageData.UIType == UIBuyType.VALUE_MAGICSTONE);

        Type = mPageData.Type;
        // Shares the page data's array, so the in-place price edits made by Co_UpdateTime are seen
        // by UpdateCost.
        mValueInfos = mPageData.BuyValues;
        mTitle = mPageData.Title;
        Desc.text = mPageData.Desc;
        mValue = mPageData.Value;

        UIEventListener.VoidDelegate callBuyAction = null;

        switch (mPageData.Type)
        {
            case BuyType.BUY_AP:
                {
                    // Calls the supplied callback directly, without running CheckGoods first.
                    callBuyAction = (obj) =>
                    {
                        mPageData.OnClickBuy();
                    };
                }
                break;
            case BuyType.BUY_CUSTOM:
            case BuyType.BUY_APPLY_BUILDING_DYEING:
            case BuyType.BUY_INIT_SKILL:
            case BuyType.COMPLETE_IMMEDIATELY:
                {
                    callBuyAction = (obj) =>
                    {
                        mPageData.OnClickBuy();
                    };
                }
                break;
            case BuyType.BUY_CHAR_CLASS_ACQUIRE:
                {
                    // The three packet-sending types bind methods of this page that check goods
                    // before sending.
                    callBuyAction = OnClickBuyCharClassAcquire;
                }
                break;
            case BuyType.BUY_EVENT_SPOT_COUNT:
                {
                    callBuyAction = OnClickBuyEventSpotCount;
                    // Runs after Desc and mValueInfos were copied above, so the VIP-adjusted text
                    // and price replace the ones built in the page data constructor. It must also
                    // come before UpdateCost below, which then draws the recomputed price.
                    UpdateVipPowerState();
                }
                break;
            case BuyType.BUY_ABYSSAL_STAGE_RESET:
                {
                    callBuyAction = OnClickBuyAbyssalStageReset;
                }
                break;
        }

        // The buy handler is bound only to the button group that is visible, so the hidden groups
        // keep whatever listener they had before.
        if (mPageData.UIType == UIBuyType.CONSUMESET)
        {
            ValuesBuyLabel.text = mPageData.BuyLabel;
            ValuesBuyEventListener.onClick = callBuyAction;
        }
        else if (mPageData.UIType == UIBuyType.VALUE)
        {
            ValueGoodsPointButton.SetLabel(mPageData.BuyLabel);
            ValueGoodsPointButton.SetOnClickEventListener(callBuyAction);
        }
        else if (mPageData.UIType == UIBuyType.VALUE_MAGICSTONE)
        {
            ValueButtonOneGoodsPointButton.SetLabel(mPageData.BuyLabel);
            ValueButtonOneGoodsPointButton.SetOnClickEventListener(callBuyAction);
        }

        // Draws the prices into whichever group was made visible above.
        UpdateCost();
    }

    public override void OnPreEnable()
    {
        base.OnPreEnable();
        SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_04_POPUP);
    }

    public override void OnPostEnable()
    {
        // Only immediate completion needs a live price; the other types change price only through
        // the VIP refresh.
        if (mPageData.Type == BuyType.COMPLETE_IMMEDIATELY)
        {
            this.StartCoroutine(Co_UpdateTime(mPageData as CompleteImmediatelyData));
        }
    }

    IEnumerator Co_UpdateTime(CompleteImmediatelyData pageData)
    {
        while (true)
        {
            // Polls once per second for as long as the page's coroutines run, redrawing only when
            // the matched price changed, so a shrinking remaining-time cost stays current without
            // rebuilding every frame.
            int value = pageData.UpdateValueFunc();
            // Only the first entry whose category matches is examined. Example: a MAGICSTONE entry
            // of 30 with the function now returning 25 is set to 25 and redrawn; the next second,
            // 25 again causes no redraw.
            for (int i = 0; i < pageData.BuyValues.Length; ++i)
            {
                if (pageData.UpdateValueType == pageData.BuyValues[i].ItemCategory)
                {
                    if (pageData.BuyValues[i].Value != value)
                    {
                        pageData.BuyValues[i].Value = value;
                        UpdateCost();
                    }
                    break;
                }
            }

            yield return new UnityEngine.WaitForSeconds(1);
        }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        // The header's close action uses the same handler as both cancel buttons bound in Awake.
        get { return OnClickClose; }
    }

    public override string TitleLabelInfo
    {
        get { return mTitle; }
    }

    /// <summary>
    /// Picks which currency counters the shop header shows: a fixed set for the abyssal reset, the
    /// prestige/reputation set if any price uses either of those, otherwise the default set.
    /// </summary>
    public SytaVia.ItemCategory[] GoodsVisibles
    {
        get
        {
            // The abyssal reset gets a fixed set regardless of prices; its price array is empty
            // anyway.
            if (Type == BuyType.BUY_ABYSSAL_STAGE_RESET)
            {
                return new ItemCategory[]
                {
                    ItemCategory.MAGICSTONE,
                    ItemCategory.GOODS_GOLD_COIN,
                    ItemCategory.GOODS_CASH,
                };
            }

            // The first prestige or reputation price found switches the header to that set;
            // otherwise the loop falls through to the default set.
            for (int i = 0; i < mValueInfos.Length; ++i)
            {
                if (mValueInfos[i].ItemCategory == ItemCategory.GOODS_PRESTIGE_POINT ||
                    mValueInfos[i].ItemCategory == ItemCategory.GOODS_REPUTATION_POINT)
                {
                    return new ItemCategory[]
                    {
                        ItemCategory.MAGICSTONE,
                        ItemCategory.GOODS_GOLD_COIN,
                        ItemCategory.GOODS_PRESTIGE_POINT,
                        ItemCategory.GOODS_REPUTATION_POINT,
                    };
                }
            }

            return new ItemCategory[]
            {
                ItemCategory.MAGICSTONE,
                ItemCategory.GOODS_GOLD_COIN,
                ItemCategory.GOODS_ACTION_POINT,
                ItemCategory.GOODS_PVP_POINT,
            };
        }
    }



    /// <summary>
    /// Focus info is set on all three buy buttons because any one of them may be the visible group.
    /// Cancel handlers are bound once here, while buy handlers are rebound on each SetPageData.
    /// </summary>
    void Awake()
    {
        UIFocusInfo.SetFocusInfo(ValuesBuyEventListener, UIFocusKind.BUY_CUSTOM_CONFIRM, 0, false);
        UIFocusInfo.SetFocusInfo(ValueGoodsPointButton.EventListener, UIFocusKind.BUY_CUSTOM_CONFIRM, 0, false);
        UIFocusInfo.SetFocusInfo(ValueButtonOneGoodsPointButton.EventListener, UIFocusKind.BUY_CUSTOM_CONFIRM, 0, false);

        // Registered for the page's lifetime so a VIP level-up while the popup is open refreshes
        // the refill cap and price.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
        ValuesCancelEventListener.onClick = OnClickClose;
        ValueCancelEventListener.onClick = OnClickClose;
    }

    /// <summary>
    /// Redraws the prices from mValueInfos into the visible layout only. The consume set is reset
    /// first, so each call rebuilds it from the current entries; an empty array leaves it blank.
    /// </summary>
    void UpdateCost()
    {
        if (mPageData.UIType == UIBuyType.CONSUMESET)
        {
            ConsumeSet.ResetUI();
            ConsumeSet.SetLabelEnable(false);
            for (int i = 0; i < mValueInfos.Length; ++i)
            {
                ConsumeSet.SetValue(mValueInfos[i].ItemCategory, mValueInfos[i].Value, true, true, mValueInfos[i].HasEvent);
            }
        }
        else if (mPageData.UIType == UIBuyType.VALUE)
        {
            // Single-value layouts draw only the first entry; the value is cast to int for the
            // button.
            ValueGoodsPointButton.SetValue(mValueInfos[0].ItemCategory, (int)mValueInfos[0].Value, true, mValueInfos[0].HasEvent, true);
        }
        else if (mPageData.UIType == UIBuyType.VALUE_MAGICSTONE)
        {
            ValueButtonOneGoodsPointButton.SetValue(mValueInfos[0].ItemCategory, (int)mValueInfos[0].Value, true, mValueInfos[0].HasEvent, true);
        }
    }

    /// <summary>
    /// Returns the id stored by SetPageData or by the VIP refresh: an item table id, a class id, or
    /// zero.
    /// </summary>
    public int GetValue()
    {
        return mValue;
    }



    void OnClickClose(GameObject obj)
    {
        // Removes this popup from the additive page stack; used by the cancel buttons, the header
        // close and both success handlers.
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
    }

    void OnClickBuyEventSpotCount(GameObject obj)
    {
        // Affordability is checked against the amount shown on the visible button, so UpdateCost
        // must have run first.
        if (CheckGoods() == false)
            return;

        CGRefillDungeonKeyReqPacket packet = new CGRefillDungeonKeyReqPacket();
        // mValue holds the item table id copied from the page data or reset by
        // UpdateVipPowerState.
        packet.ItemTableId = mValue;
        // The answer is routed through HandlePacket, which closes the popup only on success.
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    void OnClickBuyAbyssalStageReset(GameObject obj)
    {
        if (CheckGoods() == false)
            return;

        // The reset request carries no fields.
        CGAbyssalResetMopUpCountReqPacket packet = new CGAbyssalResetMopUpCountReqPacket();
        M2Network.GGameServer.Instance.Send(packet, HandlePacket);
    }

    void OnClickBuyCharClassAcquire(GameObject obj)
    {
        if (CheckGoods() == false)
            return;

        CGAcquirePcClassReqPacket packet = new CGAcquirePcClassReqPacket();
        packet.ClassId = mValue;
        // Sent without a response callback, so this page does not close itself or show a message
        // on success.
        M2Network.GGameServer.Instance.Send(packet);
    }

    /// <summary>
    /// The consume-set case defers to the set's own check over the drawn entries. The single-value
    /// cases read the currency and amount back from the visible button, so they match what
    /// UpdateCost last drew.
    /// </summary>
    bool CheckGoods()
    {
        switch (mPageData.UIType)
        {
            case UIBuyType.CONSUMESET:
                return ConsumeSet.CheckGoods(true);
            case UIBuyType.VALUE:
                return Player.Instance.CheckGoods(ValueGoodsPointButton.Point.CurrentType, ValueGoodsPointButton.Point.GetValueAmount(), true);
            case UIBuyType.VALUE_MAGICSTONE:
                return Player.Instance.CheckGoods(ValueButtonOneGoodsPointButton.Point.CurrentType, ValueButtonOneGoodsPointButton.Point.GetValueAmount(), true);
        }

        // Unknown layouts report that the goods are insufficient, so no purchase is sent.
        return false;
    }

    /// <summary>
    /// The answer may bundle several results; each is dispatched by packet id and unrecognised ids
    /// are ignored.
    /// </summary>
    void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        // The response is expected to be a GCRequestAnsPacket carrying a list of individual
        // answers.
        GCRequestAnsPacket requestPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < requestPacket.ResultList.Count; ++i)
        {
            // Each list entry is handled by its own id, so several answers in one response are all
            // processed in order.
            PacketBase anwserPacket = requestPacket.ResultList[i];
            var packetId = anwserPacket.PacketId;

            switch (packetId)
            {
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_RefillDungeonKeyAnsPacketId:
                    RefillDungeonKeyAnsPacketHandler(anwserPacket);
                    break;
                case (int)CGPacketId.GC_AbyssalResetMopUpCountAnsPacketId:
                    AbyssalResetMopUpCountAnsPacketHandler(anwserPacket);
                    break;
            }
        }
    }

    void RefillDungeonKeyAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCRefillDungeonKeyAnsPacket;
        // On failure the popup stays open and nothing is shown here.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SystemMessageData.Create(
                M2Util.OutputString(M2StrID.EVENT_SPOT_COUNT_BUY_COMPLETE_TEXT, StringType.UI),
                SystemMessageType.NORMAL).Show();
            // The success message is shown first, then the popup closes itself.
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
        }
    }

    void AbyssalResetMopUpCountAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCAbyssalResetMopUpCountAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            SystemMessageData.Create(M2Util.OutputString(M2StrID.PAGE_BUYCUTTOM_COMPLETE_ABYSSAL_RESETCOUNT, StringType.UI),
             SystemMessageType.NORMAL).Show();
            // As with the refill answer, failure leaves the popup open.
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
        }
    }
    /// <summary>
    /// Recomputes the refill cap with VIP bonuses and rebuilds the description and price from it.
    /// Runs from SetPageData on open and from the VIP level-up handler. Because the raised cap is
    /// fed into GetEventKeyRefillCost, the price can differ from the one built in the page data
    /// constructor with the plain table cap.
    /// </summary>
    void UpdateVipPowerState()
    {
        // Returns without change for any other page data type.
        var page = mPageData as BuyEventSpotCountPageData;
        if (page != null &&
            page.Type == BuyType.BUY_EVENT_SPOT_COUNT)
        {
            var itemData = M2TableDB.Event_Key.GetDataByKEY_ITEM(page.ItemTableName);
            var resetAmount = Player.Instance.GetEventKeyResetAmount(page.ItemTableId);
            var maxRefillCount = itemData.MAX_REFILL_COUNT;
            // The VIP_ADD_COUNT column is a string parsed to a bool; the cap is raised only when
            // that flag is set and VIP_POWER names a power other than NONE.
            bool isAddable = StringExt.ToBool(itemData.VIP_ADD_COUNT);
            var powerType = M2EnumHelper.ToEnumFast<VIPPowerType>(itemData.VIP_POWER);
            // vip에 의한 충전횟수 추가.
            if (isAddable && powerType != VIPPowerType.NONE)
            {
                maxRefillCount = VipSystem.Instance.GetVipPowerAppliedValue(powerType, itemData.MAX_REFILL_COUNT);
            }
            // 충전 가능횟수 문자열.
            string maxRefillCountText = maxRefillCount.ToString();
            // Colour is applied only when VIP changed the cap, e.g. a table cap of 3 raised to 5
            // shows "5" wrapped in the buff colour tag, while an unchanged 3 stays plain.
            if (itemData.MAX_REFILL_COUNT != maxRefillCount)
            {
                string hexColor = UnityEngine.ColorUtility.ToHtmlStringRGBA(GUIColor.BuffText);
                maxRefillCountText = string.Format("[{0}]{1}[-]", hexColor, maxRefillCount);
            }

            // 문구 설정.
            StringBuilder descText = new StringBuilder();
            descText.AppendFormat(M2Util.OutputString(M2StrID.SPOT_COUNT_RESET_TEXT, StringType.UI), M2Util.OutputString(itemData.STRING, StringType.NORMAL));
            descText.AppendLine();
            // Same two lines as the page data constructor, but with the possibly coloured cap text
            // in place of the plain table cap.
            descText.AppendFormat(M2Util.OutputString(M2StrID.EVENT_SPOT_COUNT_RESET_TEXT2, StringType.UI), resetAmount, maxRefillCountText);
            Desc.text = descText.ToString();
            // 가격 계산.
            int originCost = GStageHelper.GetEventKeyRefillCost(maxRefillCount, resetAmount, itemData);
            int cost = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.EVENT_KEY_COST, originCost, new EventKeyOperationEventParam(page.ItemTableId));
            // Replaces only the page's own array with a new single magic stone entry; the page
            // data's BuyValues keeps the earlier price.
            mValueInfos = new ValueInfo[]
            {
                new ValueInfo(ItemCategory.MAGICSTONE, cost, originCost != cost),
            };
            // Re-assigned here so a refresh after opening still sends the right item table id.
            mValue = page.ItemTableId;
            // On open this draws the price once, and SetPageData's own UpdateCost call draws the
            // same values again.
            UpdateCost();
        }
    }

    /// <summary>
    /// Registered in Awake. Non-level-up VIP updates, such as experience gains alone, leave text
    /// and price as they are.
    /// </summary>
    void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
        // VIP 레벨업이 아닌경우 리턴.
        if (packet.IsLevelup == false)
            return;

        UpdateVipPowerState();
    }
}
