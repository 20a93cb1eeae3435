/*
 * Shows one shop sale entry in a popup, lets the player pick a quantity for some coin items, and
 * sends a purchase request to the game server. SetPageData stores the entry, resets the quantity
 * to 1 and places the layout roots. OnPostEnable then fills every section through UpdateUI.
 * Cash-shop entries send a cash item count check, while other entries are treated as coin sales:
 * they pass the AP-recovery and goods checks and then send a coin buy packet with the chosen
 * count. The quantity buttons change mBuyCount and redraw only the count and the buy button, and
 * the answer handlers registered in Awake close the page.
 */
using System;
using System.Text;
using UnityEngine;

public class PageBuyShopItem : PageView
{
    public UILabel          Name;
    public Transform        InfoRoot;
    public UITexture        Icon;
    public UILabel          Desc;
    public UILabel          BigDesc;
    public GameObject       EffectRed;
    public GameObject       EffectBlue;

    public GameObject       MileageRoot;
    public UILabel          MileageLabel;

    public GameObject       CashCostRoot;
    public UILabel          CashCostCurrency;
    public UILabel          CashCost;

    public GameObject       CoinCostRoot;
    public UITexture        CoinCostIcon;
    public UILabel          CoinCost;

    public GameObject       FreeCostRoot;

    public GameObject       FlexibleCountRoot;
    public UILabel          FlexibleCountLabel;
    public UIEventListener  MinusCountListener;
    public UIEventListener  PlusCountListener;
    public UIEventListener  MaxCountListener;

    public UILabel          FixedCountLabel;

    public Transform        ButtonRoot;
    public UIEventListener  CancelListener;
    public UIGoodsPointButton BuyButton;

    public GameObject       RevocationRoot;
    public UIEventListener  RevocationDetailListener;

    public GameObject       HonorTitle;
    public UILabel          HonorTitleLabel;

    [NonSerialized]
    public SytaVia.SaleDataBase mSaleData;
    /// <summary>
    /// Chosen quantity, reset to 1 for each new entry. Minus keeps it at least 1, while Plus and
    /// Max move it to at most GShopHelper.GetPurchasableMaxCount.
    /// </summary>
    int mBuyCount;

    /// <summary>
    /// Carries the sale entry to SetPageData; the base kind matches GetPageKind so the data reaches
    /// this page.
    /// </summary>
    public class PageData : PageBaseData
    {
        public SytaVia.SaleDataBase SaleData;

        public PageData(SytaVia.SaleDataBase saleData)
            : base(UIPageKind.Page_BuyShopItem)
        {
            SaleData = saleData;
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BuyShopItem;
    }

    /// <summary>
    /// The `as` cast is dereferenced at once, so the data passed in must be a PageData. Resetting
    /// the count here keeps a previous entry's quantity from carrying over, and the layout is
    /// placed here because it depends only on the sale data.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        var data = pageData as PageData;
        mSaleData = data.SaleData;
        mBuyCount = 1;

        SetPosition();
    }

    /// <summary>
    /// Registers the three answer handlers for this page, tags the buy button for the cash, coin
    /// and gacha focus kinds, and wires the count, cancel and revocation buttons; the buy click
    /// itself is bound later in SetButton.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_CheckCashItemCountAnsPacketId, CheckCashItemCountAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_BuyCoinItemAnsPacketId,       BuyCoinItemAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_BillingPurchaseAnsPacketId,   BillingPurchaseAnsPacketHandler);
        
        UIFocusInfo.SetFocusInfo(BuyButton.EventListener, UIFocusKind.CASHSHOP_BUY_BUTTON, 0);
        UIFocusInfo.SetFocusInfo(BuyButton.EventListener, UIFocusKind.COINSHOP_BUY_BUTTON, 0);
        UIFocusInfo.SetFocusInfo(BuyButton.EventListener, UIFocusKind.GACHASHOP_BUY_BUTTON, 0);

        MinusCountListener.onClick = OnClickMinusCount;
        PlusCountListener.onClick = OnClickPlusCount;
        MaxCountListener.onClick = OnClickMaxCount;

