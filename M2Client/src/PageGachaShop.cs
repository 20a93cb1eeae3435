/*
 * Runs the gacha shop page, which has a hero tab and an equipment tab. It scans the coin sale
 * table into four slots per tab, keyed by SortIndex, and draws the current tab's slots into two
 * purchase bundles plus a lucky-point progress bar. The field Type is the shared state. It is set
 * from page data or by a tab click, and UpdateUI, UpdateLuckyPoint and the click handlers all
 * branch on it. CheckSequence refreshes the info tables, and its callback re-collects the slots
 * and redraws. Server answers trigger a redraw, and a VIP level-up or a successful purchase also
 * triggers a re-collect.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;

public class PageGachaShop : PageView
{
    #region UnityComponent

    /// <summary>
    /// Each label i is filled with OBJECT_BONUS_POINT_VALUE_[i] in UpdateLuckyPoint, so the bonus
    /// row needs at least as many values as this array has labels.
    /// </summary>
    public UILabel[] LuckyRewardPoint = new UILabel[2];

    public UIEventListener IllustrantionsListener;

    public UIGachaShopBundleData RubitGachaBundleData;

    public UIGachaShopBundleData MagicStoneGachaBundleData;

    public UILabel ErrorLabel;

    public UISlider LuckyPointSlider;
    public UILabel LuckyPointCount;

    public UISimpleTab HeroTab;
    public UISimpleTab EquipmentTab;

    public UIIndicator HeroTabIndicator;
    public UIIndicator EquipmentTabIndicator;

    public UIAccumulateReward[] AccumulateRewards = new UIAccumulateReward[2];
    #endregion

    /// <summary>
    /// Every branch in this class compares Type only against GachaHero or GachaEquipment, so any
    /// other category is drawn as the equipment tab.
    /// </summary>
    public ShopCategoryType Type;

    private PageData mPageData;

    /// <summary>
    /// Slot index is SortIndex - 1, so SortIndex values 1 to 4 are accepted. Slots 0 and 1 feed the
    /// Rubit bundle and slots 2 and 3 feed the magic stone bundle.
    /// </summary>
    private SytaVia.SaleDataBase[] HeroDatas = new SytaVia.SaleDataBase[4];
    private SytaVia.SaleDataBase[] EquipmentDatas = new SytaVia.SaleDataBase[4];

    public class PageData : PageBaseData
    {
        public ShopCategoryType Type;
        public int TargetIndex;
        public System.Action OnDisableDelegate;

        public PageData(ShopCategoryType type, int targetIndex = 0, System.Action onDisableDeleagate = null) : base(UIPageKind.Page_GachaShop)
        {
            this.Type = type;
            this.TargetIndex = targetIndex;
            this.OnDisableDelegate = onDisableDeleagate;
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_GachaShop;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // If the page data is missing or of another class, the hero tab is used and mPageData
        // stays null, so OnPostDisable has no callback to run.
        mPageData = (pageData as PageData);

        if (mPageData == null)
        { 
            Type = ShopCategoryType.GachaHero;
            return; 
        }

        Type = mPageData.Type;
    }

    public override void OnPostEnable()
    {
        // Slots are filled from the tables already loaded so the tab can draw at once.
        // CheckSequence then redraws again after the tables are refreshed.
        UpdateShopItemDic();

        OnChangeTab();

        CheckSequence();
    }

    public override void OnPostDisable()
    {
        // An exception from the caller's delegate or from the accumulate call is logged here
        // instead of leaving the disable path.
        try
        {
            if(mPageData != null && 
                mPageData.OnDisableDelegate != null)
            {
                mPageData.OnDisableDelegate();
            }

            // Runs on every disable, after the delegate, whether or not page data was given.
            Player.Instance.OpenShopCondAccumulate();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReadMailTabAllAnsPacketId, ReadMailTabAllAnsPacketHandler);
       
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ExchangeShopBonusPointAnsPacketId, ExchangeShopBonusPointAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReadMailAnsPacketId, ReadMailAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_BuyCoinItemAnsPacketId, BuyCoinItemAnsPacketHandler);

        UIFocusInfo.SetFocusInfo(HeroTab.EventListener, UIFocusKind.GACHASHOP_NPC_TAB_BUTTON);
        UIFocusInfo.SetFocusInfo(EquipmentTab.EventListener, UIFocusKind.GACHASHOP_ITEM_TAB_BUTTON);
        UIFocusInfo.SetFocusInfo(IllustrantionsListener, UIFocusKind.GACHASHOP_ILLUSRATIONS_BUTTON);
        
        IllustrantionsListener.onClick = OnClickIllustrantions;
        HeroTab.EventListener.onClick = OnClickHeroGacha;
        EquipmentTab.EventListener.onClick = OnClickEquipmentGacha;
        ErrorLabel.SafeSetActive(false);

        // The glow on the magic stone single-buy button is shown only while CheckFreeGachaFx
        // reports a free gacha for the current tab.
        UIButtonFx.SetButtonFrontFx(MagicStoneGachaBundleData.Buy.BuyListener.gameObject, "UI_EFFECT@BUTTON_GLOW_19");
        UIButtonFx.ConditionDelegate condition = new UIButtonFx.ConditionDelegate(CheckFreeGachaFx);
        UIButtonFx.SetButtonFxCondition(MagicStoneGachaBundleData.Buy.BuyListener.gameObject, condition);
    }

    void ClearArray(SytaVia.SaleDataBase[] datas)
    {
        // Nulls every slot but keeps the array length, so the same four-slot arrays are reused on
        // each rebuild.
        for (int i = 0; i < datas.Length; ++i)
        {
            if(datas[i] != null)
            {
                datas[i] = null;
            }
        }
    }

    /// <summary>
    /// Returns Value[0] of the first GACHA_VIP_LIMIT_LEVEL function entry, or 0 when the entry has
    /// none, so an unlimited entry ranks lowest.
    /// </summary>
    int GetGachaVIPLimitLevel(SytaVia.SaleDataBase targetData)
    {
        for(int i = 0; i < targetData.Function.Count; ++i)
        {
            if(targetData.Function[i].Function == ShopFunctionType.GACHA_VIP_LIMIT_LEVEL)
            {
                return targetData.Function[i].Value[0];
            }
        }

        return 0;
    }

    /// <summary>
    /// A slot keeps the entry with the strictly highest VIP limit level, so on a tie the first
    /// entry in enumeration order stays. Example: a slot holds a level 0 entry; a level 3 entry
    /// replaces it, and a later level 3 entry does not. Indices outside 0 to 3 are dropped.
    /// </summary>
    void AddHeroArray(int index, SytaVia.SaleDataBase data)
    {
        if(index < 0 || index > 3)
        {
            return;
        }

        if(HeroDatas[index] == null ||  
            GetGachaVIPLimitLevel(HeroDatas[index]) < GetGachaVIPLimitLevel(data))
        {
            HeroDatas[index] = data;
        }
    }

    /// <summary>
    /// Same selection rule as AddHeroArray, applied to the equipment slots.
    /// </summary>
    void AddEquipmentArray(int index, SytaVia.SaleDataBase data)
    {
        if (index < 0 || index > 3)
        {
            return;
        }

        if (EquipmentDatas[index] == null ||
            GetGachaVIPLimitLevel(EquipmentDatas[index]) < GetGachaVIPLimitLevel(data))
        {
            EquipmentDatas[index] = data;
        }
    }

    void UpdateShopItemDic()
    {
        // The slots are cleared first so entries that no longer pass the filter below do not stay
        // from the last scan.
        ClearArray(HeroDatas);
        ClearArray(EquipmentDatas);

        var table = TableDataMgr.Instance.SaleCoinTable;
        var enumrator = table.GetEnumerator();
        while(enumrator.MoveNext())
        {
            SytaVia.SaleCoinData data = enumrator.Current.Value;
            // An entry is kept only if the player check for the coin shop passes and its category
            // is a gacha category. Other gacha categories pass this check but are not placed in
            // any slot.
            if(Player.Instance.IsCorrectShopData(ShopType.CoinShop, data) &&
                GShopHelper.IsGachaShopData(data.UICategory) == true)
            {
                if (data.UICategory == ShopCategoryType.GachaHero)
                {
                    AddHeroArray(data.SortIndex - 1, data);
                }
                else if (data.UICategory == ShopCategoryType.GachaEquipment)
                {
                    AddEquipmentArray(data.SortIndex - 1, data);
                }
            }
        }

    }

    void CheckSequence()
    {
        // Drawing waits until the info tables finish updating. The callback re-collects the slots
        // because the tables may have changed.
        TableDataMgr.Instance.UpdateAllInfoTable(() =>
        {
            UpdateShopItemDic();
            UpdateUI();
        });
    }

    /// <summary>
    /// Hides both bundles and strips focus info from all four buy buttons, so the tab drawn next
    /// can assign its own focus kinds. The indicator for each tab reflects that tab's free status,
    /// not only the current tab's.
    /// </summary>
    void ResetUI()
    {
        LuckyPointCount.text = string.Empty;

        for (int i = 0; i < LuckyRewardPoint.Length; ++i)
        {
            LuckyRewardPoint[i].text = string.Empty;
        }

        RubitGachaBundleData.SafeSetActive(false);
        MagicStoneGachaBundleData.SafeSetActive(false);

        UIFocusInfo.RemoveAllFocusInfo(RubitGachaBundleData.Buy.BuyListener.gameObject);
        UIFocusInfo.RemoveAllFocusInfo(RubitGachaBundleData.MultiBuy.BuyListener.gameObject);
        UIFocusInfo.RemoveAllFocusInfo(MagicStoneGachaBundleData.Buy.BuyListener.gameObject);
        UIFocusInfo.RemoveAllFocusInfo(MagicStoneGachaBundleData.MultiBuy.BuyListener.gameObject);

        HeroTabIndicator.SafeSetActive(IndicatorMgr.Instance.IsShopFreeEnable(ShopCategoryType.GachaHero));
        EquipmentTabIndicator.SafeSetActive(IndicatorMgr.Instance.IsShopFreeEnable(ShopCategoryType.GachaEquipment));
    }

    void UpdateUI()
    {
        ResetUI();
        
        if(Type == ShopCategoryType.GachaHero)
        {
            SetHeroPage();
        }
        else
        {
            SetEquipment();
        }

        UpdateLuckyPoint();
    }

    void SetHeroPage()
    {
        // If any of the four slots is empty, both bundles are reset and the error label is shown.
        // The bundles stay hidden from ResetUI.
        for (int i = 0; i < HeroDatas.Length; ++i)
        {
            if (HeroDatas[i] == null)
            {
                RubitGachaBundleData.ResetData();
                MagicStoneGachaBundleData.ResetData();
                ErrorLabel.SafeSetActive(true);
                return;
            }
        }

        ErrorLabel.SafeSetActive(false);

        // Focus indices 1 to 4 follow button order: Rubit single, Rubit multi, magic stone single,
        // magic stone multi.
        UIFocusInfo.SetFocusInfo(RubitGachaBundleData.Buy.BuyListener, UIFocusKind.GACHASHOP_NPC_BUY_BUTTON, 1);
        UIFocusInfo.SetFocusInfo(RubitGachaBundleData.MultiBuy.BuyListener, UIFocusKind.GACHASHOP_NPC_BUY_BUTTON, 2);
        UIFocusInfo.SetFocusInfo(MagicStoneGachaBundleData.Buy.BuyListener, UIFocusKind.GACHASHOP_NPC_BUY_BUTTON, 3);
        UIFocusInfo.SetFocusInfo(MagicStoneGachaBundleData.MultiBuy.BuyListener, UIFocusKind.GACHASHOP_NPC_BUY_BUTTON, 4);

        RubitGachaBundleData.SafeSetActive(true);
        MagicStoneGachaBundleData.SafeSetActive(true);

        RubitGachaBundleData.SetData(HeroDatas[0], HeroDatas[1]);
        MagicStoneGachaBundleData.SetData(HeroDatas[2], HeroDatas[3]);
    }

    void SetEquipment()
    {
        for (int i = 0; i < EquipmentDatas.Length; ++i)
        {
            if (EquipmentDatas[i] == null)
            {
                RubitGachaBundleData.ResetData();
                MagicStoneGachaBundleData.ResetData();
                ErrorLabel.SafeSetActive(true);
                return;
            }
        }

        ErrorLabel.SafeSetActive(false);

        UIFocusInfo.SetFocusInfo(RubitGachaBundleData.Buy.BuyListener, UIFocusKind.GACHASHOP_ITEM_BUY_BUTTON, 1);
        UIFocusInfo.SetFocusInfo(RubitGachaBundleData.MultiBuy.BuyListener, UIFocusKind.GACHASHOP_ITEM_BUY_BUTTON, 2);
        UIFocusInfo.SetFocusInfo(MagicStoneGachaBundleData.Buy.BuyListener, UIFocusKind.GACHASHOP_ITEM_BUY_BUTTON, 3);
        UIFocusInfo.SetFocusInfo(MagicStoneGachaBundleData.MultiBuy.BuyListener, UIFocusKind.GACHASHOP_ITEM_BUY_BUTTON, 4);

        RubitGachaBundleData.SafeSetActive(true);
        MagicStoneGachaBundleData.SafeSetActive(true);

        RubitGachaBundleData.SetData(EquipmentDatas[0], EquipmentDatas[1]);
        MagicStoneGachaBundleData.SetData(EquipmentDatas[2], EquipmentDatas[3]);
    }

    /// <summary>
    /// The hero tab reads Shop_Bonus ID 2 and the equipment tab reads ID 1. The point item is
    /// looked up by name and the player's count of it is the current value. The target is the last
    /// entry of OBJECT_BONUS_POINT_VALUE_. Example: values {50, 100} with 30 points gives labels 50
    /// and 100, the text 30 / 100, and a slider value of 0.3.
    /// </summary>
    void UpdateLuckyPoint()
    {
        int currentpoint;
        int target = 0;
        float percent = 0.0f;
        Shop_Bonus_Data bonusData = null;
        if (Type == ShopCategoryType.GachaHero)
        {
            bonusData = M2TableDB.Shop_Bonus.GetDataByID(2);
        }
        else
        {
            bonusData = M2TableDB.Shop_Bonus.GetDataByID(1);
        }
        var aPointItem_Data = M2TableDB.Item.GetDataByNAME(bonusData.OBJECT_BONUS_POINT);
        currentpoint = Player.Instance.GetAsset((int)aPointItem_Data.ID);
        target = (int)bonusData.OBJECT_BONUS_POINT_VALUE_[bonusData.OBJECT_BONUS_POINT_VALUE_.Length - 1];

        for(int i = 0; i < LuckyRewardPoint.Length; ++i)
        {
            LuckyRewardPoint[i].text = string.Format("{0}",
            bonusData.OBJECT_BONUS_POINT_VALUE_[i]);
        }

        UpdateAccumulate(bonusData, (int)aPointItem_Data.ID);

        LuckyPointCount.text =
            M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_FOWARD_SLASH_PROGRESS,
                                        currentpoint, target);

        percent = (float)currentpoint / target;
        LuckyPointSlider.value = percent;
    }

    void UpdateAccumulate(Shop_Bonus_Data data, int itemTableId)
    {
        for(int i = 0; i < AccumulateRewards.Length; ++i)
        {
            // Each accumulate widget gets the bonus row, the point item ID, its own index and its
            // own local position, and its arrow starts hidden.
            GachaAccumulateData accumulateData = new GachaAccumulateData(data, itemTableId, i, AccumulateRewards[i].transform.localPosition);
            AccumulateRewards[i].SetData(accumulateData);
            AccumulateRewards[i].Arrow.SafeSetActive(false);
        }
    }

    /// <summary>
    /// Sets the tab toggles to match Type and redraws. The slots are not re-collected here, because
    /// both categories were already scanned.
    /// </summary>
    void OnChangeTab()
    {
        if(Type == ShopCategoryType.GachaHero)
        {
            HeroTab.Value = true;
            EquipmentTab.Value = false;
        }
        else
        {
            HeroTab.Value = false;
            EquipmentTab.Value = true;
        }

        UpdateUI();
    }

    /// <summary>
    /// Opens the illustrations page as an additive page on its look tab, with the character or
    /// equipment type chosen to match the current tab.
    /// </summary>
    void OnClickIllustrantions(GameObject obj)
    {
        int type;
        if (Type == ShopCategoryType.GachaHero)
        {
            type = (int)IllustrationType.Character;
        }
        else
        {
            type = (int)IllustrationType.Equipment;
        }

        PageIllustrations.IllustrationData data =
            new PageIllustrations.IllustrationData((IllustrationType)type, 0, PageIllustrations.TabType.LOOK_TAB);
        M2.UI.PushAdditivePage(UIPageKind.Page_Illustrations, data);
    }

    void OnClickHeroGacha(GameObject obj)
    {
        // Clicking the tab that is already active does nothing, which avoids a needless redraw.
        if(Type == ShopCategoryType.GachaHero)
        {
            return;
        }

        Type = ShopCategoryType.GachaHero;
        OnChangeTab();
    }

    void OnClickEquipmentGacha(GameObject obj)
    {
        if (Type == ShopCategoryType.GachaEquipment)
        {
            return;
        }

        Type = ShopCategoryType.GachaEquipment;
        OnChangeTab();
    }

    /// <summary>
    /// Condition delegate for the glow set in Awake. It is checked against whatever Type is at the
    /// time of the check.
    /// </summary>
    public bool CheckFreeGachaFx()
    {
        if(IndicatorMgr.Instance.IsShopFreeEnable(this.Type) == true)
        {
            return true;
        }

        return false;
    }
    #region packetHandler

    /// <summary>
    /// A successful exchange only redraws; the slot arrays are kept as they are.
    /// </summary>
    void ExchangeShopBonusPointAnsPacketHandler(PacketBase recvedPacket)
    {
        GCExchangeShopBonusPointAnsPacket packet = recvedPacket as GCExchangeShopBonusPointAnsPacket;

        if(packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI();
        }
    }

    void ReadMailAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReadMailAnsPacket packet = recvedPacket as GCReadMailAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI();
        }
    }

    void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        // Only a level-up matters here. It re-collects the slots before redrawing, because the
        // scan and the VIP-limit selection run again.
        GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

        if(!packet.IsLevelup)
        {
            return;
        }

        UpdateShopItemDic();
        UpdateUI();
    }

    void BuyCoinItemAnsPacketHandler(PacketBase recvedPacket)
    {
        // On success the payment indicator is queued for update, the slots are re-collected and
        // the page is redrawn. On CAN_NOT_BUY_SHOPITEM the tables are refreshed through
        // CheckSequence, which rebuilds afterwards. Any other error code is ignored here.
        var packet = recvedPacket as GCBuyCoinItemAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
            UpdateShopItemDic();
            UpdateUI();
            return;
        }
        else if (packet.ErrorCode == ContentsErrorCode.CAN_NOT_BUY_SHOPITEM)
            //상품 데이터가 틀림
        {
            CheckSequence();
        }
    }

    void ReadMailTabAllAnsPacketHandler(PacketBase recvedPacket)
    {
        // A successful read of all mail in a tab redraws the page without re-collecting the slots.
        var packet = recvedPacket as GCReadMailTabAllAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI();
        }
    }
    #endregion
}
