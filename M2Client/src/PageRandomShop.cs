/*
 * A Unity page for a random shop that shows one featured item in its own slot, a recycled list of
 * normal items taken from the player's random goods, and a countdown until those goods expire. On
 * enable it splits the player's goods by slot number, draws the featured section and selects the
 * normal tab. Selecting the tab asks the server for the item list through a time-throttled
 * request, or redraws from cached data when that request is not sent. Buy, reset and list requests
 * all send their answers to HandlePacket, which passes each result to a handler that refreshes the
 * page. The countdown coroutine asks for a fresh list once the remaining time has run out.
 */
using M2;
using System;
using UnityEngine;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using System.Collections;

public class PageRandomShop : PageViewWithPageWindow
{
    #region Fields
    #region CachedUIPool & Prefabs
    /// <summary>
    /// Pooled slot for the featured item, created on first use by the Slot getter through SetPool
    /// and released in FreePool.
    /// </summary>
    UISlot mSlot;
    #endregion
    #region UITab
    /// <summary>
    /// Only one tab exists, so OnChangeTab always sets NormalTab on.
    /// </summary>
    public enum TabType
    {
        Normal,
    }
    public TabType Type = TabType.Normal;
    public UITab NormalTab;
    #endregion
    #region UIContent
    public UIRecyclingContent RecyclingContent;
    #endregion
    #region UIElements

    public GameObject SpecialSlotRoot;
    public UILabel SlotName;
    #region SaleOff
    public GameObject ProductionCostRoot;
    public UIPoint ProductionCost;
    #endregion
    #region SellingCost
    public UIPoint SellingCost;
    #endregion

    #region Sale
    public GameObject Sale;
    public GameObject SaleHighlightFx;
    public UISprite SaleMark;
    public UILabel SaleAmountLabel;
    public UILabel SaleSymbolLabel;
    #endregion

    public UILabel BuyLabel;
    public UIEventListener BuyListener;


    public UILabel Timer;

    public UIEventListener ResetListener;
    #endregion

    #region GameObjecs
    /// <summary>
    /// Set by UpdateGoodsList to the goods with SlotNumber 2, or left null, in which case UpdateUI
    /// skips the whole featured section; NormalGoodsList holds the goods with SlotNumber 1.
    /// </summary>
    public RandomGoods SpecialGoods = null;
    public List<RandomGoods> NormalGoodsList = new List<RandomGoods>();
    #endregion
    #endregion