        CancelListener.onClick = OnClickCancel;
        RevocationDetailListener.onClick = OnClickRevocationDetail;
    }

    /// <summary>
    /// Each enable redraws the whole page, so the display follows the current entry and the
    /// player's current discounts, free state and purchase counts.
    /// </summary>
    public override void OnPostEnable()
    {
        SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_04_POPUP, 1.0f, 0);
        UpdateUI();
    }

    /// <summary>
    /// Fills the sections in order: name, icon, mileage, highlight, cost, description, count,
    /// button. At most one highlight is shown: red or blue, or neither for any other effect type.
    /// </summary>
    void UpdateUI()
    {
        // 名前
        Name.text = mSaleData.String;

        // Icon
        Icon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(mSaleData.Icon);

        // 獲得品表記
        SetMileage(mSaleData);

        // 商品強調表記
        if (mSaleData.EffectType == SytaVia.UI_EffectType.RED)
        {
            EffectRed.SetActive(true);
            EffectBlue.SetActive(false);
            UITweenReset.Reset(EffectRed);
        }
        else if (mSaleData.EffectType == SytaVia.UI_EffectType.BLUE)
        {
            EffectRed.SetActive(false);
            EffectBlue.SetActive(true);
            UITweenReset.Reset(EffectBlue);
        }
        else
        {
            EffectRed.SetActive(false);
            EffectBlue.SetActive(false);
        }

        // 値段
        SetCost();

        // 説明文
        SetDesc();

        // 個数
        SetCount();

        //購入ボタン
        SetButton();
    }

    /// <summary>
    /// Places the info and button roots by shop type. Example: a coin entry with a description and
    /// ProvideMethod 2 gives 60 + 30 = 90 for the info root and -180 for the buttons.
    /// </summary>
    void SetPosition()
    {
        Vector3 infoRootPos = Vector3.up * 30;
        Vector3 buttonRootPos = Vector3.up * -160;

        if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
        {
            // With the revocation row shown, the cash layout keeps the defaults (30 / -160);
            // without it, both roots move (60 / -180).
            if (SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_REVOCATION_UI) == true)
            {
                infoRootPos = Vector3.up * 30;
                buttonRootPos = Vector3.up * -160;
            }
            else
            {
                infoRootPos = Vector3.up * 60;
                buttonRootPos = Vector3.up * -180;
            }
        }
        else
        {
            // Any non-cash entry is assumed to be a SaleCoinData here.
            var saleData = mSaleData as SytaVia.SaleCoinData;

            if (saleData.StringDesc.IsNullOrEmtpyOrZero())
            {
                infoRootPos = Vector3.up * 30;
                buttonRootPos = Vector3.up * -180;
            }
            else
            {
                infoRootPos = Vector3.up * 60;
                buttonRootPos = Vector3.up * -180;
            }

            if (saleData.ProvideMethod != 1)
            {
                // 説明文が1行追加される
                infoRootPos += Vector3.up * 30.0f;
            }
        }

        InfoRoot.localPosition = infoRootPos;
        ButtonRoot.localPosition = buttonRootPos;
    }

    /// <summary>
    /// Picks one of three cost displays. The free label appears only for a Coin-shop entry with
    /// ProvideMethod 1 that is free right now; otherwise a discounted coin cost, a cash price, or a
    /// full coin cost is shown.
    /// </summary>
    void SetCost()
    {
        if (Player.Instance.IsFreeShopItemNow(mSaleData) &&
            mSaleData.ShopType == SytaVia.ShopType.Coin &&
            mSaleData.ProvideMethod == 1)
        {
            CashCostRoot.SetActive(false);
            CoinCostRoot.SetActive(false);
            FreeCostRoot.SetActive(true);
        }
        else
        {
            FreeCostRoot.SetActive(false);

            // コインでの購入時で割引が発生しているなら表示を割引後の値に変更
            int discount = Player.Instance.GetShopItemDiscount(mSaleData);
            if (discount > 0 && mSaleData.ShopType == SytaVia.ShopType.Coin)
            {
                var saleData = mSaleData as SytaVia.SaleCoinData;
                int cost = Player.Instance.GetSaleCoinItemCost(saleData);
                // Integer math truncates the discount: cost 1500 at 20 gives 1500 - 300 = 1200,
                // and cost 99 at 10 gives 99 - 9 = 90. Max keeps the result from going below zero
                // when the discount is over 100.
                int discountedCost = Mathf.Max(cost - cost * discount / 100, 0);

                Item_Data costItemData = M2TableDB.Item.GetDataByID(saleData.CostItemId);

                // CashCostは表示off
                CashCostRoot.SetActive(false);
                CoinCostRoot.SetActive(true);
                CoinCostIcon.mainTexture = ResourceMgr.LoadTexture(costItemData.GetIconName(), false);
                CoinCost.text = string.Format("[b]{0:n0}[/b]", discountedCost);
            }
            else
            {
                // Reached when there is no discount or the shop is not Coin. A cash entry that has
                // a discount only logs an error and still shows its full price.
                if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
                {
                    if (discount > 0)
                    {
                        Debug.LogErrorFormat("Cashitem can't discount Id : {0}", mSaleData.Id);
                    }

                    var cashData = mSaleData as SytaVia.SaleCashData;
                    CashCostRoot.SetActive(true);
                    CoinCostRoot.SetActive(false);
                    CashCostCurrency.text = Player.Instance.GetCurrency();

                    // 現地の価格は表記上100で割った値を参照して表示する
                    // 例: USDの場合で$101.55だったら101.55でDB登録してある
                    float price = (float)cashData.Price / 100.0f;
                    // "#,0.##" groups thousands and drops trailing zeros, so a stored 12345678
                    // shows as 123,456.78 and 1000 shows as 10.
                    CashCost.text = string.Format("[b]{0:#,0.##}[/b]", price);
                }
                else
                {
                    // Covers every non-cash shop type without a Coin discount, showing the
                    // undiscounted cost from GetSaleCoinItemCost.
                    var coinData = mSaleData as SytaVia.SaleCoinData;

                    Item_Data costItemData = M2TableDB.Item.GetDataByID(coinData.CostItemId);
                
                    CashCostRoot.SetActive(false);
                    CoinCostRoot.SetActive(true);
                    CoinCostIcon.mainTexture = ResourceMgr.LoadTexture(costItemData.GetIconName(), false);
                    CoinCost.text = string.Format("[b]{0:n0}[/b]", Player.Instance.GetSaleCoinItemCost(coinData));
                }
            }
        }
    }

    /// <summary>
    /// Hides the mileage row first so a previous entry's text is cleared, then shows the base
    /// mileage when it is positive. On a first purchase, a MILEAGE function with a positive first
    /// sub-value replaces the text with the product. Example: mileage 50 with SubValue[0] 2 shows
    /// 100. When several such functions exist, the last one wins.
    /// </summary>
    void SetMileage(SytaVia.SaleDataBase data)
    {
        MileageRoot.SetActive(false);
        MileageLabel.text = string.Empty;

        if (data.Mileage > 0)
        {
            MileageRoot.SetActive(true);
            MileageLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_MILEAGE_FORMAT, data.Mileage);
        }

        if (!Player.Instance.IsFirstPurchase(data))
            return;

        for (int index = 0; index < data.Function.Count; ++index)
        {
            SytaVia.ShopFunctionType funtionType = data.Function[index].Function;
            int mileage = data.Mileage;

            // Because of short-circuiting, SubValue[0] is read only for MILEAGE functions on
            // entries with positive mileage.
            if (funtionType == SytaVia.ShopFunctionType.MILEAGE && mileage > 0 && data.Function[index].SubValue[0] > 0)
            {
                MileageLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_MILEAGE_FORMAT, mileage * data.Function[index].SubValue[0]);
            }
        }
    }

    /// <summary>
    /// Hides the title, small and large descriptions first so nothing from a previous entry stays
    /// visible. Cash entries get no description, only the revocation row. Coin entries build their
    /// text from the sale note, plus a title skill description for town sets.
    /// </summary>
    void SetDesc()
    {
        this.HonorTitle.SafeSetActive(false);
        this.Desc.SafeSetActive(false);
        this.BigDesc.SafeSetActive(false);

        if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
        {
            if (PatchConfig.IsApproval)
            {
                // T2第19.8.20版の審査中は強制で表示off.
                // 審査中は出金できない状態なのでリバートは表示しない
                RevocationRoot.SetActive(false);
            }
            else
            {
                // Outside approval, the revocation row follows the same SDK flag that SetPosition
                // uses for the cash layout.
                bool isEnable = SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_REVOCATION_UI);
                RevocationRoot.SetActive(isEnable);
            }
            // 説明欄の表記はない
        }
        else
        {
            // コインショップの説明
            var saleData = mSaleData as SytaVia.SaleCoinData;

            StringBuilder sb = new StringBuilder();
            if (!saleData.StringDesc.IsNullOrEmtpyOrZero())
            {
                // セール開催の説明
                sb.Append(saleData.StringDesc);
            }

            // A town set resolves reward item, then town set by name, then title item, then skill
            // from REWARD_BUFF_01. The large description is used for every town set, even one
            // without a title.
            if (saleData.UICategory == SytaVia.ShopCategoryType.TOWN_SET)
            {
                var itemData = M2TableDB.Item.GetDataByID(saleData.RewardId);
                var townSetData = M2TableDB.Town_Set.GetDataByNAME(itemData.TOWN_SET);
                if (!townSetData.HONOR_TITLE_ITEM.IsNullOrEmtpyOrZero())
                {
                    // 称号がある場合のみ
                    var titleData = M2TableDB.Item_Title.GetDataByNAME(townSetData.HONOR_TITLE_ITEM);
                    var skillData = M2TableDB.Skill.GetDataByNAME(titleData.REWARD_BUFF_01);

                    // Puts the skill text on its own line; when the sale note was empty, the text
                    // begins with an empty line.
                    sb.AppendLine();
                    sb.Append(global::GSkillHelper.GetSkillDesc((int)skillData.ID, 1, 1));

                    HonorTitle.SafeSetActive(true);
                    HonorTitleLabel.text = M2Util.OutputStringFormat(M2StrID.TOWN_SET_BUY_HONOR_TITLE, M2Util.OutputString(titleData.STRING, StringType.NORMAL));
                }
                
                BigDesc.SafeSetActive(true);
                BigDesc.text = sb.ToString();
            }
            else
            {
                Desc.SafeSetActive(true);
                Desc.text = sb.ToString();
            }

            // Coin entries never show the revocation row.
            RevocationRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses one of four count displays. Cash entries show none. AP-recovery items show a fixed
    /// remaining/max label. Other coin entries with ProvideMethod != 1 show the adjustable
    /// quantity, and the rest show nothing.
    /// </summary>
    void SetCount()
    {
        if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
        {
            FlexibleCountRoot.SetActive(false);
            this.FixedCountLabel.SafeSetActive(false);
        }
        else if (GShopHelper.IsApRecoveryShopItem(mSaleData))
        {
            FlexibleCountRoot.SetActive(false);

            this.FixedCountLabel.SafeSetActive(true);

            int remainCount = GShopHelper.GetPurchasableMaxCount(mSaleData);
            int maxCount = Player.Instance.GetPurchaseMaxCount(mSaleData);

            bool hasVipEffect = VipSystem.Instance.HasVipPower(SytaVia.VIPPowerType.RECOVERY_AP);
            // The VIP wording is chosen only when the RECOVERY_AP VIP power is active; both
            // formats take the same remaining and max values.
            if (hasVipEffect)
            {
                // AP回復でVIP効果がある場合にカウントアップの文言を追加
                FixedCountLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_BUY_SHOP_ITEM_REMAIN_BUY_COUNT_INCREASE_FORMAT, remainCount, maxCount);
            }
            else
            {
                FixedCountLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_BUY_SHOP_ITEM_REMAIN_BUY_COUNT_FORMAT, remainCount, maxCount);
            }
        }
        else if (mSaleData.ProvideMethod != 1)
        {
            FixedCountLabel.SafeSetActive(false);

            FlexibleCountRoot.SetActive(true);
            // Shows the chosen count against GShopHelper's purchasable max, the same cap the Plus
            // and Max buttons use.
            FlexibleCountLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_BUY_SHOP_ITEM_BUY_COUNT_FORMAT, mBuyCount, GShopHelper.GetPurchasableMaxCount(mSaleData));
        }
        else
        {
            FlexibleCountRoot.SetActive(false);

            FixedCountLabel.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Cash entries and ProvideMethod 1 coin entries get a plain Buy label. Other coin entries also
    /// show the total cost of the chosen quantity in the cost item's category. That total is built
    /// from CostAmount, while SetCost shows GetSaleCoinItemCost.
    /// </summary>
    void SetButton()
    {
        if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
        {
            BuyButton.Init(UIGoodsPointButton.LabelType.SINGLELABEL);
            BuyButton.SetLabel(M2Util.OutputString(M2StrID.COMMON_TEXT_BUY, StringType.UI));
        }
        else
        {
            var saleData = mSaleData as SytaVia.SaleCoinData;
            if (saleData.ProvideMethod != 1)
            {
                Item_Data costItemData = M2TableDB.Item.GetDataByNAME(saleData.CostItem);
                var costItemCategory = M2EnumHelper.ToEnumFast<SytaVia.ItemCategory>(costItemData.CATEGORY, SytaVia.ItemCategory.NONE);

                // サーバー値
                int cost = saleData.CostAmount;

                // サーバーにて他の割引効果が付与されているか. 単位は0 ~ 100
                int discountPercent = Player.Instance.GetShopItemDiscount(saleData);

                // Same truncating discount as SetCost. Example: CostAmount 200 at 25 percent gives
                // 200 - 50 = 150.
                int discountCost = Mathf.Max(cost - cost * discountPercent / 100, 0);
                // サーバーが計算する商品値段は、 割合割引 * 購入個数 である.
                // 上限購入1個の場合は、 1個 * 1回 だから個数処理で間違えることはないが、
                // 2個以上の購入ボタンではname equalを引っ掛けた処理分岐が必要
                int displayBuyCount = mBuyCount;
                bool isFreeCost = Player.Instance.IsFreeShopItemNow(saleData);
                if (isFreeCost == true)
                {
                    // While the item is free, one unit costs nothing. Example: 3 units at 150 each
                    // show 150 × 2 = 300.
                    displayBuyCount = displayBuyCount - 1;
                }

                BuyButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
                BuyButton.SetLabel(M2Util.OutputString(M2StrID.COMMON_TEXT_BUY, StringType.UI));
                // The fourth argument marks the value as discounted whenever a discount percent
                // applies.
                BuyButton.SetValue(costItemCategory, discountCost * displayBuyCount, true, (discountPercent > 0), true);
            }
            else
            {
                BuyButton.Init(UIGoodsPointButton.LabelType.SINGLELABEL);
                BuyButton.SetLabel(M2Util.OutputString(M2StrID.COMMON_TEXT_BUY, StringType.UI));
            }
        }

        // Rebound on every redraw; this is the only place the buy click is set.
        BuyButton.SetOnClickEventListener(OnClickBuy);
    }

    /// <summary>
    /// Lowers the count with a floor of 1, and redraws the count and button only when the value
    /// changes.
    /// </summary>
    void OnClickMinusCount(GameObject obj)
    {
        int newBuyCount = mBuyCount - 1;
        const int Min = 1;
        if (newBuyCount < Min)
        {
            newBuyCount = Min;
        }

        if (newBuyCount != mBuyCount)
        {
            mBuyCount = newBuyCount;

            SetCount();
            SetButton();
        }
    }

    /// <summary>
    /// Raises the count with a cap of the purchasable max. If that cap has fallen below the current
    /// count, the count drops to the cap.
    /// </summary>
    void OnClickPlusCount(GameObject obj)
    {
        int newBuyCount = mBuyCount + 1;
        int purchasableMaxCount = GShopHelper.GetPurchasableMaxCount(mSaleData);
        if (newBuyCount > purchasableMaxCount)
        {
            newBuyCount = purchasableMaxCount;
        }

        if (newBuyCount != mBuyCount)
        {
            mBuyCount = newBuyCount;

            SetCount();
            SetButton();
        }
    }

    /// <summary>
    /// Jumps straight to the purchasable max, which is not floored at 1 here.
    /// </summary>
    void OnClickMaxCount(GameObject obj)
    {
        int newBuyCount = GShopHelper.GetPurchasableMaxCount(mSaleData);

        if (newBuyCount != mBuyCount)
        {
            mBuyCount = newBuyCount;

            SetCount();
            SetButton();
        }
    }

    /// <summary>
    /// Remaining purchases are the player's max minus the purchased count, capped by the coin-shop
    /// limit. Example: max 10, purchased 3, limit 5 gives 5.
    /// </summary>
    int GetPurchasableMaxCount()
    {
        int remain = Player.Instance.GetPurchaseMaxCount(mSaleData) - Player.Instance.GetPurchasedCount(mSaleData);
        return Mathf.Min(remain, (int)M2SharedConfig.Instance.MAX_COINSHOP_PURCHASE_COUNT);
    }

    /// <summary>
    /// Returns false, after showing a dialog that points to the ChargeCoin category, only for an
    /// AP-recovery item with no purchases left while the player is below max VIP level. In every
    /// other case it returns true, so at max VIP level the request still goes to the server.
    /// </summary>
    bool CheckApRecoveryShopItemWithDialog()
    {
        // AP回復系のアイテムの時にのみVIPのパワーをチェックする
        if (!GShopHelper.IsApRecoveryShopItem(mSaleData))
        {
            return true;
        }

        if (GShopHelper.GetPurchasableMaxCount(mSaleData) > 0)
        {
            return true;
        }

        if (Player.Instance.IsMaxVipLevel == false)
        {
            // 最大レベルでは無い時にVIP関連のダイアログを表示する.
            GUIHelper.CreateGoodsNotEnoughDialog(M2StrID.VIP_SYSTEM_OVER_PURCHASE_MAX_COUNT_FOR_RECOVERY_AP, SytaVia.ShopCategoryType.ChargeCoin)
                .SetPriority(PriorityType.REALTIME_PRIORITY)
                .Show();
            return false;
        }
        return true;
    }

    void OnClickCancel(GameObject obj)
    {
        // Closes this popup without sending anything.
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
    }

    /// <summary>
    /// Cash entries send only a count check with the current cash table sequence; the page closes
    /// when the answer arrives. Coin entries must pass the AP check and the goods check before a
    /// buy request is sent.
    /// </summary>
    void OnClickBuy(GameObject obj)
    {
        if (mSaleData.ShopType == SytaVia.ShopType.CashShop)
        {
            var packet = new M2Share.Packet.CGPacket.CGCheckCashItemCountReqPacket();

            packet.SequenceNumber = TableDataMgr.Instance.GetCurrentSequence(InfoTableType.CASH);
            packet.Id = mSaleData.Id;
            packet.ShopType = mSaleData.ShopType;
            
            M2Network.GGameServer.Instance.Send(packet);
        }
        else
        {
            // コインショップにてAP回復のショップ商品を購入する場合、
            // 一回の購入で消費する何かにダイアログが吸われそう.
            if (CheckApRecoveryShopItemWithDialog() == false)
            {
                return;
            }

            var saleData = mSaleData as SytaVia.SaleCoinData;
            int cost = saleData.CostAmount;
            int discountPercent = Player.Instance.GetShopItemDiscount(mSaleData);
            // Recomputes the same total that SetButton shows, so the goods check matches the
            // displayed cost.
            int discountCost = Mathf.Max(cost - cost * discountPercent / 100, 0);
            int displayBuyCount = mBuyCount;
            bool isFreeCost = Player.Instance.IsFreeShopItemNow(mSaleData);
            if (isFreeCost == true)
            {
                displayBuyCount = displayBuyCount - 1;
            }

            var info = new ValueInfo(saleData.CostItem, discountCost * displayBuyCount);
            // When this check fails, no packet is sent and the page stays open.
            if (Player.Instance.CheckGoodsWithDialog(info))
            {
                bool hasRecoveryConstFunction = Player.Instance.HasShopFunction(mSaleData, SytaVia.ShopFunctionType.RECOVERY_AP);
                if (hasRecoveryConstFunction)
                {
                    // TopBarのAP消費と回復エフェクトの更新が同じフレームに来てしまいダブルエフェクトが発生するから、
                    // このコードに飛ぶフレームだけトップバーの挙動を合わせる.
                    M2.UI.ReserveTopBarApEffect(Player.Instance.MaxAp);
                }

                var packet = new M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket();
                packet.SequenceNumber = TableDataMgr.Instance.GetCurrentSequence(InfoTableType.COIN);
                // Sends the full chosen count, not the free-adjusted count used for the cost
                // check.
                packet.Count = mBuyCount; // Serverはバカ正直に受け取ってレスポンスだけ金額の可変個数として戻すから気をつけるように！
                packet.ProductId = mSaleData.Id;
                packet.ProductKey = mSaleData.ProductKey;

                M2Network.GGameServer.Instance.Send(packet);
            }
        }
    }

    void OnClickRevocationDetail(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Revocation);
    }

    #region Server IO
    /// <summary>
    /// Closes the page on any answer; the packet is not inspected.
    /// </summary>
    void CheckCashItemCountAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
    }

    /// <summary>
    /// Closes the page on any buy answer, whether it reports success or failure.
    /// </summary>
    void BuyCoinItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
    }

    void BillingPurchaseAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var ansPacket = recvedPacket as M2Share.Packet.CGPacket.GCBillingPurchaseAnsPacket;
        // Only a successful billing answer closes the page; on any other error code the popup
        // stays open.
        if (SytaVia.ContentsErrorCode.SUCCESS == ansPacket.ErrorCode)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_BuyShopItem);
        }
    }
    #endregion // Server IO
}
