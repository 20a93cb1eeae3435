/*
 * Runs a trader window where the player sells food or resources for rubit at a rate set by the
 * server. SetPageData fixes the mode and the building, and each time the page is shown SetRate
 * loads the rate row, redraws the price tag and the daily counter, and starts a coroutine that
 * counts down to the next price renewal and asks for new prices once that time has passed. Typing,
 * the slider and the +/- buttons all lead into OnChangeSellValue, which clamps the amount and
 * shows the payout, and mSellValue keeps the last clamped amount between these handlers. A
 * successful sale plays an effect, opens a reward list and calls SetRate again to reset the form.
 */
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;

public class PageTownMapTrader : PageViewWithPageWindow
{
    /// <summary>
    /// Chooses which asset the page sells. FOOD sets mIsFood, and any other value is treated as
    /// resources.
    /// </summary>
    public enum TraderOpenType
    {
        FOOD,
        RESOURCE
    }

    /// <summary>
    /// Carries what SetPageData needs: the mode and the building category whose presence, trade
    /// limits and level the page reads.
    /// </summary>
    public class TraderPageData : PageBaseData
    {
        public PageTownMap PageTownMap { get; private set; }
        public TraderOpenType OpenType { get; private set; }
        public BuildingCategory OpenBuildingCategory { get; private set; }

        public TraderPageData(
            PageTownMap pageTownMap, 
            TraderOpenType openType,
            BuildingCategory buildingCategory)
            : base(UIPageKind.Page_Trader)
        {
            this.PageTownMap = pageTownMap;
            this.OpenType = openType;
            this.OpenBuildingCategory = buildingCategory;
        }
    }

    // Rate
    public UILabel PriceTagDesc;
    public GameObject InfoRoot;
    public GameObject SellFood;
    public GameObject SellResources;
    public UIPoint SellGoodsRate;
    public UIPoint SellRubitRate;
    
    // Input
    public UISlider Slider;
    public UIInput SellInput;
    public UILabel ResultValue;
    public UIEventListener PlusListener;
    public UIEventListener MinusListener;
    public UIButton SellButton;
    public UILabel PriceTagRenewalTimer;
    public UILabel TraderCounterLabel;

    // Button
    public UIEventListener CancelListener;
    public UIEventListener SellListener;

    public GameObject EffectPopup;
    public UILabel SliderValueLabel;
    public TweenSlider SliderTweener;
    public UISlider SellScrollSlider;

    /// <summary>
    /// Building whose TRADE function data gives the daily sell caps, and whose presence HasBuilding
    /// checks before any amount is accepted.
    /// </summary>
    private BuildingCategory mTradeBuildingCategory;

    /// <summary>
    /// Current price row, looked up by the player's TradeRateTableId. OnChangeSellValue and
    /// ChangeRateRubitValue read its FOOD or RESOURCES coefficient, so UpdateTradeRateData must
    /// have loaded it before they run.
    /// </summary>
    private Trade_Rate_Data mTradeRateTableData = null;

    private bool mIsFood = false;
    private M2Int mTraderLevel;

    private PageTownMap mPageTownMap;

    private int mBeforeFood;
    private int mBeforeResource;
    /// <summary>
    /// Payout after VIP power for the last valid input. StartEffect shows it in the reward list
    /// after a sale.
    /// </summary>
    private int mGainRootValue;

    /// <summary>
    /// Last clamped amount. The +/- buttons step it and write it back into the input.
    /// </summary>
    private int mSellValue = 0;
    
    /// <summary>
    /// Read by OnClickSellScrollThumb. While it is true, the slider handler does not rewrite the
    /// input from the slider position.
    /// </summary>
    private bool mInputForceChange = false;