    #region Override
    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_RandomShop;
    }

    /// <summary>
    /// Goods are rebuilt before UpdateUI so it draws current data, and the tab click last may send
    /// a list request whose answer redraws again.
    /// </summary>
    public override void OnPostEnable()
    {
        IndicatorMgr.Instance.RandomShopIndicator.SafeSetActive(false);
        UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.RANDOM_SHOP_TITLE, StringType.UI, true));
        UpdateGoodsList();
        UpdateUI(true);

        OnClickNormalTab(null);
    }

    public override void OnPostDisable()
    {
        Player.Instance.OpenShopCondAccumulate();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return OnClickClose; }
    }
    #endregion

    #region UnityEventFunctions
    #region Awake
    void Awake()
    {
        NormalTab.EventListener.onClick = OnClickNormalTab;
        BuyListener.onClick = OnClickSpecialGoodsBuy;
        ResetListener.onClick = OnClickReset;
    }
    #endregion
    #endregion

    #region CachedUIPool
    /// <summary>
    /// Lazy accessor: a null mSlot triggers SetPool, which also runs the base pool setup, so the
    /// first UpdateUI with featured goods creates the slot.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }

    public override void SetPool()
    {
        base.SetPool();

        UIMgr.Instance.SetPool<UISlot, PageRandomShop>(ref mSlot, this, SpecialSlotRoot, SetSlotsPostProcess);
        mSlot.SetSize(130, 130);
    }

    void SetSlotsPostProcess(UISlot slot)
    {
        // Each pooled slot reports presses to OnPressRewardSlot so a tooltip can be shown.
        slot.Listener.onPress = OnPressRewardSlot;
    }
    #endregion

    #region UIEvent
    /// <summary>
    /// Any press on an object carrying a UISlot shows the tooltip for SpecialGoods' reward, with
    /// state passed through as the press flag.
    /// </summary>
    void OnPressRewardSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        if (slot == null)
        {
            return;
        }

        if (SpecialGoods != null && SpecialGoods.Reward != null)
        {
            GShopHelper.ShowToolTipByRewardObject(obj, state, SpecialGoods.Reward);
        }
    }
    #endregion

    #region FreePool
    public override void FreePool()
    {
        base.FreePool();

        UIMgr.FreePool(ref mSlot);
    }
    #endregion

    #region Update
    #region UpdateUI : parameter resetPostion
    /// <summary>
    /// resetPosition true re-sorts the recycled list, as on enable and after a list answer; false
    /// only resets its children, as after a successful buy.
    /// </summary>
    void UpdateUI(bool resetPosition)
    {
        if (SpecialGoods != null)
        {
            SytaVia.RewardObject reward = SpecialGoods.Reward;
            GShopHelper.SetRewardSlotByRewardObject(reward, Slot, SlotName);

            SellingCost.SetValue(reward.PriceType, reward.Price);

            // Any positive SaleRate shows the sale mark and the original cost; the highlight
            // effect below needs at least 50, so a rate of 30 shows the sale without the effect
            // and 50 shows both.
            bool sale = reward.SaleRate > 0;
            Sale.SetActive(sale);
            ProductionCostRoot.SetActive(sale);
            if (sale)
            {
                ProductionCost.SetValue(reward.PriceType, SpecialGoods.OriginalCostCount, false);

                string barginRate = SDKBinderManager.Instance.ConvertDiscount(reward.SaleRate);
                SaleAmountLabel.text = barginRate;
                SaleSymbolLabel.text = M2Util.OutputString(M2StrID.COMMON_SALE_SYMBOL, StringType.UI, true);

                GUIHelper.UpdateBackgroundByShopSaleRarity(SaleMark, ItemRarity.Epic);
            }
            if (reward.SaleRate >= 50)
            {
                SaleHighlightFx.SetActive(true);
                UITweenReset.Reset(SaleHighlightFx);
            }
            else
            {
                SaleHighlightFx.SetActive(false);
            }


            if (reward.SoldOut == true)
            {
                BuyLabel.text = M2Util.OutputString(M2StrID.RANDOM_SHOP_WEEKLY_GOODS_SOLDOUT, StringType.UI, true);
            }
            else
            {
                BuyLabel.text = M2Util.OutputString(M2StrID.RANDOM_SHOP_WEEKLY_GOODS_BUY, StringType.UI, true);
            }
            // The buy button is disabled while the featured item is sold out, matching the
            // sold-out label set above.
            GUIHelper.UpdateButtonEnable(BuyListener, !reward.SoldOut);

        }

        if (resetPosition == true)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }

        // Stopping every coroutine on this component first keeps a single timer running, restarted
        // from the player's current end time on each redraw.
        StopAllCoroutines();
        StartCoroutine(Co_SetTimer(Player.Instance.RandomGoodsEndTime));
    }

    /// <summary>
    /// Every real-time second it shows the remaining days, hours and minutes. The zero check uses
    /// the span computed before the wait, so the list request goes out one second after a zero or
    /// negative time is shown, and the loop then ends until a later UpdateUI starts it again.
    /// </summary>
    IEnumerator Co_SetTimer(DateTime randomGoodsEndTime)
    {
        while (true)
        {
            TimeSpan randomGoodsDiff = TimeUtil.GetDiffRemainTime(randomGoodsEndTime);
            Timer.text = M2Util.OutputStringFormat(M2StrID.TEXT_REMAIN_DAYS_HOURS_SECONDS, new object[] {
                randomGoodsDiff.Days,
                randomGoodsDiff.Hours,
                randomGoodsDiff.Minutes});

            yield return new WaitForSecondsRealtime(1.0f);
            if(randomGoodsDiff.TotalSeconds <= 0.0)
            {
                CGRandomShopItemListReqPacket p = new CGRandomShopItemListReqPacket();
                GGameServer.Instance.Send(p, HandlePacket);                
                yield break;
            }
        }
    }
    #endregion
    #endregion

    #region GetData
    /// <summary>
    /// Rebuilds both collections from Player.Instance.RandomGoodsList; a null list leaves them
    /// empty, goods with other slot numbers are ignored, and with several SlotNumber 2 entries the
    /// last one wins.
    /// </summary>
    void UpdateGoodsList()
    {
        SpecialGoods = null;
        NormalGoodsList.Clear();
        List<RandomGoods> datas = Player.Instance.RandomGoodsList;
        if (datas == null)
        {
            return;
        }

        for (int i = 0; i < datas.Count; ++i)
        {
            if (datas[i].SlotNumber == 2)
            {
                SpecialGoods = datas[i];
            }
            else if (datas[i].SlotNumber == 1)
            {
                NormalGoodsList.Add(datas[i]);
            }
        }

        Player.Instance.SortRandomShopGoods(NormalGoodsList);
    }
    #endregion

    #region UIEvents

    #region OnClick
    void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_RandomShop);
    }

    void OnClickSpecialGoodsBuy(GameObject obj)
    {
        ShowBuyPage(SpecialGoods);
    }

    /// <summary>
    /// Public entry for buying one of the normal goods, going through the same checks as the
    /// featured item.
    /// </summary>
    public void OnClickRandomGoodsBuy(RandomGoods goodsData)
    {
        ShowBuyPage(goodsData);
    }

    /// <summary>
    /// Returns silently for null or sold-out goods, and stops when CheckGoodsWithDialog reports
    /// that the player lacks Price of PriceType; only then is the confirmation page shown.
    /// </summary>
    void ShowBuyPage(RandomGoods randomGoods)
    {
        if (randomGoods == null)
        {
            return;
        }

        if (randomGoods.Reward.SoldOut == true)
        {
            return;
        }

        SytaVia.ItemCategory costItemCut = randomGoods.Reward.PriceType;
        ValueInfo goodsRequired = new ValueInfo(costItemCut, randomGoods.Reward.Price);
        if (Player.Instance.CheckGoodsWithDialog(goodsRequired) == false)
        {
            return;
        }   
        ShowBuyPage(randomGoods.Id, randomGoods.Reward, randomGoods.RewardCount);
    }

    /// <summary>
    /// The buy packet is built and sent only when the reward page calls okCallback; the id is
    /// captured by the closure.
    /// </summary>
    void ShowBuyPage(int id, RewardObject reward, int rewardCount)
    {
        Action okCallback = () =>
        {
            CGBuyRandomShopItemReqPacket buyPacket = new CGBuyRandomShopItemReqPacket();
            buyPacket.ItemId = id;
            GGameServer.Instance.Send(buyPacket, HandlePacket);
        };
        GShopHelper.ShowPageRewardByRewardObject(reward, okCallback);
    }
    #endregion

    #region Reset Button
    /// <summary>
    /// The confirm delegate checks the player's cash against RANDOM_SHOP_RESET_COST and returns
    /// with the popup still open when it is short; otherwise it sends the reset request and closes
    /// the popup. The same cost is also passed to the popup as a ValueInfo.
    /// </summary>
    void OnClickReset(GameObject obj)
    {
        PageBuyCustom.PageData data = new PageBuyCustom.PageData(M2Util.OutputString(M2StrID.RANDOM_SHOP_RESET_POPUP_TITLE, StringType.UI, true), M2Util.OutputString(M2StrID.RANDOM_SHOP_RESET_POPUP_DESC, StringType.UI, true), M2Util.OutputString(M2StrID.RANDOM_SHOP_RESET_POPUP_BUTTON, StringType.UI, true), delegate ()
        {
            //cashPoint check
            if (Player.Instance.CheckGoods(ItemCategory.CASH, M2SharedConfig.Instance.RANDOM_SHOP_RESET_COST) == false)
            {
                return;
            }
            CGResetRandomShopReqPacket resetPacket = new CGResetRandomShopReqPacket();
            GGameServer.Instance.Send(resetPacket, HandlePacket);

            M2.UI.PopAdditivePage(UIPageKind.Page_BuyCustom);
        }, new ValueInfo(ItemCategory.CASH, M2SharedConfig.Instance.RANDOM_SHOP_RESET_COST));
        M2.UI.PushAdditivePage(UIPageKind.Page_BuyCustom, data);
    }
    #endregion

    #region OnClickNormalTab
    void OnClickNormalTab(GameObject obj)
    {
        Type = TabType.Normal;
        OnChangeTab();
    }
    #endregion

    #endregion

    #region OnChangeTab
    void OnChangeTab()
    {
        NormalTab.Value = (Type == TabType.Normal);

        CGRandomShopItemListReqPacket packet = new CGRandomShopItemListReqPacket();
        // SafeProcess decides, by the REQUEST_RANDOM_SHOP_LIST check, whether the packet goes out;
        // false means nothing was sent, so the page redraws from the data it already has.
        bool sendtPacket = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_RANDOM_SHOP_LIST, packet, HandlePacket);
        if (sendtPacket == false)
        {
            UpdateUI(true);
        }
    }
    #endregion

    #region HandlePacket
    /// <summary>
    /// Shared answer handler for list, buy and reset requests: the answer is a GCRequestAnsPacket
    /// whose ResultList entries are each dispatched by PacketId, and ids without a case here are
    /// skipped.
    /// </summary>
    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket p = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < p.ResultList.Count; ++i)
        {
            PacketBase packet = p.ResultList[i];
            switch (packet.PacketId)
            {
                case 661:
                    {
                        BuyRandomShopItemAnsPacketHandler(packet);
                    }
                    break;
                case 659:
                    {
                        RandomShopItemListAnsPacketHandler(packet);
                    }
                    break;
                case 663:
                    {
                        ResetRandomShopAnsPacketHandler(packet);
                    }
                    break;
            }
        }
    }


    void BuyRandomShopItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyRandomShopItemAnsPacket packet = recvedPacket as GCBuyRandomShopItemAnsPacket;
        // A successful buy only redraws through UpdateUI(false) without rebuilding the goods
        // lists; failed buys change nothing on this page.
        if (packet.errorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI(false);
        }
    }

    void RandomShopItemListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRandomShopItemListAnsPacket packet = recvedPacket as GCRandomShopItemListAnsPacket;

        if (packet.errorCode == ContentsErrorCode.SUCCESS)
        {
            // The goods and UI are rebuilt only while the page object is active, but the refresh
            // ticks are saved on every successful answer.
            if (gameObject.activeSelf)
            {
                UpdateGoodsList();
                UpdateUI(true);
            }

            GShopHelper.SaveRandomGoodsRefreshTicks();
        }
    }

    void ResetRandomShopAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetRandomShopAnsPacket packet = recvedPacket as GCResetRandomShopAnsPacket;
        // Success only shows a system message, and this handler does not request or redraw the
        // list; any other error code is shown through an error dialog.
        if (packet.errorCode == ContentsErrorCode.SUCCESS)
        {
            string message = M2Util.OutputString(M2StrID.RANDOM_SHOP_RESET_SYSTEM_MESSAGE, StringType.UI, true);
            SystemMessageData.Create(message, SystemMessageType.NORMAL).Show();
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.errorCode);
        }
    }
    #endregion
}