    private Coroutine mPriceTimeCoroutine;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Trader;
    }

    /// <summary>
    /// Stores only the mode, the town map page and the building category. The widgets are not
    /// touched until OnPostEnable calls SetRate.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        TraderPageData traderPageData = pageData as TraderPageData;

        mIsFood = traderPageData.OpenType == TraderOpenType.FOOD;
        mPageTownMap = traderPageData.PageTownMap;
        mTradeBuildingCategory = traderPageData.OpenBuildingCategory;
    }

    /// <summary>
    /// Rebuilds the whole form each time the page is enabled, so reopening it starts from an empty
    /// input.
    /// </summary>
    public override void OnPostEnable()
    {
        SetRate();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            return this.OnClickClose;
        }
    }

    /// <summary>
    /// Registers server-push handlers for building refresh, reset-time counts and VIP level
    /// changes, then wires the buttons, the input and the slider. Input changes go straight to
    /// OnChangeSellValue, and slider changes go there through OnClickSellScrollThumb.
    /// </summary>
    private void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreashBuildingDataAnsPacketId, RefreashBuildingDataAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ResetTimeCountDataAnsPacketId, ResetTimeCountDataAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
        
        PlusListener.onClick    = OnClickPlus;
        MinusListener.onClick   = OnClickMinus;
        CancelListener.onClick  = OnClickClose;
        SellListener.onClick    = OnClickSell;

        SellInput.AddOnChangeAction(OnChangeSellValue);
        SellScrollSlider.AddOnChangeAction(OnClickSellScrollThumb);

        SellInput.defaultText = string.Empty;
        SellScrollSlider.value = 0;
        mSellValue = 0;
        
        UpdateVipPowerState();
    }

    /// <summary>
    /// Switches back from the effect view, refreshes the building level, rate and counter, picks
    /// the food or resources widgets and title, clears the input and restarts the countdown.
    /// SellProductAnsPacketHandler also calls it as the last step after a sale.
    /// </summary>
    void SetRate()
    {
        SetWindowVisible(true);
        InfoRoot.SetActive(true);
        EffectPopup.SetActive(false);

        mTraderLevel = (M2Int)Player.Instance.GetBuildingLevel(mTradeBuildingCategory);

        // Rate.
        UpdateTradeRateData();

        // Counter.
        UpdateSellCounter();


        // Buttons.
        if (mIsFood)
        {
            // The sell side always shows one unit. The rubit side takes its text from
            // ChangeRateRubitValue.
            SellGoodsRate.SetValue(ItemCategory.FOOD, 1);
            SellFood.SetActive(true);
            SellResources.SetActive(false);
            UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGDETAIL_BUTTON_SELLFOOD_TITLE, StringType.UI));
        }
        else
        {
            SellGoodsRate.SetValue(ItemCategory.RESOURCES, 1);
            SellFood.SetActive(false);
            SellResources.SetActive(true);
            UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.TOWNMAP_BUILDINGDETAIL_BUTTON_SELLRESOURCES_TITLE, StringType.UI));
        }

        // Resets the rubit side. The UpdateTradeRateData call below fills in the price text again
        // through ChangeRateRubitValue.
        SellRubitRate.SetValue(ItemCategory.RUBIT, 0);

        // Input Value 0 초기화
        SellInput.value = string.Empty;
        ResultValue.text = "0";

        UpdateTradeRateData();

        // SetRate runs again after each successful sale, so any copy of this coroutine started
        // earlier is stopped before a new one starts.
        if (mPriceTimeCoroutine != null)
            StopCoroutine(mPriceTimeCoroutine);
        mPriceTimeCoroutine = StartCoroutine(UpdatePriceTime());
    }

    /// <summary>
    /// Polls every 0.1 s. While NextTrade is still ahead, it shows the remaining time as hh:mm:ss;
    /// for example, 1 h 5 min 9 s shows 01:05:09, and TimeSpan.Hours leaves out whole days. Once
    /// that time is reached, it shows zeros and tries to send a quotation request on each tick. The
    /// loop only ends through StopCoroutine or when the component stops running.
    /// </summary>
    IEnumerator UpdatePriceTime()
    {
        while (true)
        {
            System.DateTime endTime = Player.Instance.NextTrade;
            System.TimeSpan timeDiff = endTime - TimeUtil.GetCurrentDateTime();
            
            if (timeDiff <= System.TimeSpan.Zero)
            {
                PriceTagRenewalTimer.text = M2Util.OutputStringFormat(M2StrID.TRADER_SELL_RENEWAL_TIME, "00:00:00");

                // 시세 변동 갱신 요청 패킷
                if (false == M2.UI.IsShowConnecting())
                {
                    CGTraderQuotationReqPacket quotationReqPacket = new CGTraderQuotationReqPacket();
                    GGameServer.Instance.Send(quotationReqPacket, HandlePacket);
                }
            }
            else
            {
                PriceTagRenewalTimer.text = M2Util.OutputStringFormat(M2StrID.TRADER_SELL_RENEWAL_TIME, 
                    string.Format("{0:00}:{1:00}:{2:00}", timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds));
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Normalises the typed amount and shows its payout. When the building exists and the text
    /// parses, the amount is capped first by the stock owned and then by the building's daily limit
    /// (VALUE_[0] for food, VALUE_[1] for resources), written back to the input and slider, and
    /// priced. Example: typing 500 with 300 food owned and a limit of 200 gives 200, and the slider
    /// moves to 200/200 = 1. Any other input clears the form and mSellValue.
    /// </summary>
    public void OnChangeSellValue()
    {
        // Rate coefficient for the chosen asset. GetProductPrice turns the amount and this
        // coefficient into rubit.
        int sellFoodCoefficient   = (int)(mIsFood ? mTradeRateTableData.FOOD      : mTradeRateTableData.RESOURCES);

        int value = 0;
        if(Player.Instance.HasBuilding(mTradeBuildingCategory) &&
            int.TryParse(SellInput.value, out value))
        {
            // 입력 값이 판매 하고자 하는 자원 가진 수량보다 크면, 최대치로 수정
            if (mIsFood)
            {
                if (false == Player.Instance.IsEnoughAsset(ItemCategory.FOOD, value))
                    value = Player.Instance.GetAsset(ItemCategory.FOOD);
            }
            else
            {
                if (false == Player.Instance.IsEnoughAsset(ItemCategory.RESOURCES, value))
                    value = Player.Instance.GetAsset(ItemCategory.RESOURCES);
            }

            // 입력 값이 하루 판매 제한 수량보다 크면, 최대치로 수정
            Building_Function_Data tradeFuncData = Player.Instance.GetBuildingData(mTradeBuildingCategory).GetFunctionTableData(BuildingFunctionKind.TRADE);
            int maxSellValue = (int)(mIsFood ? tradeFuncData.VALUE_[0] : tradeFuncData.VALUE_[1]);

            if (value > maxSellValue)
                value = maxSellValue;

            mSellValue = value;
            SellInput.value = value.ToString();

            // The guard avoids dividing by zero when the limit is 0. In that case the slider keeps
            // its old position.
            if (maxSellValue > 0)
                SellScrollSlider.value = (float)value / (float)maxSellValue;
            
            // 입력 값이 0이면 입력 초기화
            if (value == 0)
            {
                SellInput.value = string.Empty;
                SellScrollSlider.value = 0;
            }

            // 골드 획득량
            int gainValue = SytaVia.SharedCalculator.GetProductPrice(value, sellFoodCoefficient);

            // VIP power 적용된 결과.
            int vipPowerAppliedGainValue = VipSystem.Instance.GetVipPowerAppliedValue(VIPPowerType.INCREASE_PRICE_WHEN_TRADE, gainValue);

            string coloredGainValue = vipPowerAppliedGainValue.ToString();
            // When VIP power changes the payout, the number is wrapped in an NGUI colour tag,
            // [RRGGBBAA]...[-], so it shows in the buff colour.
            if(gainValue != vipPowerAppliedGainValue)
            {
                string colorKey = ColorUtility.ToHtmlStringRGBA(GUIColor.BuffText);
                coloredGainValue = string.Format("[{0}]{1}[-]", colorKey, vipPowerAppliedGainValue);
            }

            ResultValue.text = coloredGainValue;

            mGainRootValue = vipPowerAppliedGainValue;
        }
        else
        {
            SellInput.value = string.Empty;
            SellScrollSlider.value = 0;
            ResultValue.text = "0";
            mSellValue = 0;
        }

        // In the else branch value is always 0, because either HasBuilding short-circuits or
        // TryParse failed, so Sell is disabled there. Otherwise Sell also needs TodayTradeCount to
        // be non-zero.
        GUIHelper.UpdateButtonEnable(SellListener, value != 0 && Player.Instance.TodayTradeCount != 0);
    }

    /// <summary>
    /// Turns a slider move into an amount: position × daily limit, rounded. For example, 0.25 × 200
    /// = 50, which goes into the input and then through OnChangeSellValue for the stock cap. A zero
    /// position, or no building, clears the form instead.
    /// </summary>
    public void OnClickSellScrollThumb()
    {
        if(Player.Instance.HasBuilding(mTradeBuildingCategory) == false ||
            SellScrollSlider.value == 0f)
        {
            SellInput.value = string.Empty;
            SellScrollSlider.value = 0;
            ResultValue.text = "0";
            mSellValue = 0;
            return;
        }

        // 입력 값이 하루 판매 제한 수량보다 크면, 최대치로 수정
        Building_Function_Data tradeFuncData = Player.Instance.GetBuildingData(mTradeBuildingCategory).GetFunctionTableData(BuildingFunctionKind.TRADE);
        int maxSellValue = (int)(mIsFood ? tradeFuncData.VALUE_[0] : tradeFuncData.VALUE_[1]);

        float value = SellScrollSlider.value * maxSellValue;

        // While mInputForceChange is set, the input is left as UpdateForceSellValue wrote it.
        if(!mInputForceChange)
        {
            SellInput.value = Mathf.RoundToInt(value).ToString();
            OnChangeSellValue();
        }

        // The clamped input value is stored, so the +/- buttons then count from what the input
        // shows.
        int.TryParse(SellInput.value, out mSellValue);
        // The flag is cleared here as well, so a set flag suppresses at most this one slider
        // callback.
        mInputForceChange = false;
    }

    /// <summary>
    /// Reloads the rate row for the player's current TradeRateTableId, then redraws the price tag
    /// and reprices the current input. If the row is missing, an error is logged and the previous
    /// row and labels stay as they were.
    /// </summary>
    void UpdateTradeRateData()
    {
        mTradeRateTableData = M2TableDB.Trade_Rate.GetDataByID((int)Player.Instance.TradeRateTableId);
        if (mTradeRateTableData == null)
        {
            Debug.LogError("Trade_Rate Table ID ERROR");
            return;
        }
        
        ChangeRateRubitValue();
        OnChangeSellValue();
    }

    /// <summary>
    /// Shows today's trade count against the daily allowance from config, with VIP power applied.
    /// An allowance changed by VIP is coloured; for example, 3 raised to 5 shows 5 in the buff
    /// colour.
    /// </summary>
    void UpdateSellCounter()
    {
        int dailyTradeCount = (int)M2SharedConfig.Instance.MARKET_TRADE_COUNT;

        int vipPowerAppliedDailyTradeCount = VipSystem.Instance.GetVipPowerAppliedValue(VIPPowerType.INCREASE_DAY_COUNT_TRADE_COUNT, (int)M2SharedConfig.Instance.MARKET_TRADE_COUNT);

        string coloredDayCounter = vipPowerAppliedDailyTradeCount.ToString();
        if(dailyTradeCount != vipPowerAppliedDailyTradeCount)
        {
            string colorKey = ColorUtility.ToHtmlStringRGBA(GUIColor.BuffText);
            coloredDayCounter = string.Format("[{0}]{1}[-]", colorKey, vipPowerAppliedDailyTradeCount);
        }

        TraderCounterLabel.text = M2Util.OutputStringFormat(M2StrID.TRADER_DAY_COUNTER, Player.Instance.TodayTradeCount, coloredDayCounter);
    }

    /// <summary>
    /// Compares the current coefficient with the configured default price for the asset and picks
    /// the upward, downward or unchanged tag. Example: a rate of 120 against a default of 100 gives
    /// the upward text with 120 and 20, and a rate of 80 gives the downward text with 80 and 20,
    /// with the sign dropped.
    /// </summary>
    void ChangeRateRubitValue()
    {
        int desiredDefaultPrice = 0;
        int tradeRateValue = (int)(mIsFood ? mTradeRateTableData.FOOD : mTradeRateTableData.RESOURCES);

        if (mIsFood)
        {
            desiredDefaultPrice = (int)M2SharedConfig.Instance.MARKET_FOOD_DEFAULT_PRICE;
            PriceTagDesc.text = M2Util.OutputString(mTradeRateTableData.FOOD_STRING, StringType.NORMAL);
        }
        else
        {
            desiredDefaultPrice = (int)M2SharedConfig.Instance.MARKET_RESOURCES_DEFAULT_PRICE;
            PriceTagDesc.text = M2Util.OutputString(mTradeRateTableData.RESOURCES_STRING, StringType.NORMAL);
        }

        int rateValue = tradeRateValue - desiredDefaultPrice;

        if (rateValue > 0)
        {
            SellRubitRate.SetValue(ItemCategory.RUBIT,
                M2Util.OutputStringFormat(M2StrID.TRADER_PRICE_TAG_UPWARD, tradeRateValue, rateValue));
        }
        else if (rateValue < 0)
        {
            SellRubitRate.SetValue(ItemCategory.RUBIT,
                M2Util.OutputStringFormat(M2StrID.TRADER_PRICE_TAG_DOWNWARD, tradeRateValue, -rateValue));
        }
        else
        {
            SellRubitRate.SetValue(ItemCategory.RUBIT,
                M2Util.OutputStringFormat(M2StrID.TRADER_PRICE_TAG_NORMAR, tradeRateValue));
        }
    }

    /// <summary>
    /// Writes mSellValue into the input with mInputForceChange set only for the duration of the
    /// write. That is the window in which OnClickSellScrollThumb skips rewriting the input.
    /// </summary>
    public void UpdateForceSellValue()
    {
        mInputForceChange = true;
        SellInput.value = mSellValue.ToString();
        mInputForceChange = false;
    }

    /// <summary>
    /// Steps one unit up from mSellValue. No cap is applied in this method.
    /// </summary>
    public void OnClickPlus(GameObject obj)
    {
        mSellValue++;
        UpdateForceSellValue();
    }

    /// <summary>
    /// Floors at 0, so pressing minus on an empty field keeps 0.
    /// </summary>
    public void OnClickMinus(GameObject obj)
    {
        mSellValue--;

        if(mSellValue <= 0)
        {
            mSellValue = 0;
        }

        UpdateForceSellValue();
    }

    public void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Trader);
    }

    /// <summary>
    /// Sends the amount shown in the input, not mSellValue, and an empty or non-numeric field sends
    /// nothing. Food and resource counts are recorded before the request goes out.
    /// </summary>
    public void OnClickSell(GameObject obj)
    {
        int value = 0;
        if (int.TryParse(SellInput.value, out value))
        {
            mBeforeFood = Player.Instance.GetAsset(ItemCategory.FOOD);
            mBeforeResource = Player.Instance.GetAsset(ItemCategory.RESOURCES);

            CGSellProductReqPacket sanndberryPacket = new CGSellProductReqPacket();
            sanndberryPacket.ItemCategory = mIsFood ? ItemCategory.FOOD : ItemCategory.RESOURCES;
            sanndberryPacket.Amount = value;
            GGameServer.Instance.Send(sanndberryPacket, HandlePacket);
        }
    }

    /// <summary>
    /// Reply callback for both sell and quotation requests. The answer carries a list of result
    /// packets, each is dispatched by id, and other ids are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            PacketBase packetBase = ansPacket.ResultList[i];

            switch (packetBase.PacketId)
            {
                case (int)CGPacketId.GC_SellProductAnsPacketId: this.SellProductAnsPacketHandler(packetBase); break;
                case (int)CGPacketId.GC_TraderQuotationAnsPacketId: this.TraderQuotationAnsPacketHandler(packetBase); break;
            }
        }
    }
    /// <summary>
    /// On success, queues the StartEffect coroutine as a cut-scene notification flagged TIMESKIP.
    /// When it ends, endAction clears the input, refreshes the counter and rate, and calls SetRate.
    /// Any other error code leaves the page unchanged.
    /// </summary>
    private void SellProductAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSellProductAnsPacket ansPacket = recvedPacket as GCSellProductAnsPacket;
        if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            System.Action<bool> endAction = isSkip =>
            {
                SellInput.value = string.Empty;
                SellScrollSlider.value = 0;

                UpdateSellCounter();
                UpdateTradeRateData();

                SetRate();
            };

            CutSceneEndFuncData cseDataStart = new CutSceneEndFuncData(StartEffect(),
                endAction, PriorityType.CUTSCENE_NORMAL_PRIORITY);
            cseDataStart.SetFlag(CutSceneBitFlag.TIMESKIP);
            NotifyMgr.Instance.AddNotifyData(cseDataStart);


            return;
        }
    }

    /// <summary>
    /// On success, reloads the rate and reprices the current input. Other codes are ignored.
    /// </summary>
    void TraderQuotationAnsPacketHandler(PacketBase recvedPacket)
    {
        GCTraderQuotationAnsPacket ansPacket = recvedPacket as GCTraderQuotationAnsPacket;
        if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateTradeRateData();
            return;
        }
    }

    /// <summary>
    /// Server push. Only a TRADE reset redraws the daily counter.
    /// </summary>
    private void ResetTimeCountDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetTimeCountDataAnsPacket packet = (recvedPacket as GCResetTimeCountDataAnsPacket);
        if (packet.Type == ResetTimeCountType.TRADE)
        {
            UpdateSellCounter();
        }
    }

    /// <summary>
    /// Hides the form, shows the effect popup and plays a sound, then updates the percentage label
    /// every frame until SliderTweener disables itself; for example, 0.42 is shown as a whole
    /// percent, 42%. It then restores the form and opens the reward list for mGainRootValue rubit,
    /// using the first RUBIT item row.
    /// </summary>
    IEnumerator StartEffect()
    {
        SetWindowVisible(false);
        InfoRoot.SetActive(false);
        EffectPopup.SetActive(true);

        SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_14_BUILDING_03, 1.0f, 0.0f);

        while(true)
        {
            SliderValueLabel.text = string.Format("{0:P0}", Slider.value);

            // The tweener turning itself off ends the loop. While it stays enabled, the label
            // keeps updating every frame.
            if(SliderTweener.enabled == false)
                break;

            yield return null;
        }
        
        SetWindowVisible(true);
        InfoRoot.SetActive(true);
        EffectPopup.SetActive(false);

        SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_12_RESULT_SUCCESS);

        BuildingData building = Player.Instance.GetBuildingData(mTradeBuildingCategory);

        SetWindowVisible(true);
        InfoRoot.SetActive(true);

        List<IRewardData> rewardItemList = new List<IRewardData>();
        // The amount is mGainRootValue, computed from the input before the sale, not a value taken
        // from the server reply.
        rewardItemList.Add(new RewardItemData((int)GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.RUBIT).ID, mGainRootValue));

        PageRewardList.PageData pageData = new PageRewardList.PageData(
            rewardItemList,
            M2Util.OutputString(M2StrID.TOWNMAP_TRADER_COMPLETE_TITLE, StringType.UI),
            M2Util.OutputString(M2StrID.TOWNMAP_TRADER_COMPLETE_TITLE, StringType.UI),
            M2Util.OutputString(M2StrID.TOWNMAP_TRADER_COMPLETE_DESC, StringType.UI));

        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);

        yield return null;
    }

    /// <summary>
    /// Server push. A successful building refresh closes this page.
    /// </summary>
    public void RefreashBuildingDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRefreashBuildingDataAnsPacket packet = (recvedPacket as GCRefreashBuildingDataAnsPacket);
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            M2.UI.PopAdditivePage(GetPageKind());
        }
    }

    private void UpdateVipPowerState()
    {

    }

    /// <summary>
    /// VIP 레벨 업각 되면, UI 업데이트.
    /// </summary>
    private void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
        if (false == packet.IsLevelup)
        {
            return;
        }

        UpdateVipPowerState();
    }
}
