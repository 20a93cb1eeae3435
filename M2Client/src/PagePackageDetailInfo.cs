/*
 * Builds the list of rewards shown for one sale package and displays it in a recycling list page.
 * SetPageData turns the package's mileage, its fixed reward items and each recognized shop
 * function entry into PackageDetailInfo rows, in that order, and stores them in InfoList.
 * OnPostEnable then refreshes the list. Conditional rows carry a condition value taken from
 * SubValue, while level-based rows also keep their array position in ConditionIndex and may show a
 * receive button. When the server answers a conditional-reward request without error, the list is
 * refreshed in place rather than repositioned.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;

public class PagePackageDetailInfo : PageViewWithPageWindow
{
    /// <summary>
    /// Page argument carrying the package to describe and whether level-based reward rows may show
    /// a receive button.
    /// </summary>
    public class PageData : PageBaseData
    {
        public SalePackageDataBase PackageData;
        public bool ShowReceiveButton;

        public PageData(SalePackageDataBase packageData,bool showReceiveButton) : base(UIPageKind.Page_PackageDetailInfo)
        {
            PackageData = packageData;
            ShowReceiveButton = showReceiveButton;
        }
    }

    public UIRecyclingContent	 RecyclingContent;
    public UIEventListener		 ConfirmListener;

    /// <summary>
    /// Product key of the package last passed to SetPageData, and only set there.
    /// </summary>
    public int ProductKey { get; private set; }
    /// <summary>
    /// Rows built by SetPageData; each call replaces the whole list rather than appending to it.
    /// </summary>
    public List<PackageDetailInfo> InfoList = new List<PackageDetailInfo>();

    /// <summary>
    /// Tells what releases a row's reward; the values after Instant follow declaration order, so
    /// PurchaseCount is 1 and PurchaseBonusByCount is 5.
    /// </summary>
    public enum PackageRewardType
    {
        Instant = 0,
        PurchaseCount,					// 패키지를 구매한 후 일정 횟수가 지나면 자동으로 지급
        PurchaseCountLoop,				// 패키지를 구매한 후 일정 횟수가 지나면 다시 횟수를 초기화 하여 일정 횟수 마다 반복 지급
        PcLevel,						// 페르소나 일정 레벨 도달 시 수령
        TownLevel,						// 마을 레벨 일정 레벨 도달 시 수령
        PurchaseBonusByCount,			// 패키지 구매 수량에 따라서 배율 을 증가. 한정600개 구매시 1.2배 지급
    }

    /// <summary>
    /// One displayed reward row. ConditionValue and ConditionIndex stay 0 for Instant rows, and
    /// ConditionIndex is only set for PcLevel and TownLevel rows.
    /// </summary>
    public class PackageDetailInfo
    {
        public Item_Data ItemTableData;
        public int		 Count;
        public PackageRewardType RewardType;
        public int		 ConditionValue;
        public int		 ConditionIndex;
        public bool		 ShowReceiveButton;
    }

    private void Awake()
    {
        // Registers the answer handler for conditional reward requests against this component.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_PackageItemCondRewardAnsPacketId, PackageItemCondRewardAnsPacketHandler);

        // The confirm button closes the page through the same handler as the close callback.
        ConfirmListener.onClick = OnClickClose;
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PackageDetailInfo;
    }

    public override void SetPageData(PageBaseData pageData)
    {
        // Cast with as: a PageBaseData of another type gives null here, and the next line then
        // throws.
        PageData data = pageData as PageData;
        SalePackageDataBase packageData = data.PackageData;

        ProductKey = packageData.ProductKey;

        // Rows are collected in a local list and assigned at the end, so InfoList keeps the
        // previous rows until the whole build has finished.
        List<PackageDetailInfo> infoList = new List<PackageDetailInfo>();

        // Mileage becomes the first row, using the first item table entry of the mileage category;
        // zero or negative mileage adds no row.
        if (packageData.Mileage > 0)
        {
            PackageDetailInfo info = new PackageDetailInfo();
            info.ItemTableData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.MILEAGE);
            info.Count = packageData.Mileage;
            info.RewardType = PackageRewardType.Instant;

            infoList.Add(info);
        }

        // Each fixed reward item becomes an Instant row, with its item data looked up by the item
        // name in RewardItemId.
        for (int i = 0; i < packageData.RewardItem.Length; i++)
        {
            SytaVia.RewardItemData rewardItem = packageData.RewardItem[i];

            string strIndex = rewardItem.RewardItemId;
            PackageDetailInfo info = new PackageDetailInfo();
            info.ItemTableData = M2TableDB.Item.GetDataByNAME(strIndex);
            info.Count = rewardItem.RewardAmount;
            info.RewardType = PackageRewardType.Instant;

            infoList.Add(info);
        }

        // Each function entry holds parallel arrays indexed by j: StrValue gives item names, Value
        // gives counts and SubValue gives condition values. Function types that the switch does
        // not list add no rows.
        for (int i = 0; i < packageData.Function.Count; i++)
        {
            ShopFunctionType shopFunction = packageData.Function[i].Function;

            switch (shopFunction)
            {
                case ShopFunctionType.BUY_COUNT_COMPENSATE:
                    {
                        // Loops over StrValue length, so Value and SubValue must be at least as
                        // long.
                        for (int j = 0; j < packageData.Function[i].StrValue.Length; j++)
                        {
                            string strIndex = packageData.Function[i].StrValue[j];
                            // Empty or zero item names are skipped, but j still advances, so Value
                            // and SubValue stay aligned with StrValue. Example: StrValue
                            // {"A","0","B"} yields rows from indices 0 and 2.
                            if (strIndex.IsNullOrEmtpyOrZero() == true)
                                continue;

                            PackageDetailInfo info = new PackageDetailInfo();
                            info.ItemTableData = M2TableDB.Item.GetDataByNAME(strIndex);
                            info.Count = packageData.Function[i].Value[j];
                            info.RewardType = PackageRewardType.PurchaseCount;
                            info.ConditionValue = packageData.Function[i].SubValue[j];
                            // Purchase-count rows never show a receive button, whatever the page
                            // data says.
                            info.ShowReceiveButton = false;

                            infoList.Add(info);
                        }
                    }
                    break;
                case ShopFunctionType.LOOP_BUY_COMPENSATE:
                    {
                        for (int j = 0; j < packageData.Function[i].StrValue.Length; j++)
                        {
                            string strIndex = packageData.Function[i].StrValue[j];
                            if (strIndex.IsNullOrEmtpyOrZero() == true)
                                continue;

                            PackageDetailInfo info = new PackageDetailInfo();
                            info.ItemTableData = M2TableDB.Item.GetDataByNAME(strIndex);
                            info.Count = packageData.Function[i].Value[j];
                            info.RewardType = PackageRewardType.PurchaseCountLoop;
                            info.ConditionValue = packageData.Function[i].SubValue[j];
                            info.ShowReceiveButton = false;

                            infoList.Add(info);
                        }
                    }
                    break;
                case ShopFunctionType.COMPENSATE_QUANTITY_BONUS_RATE:
                    {
                        for (int j = 0; j < packageData.Function[i].StrValue.Length; j++)
                        {
                            string strIndex = packageData.Function[i].StrValue[j];
                            if (strIndex.IsNullOrEmtpyOrZero() == true)
                                continue;

                            PackageDetailInfo info = new PackageDetailInfo();
                            info.ItemTableData = M2TableDB.Item.GetDataByNAME(strIndex);
                            info.Count = packageData.Function[i].Value[j];
                            // For the quantity bonus, Count is the item amount and ConditionValue
                            // is the purchase quantity taken from SubValue.
                            info.RewardType = PackageRewardType.PurchaseBonusByCount;
                            info.ConditionValue = packageData.Function[i].SubValue[j];
                            info.ShowReceiveButton = false;

                            infoList.Add(info);
                        }
                    }
                    break;
                case ShopFunctionType.PC_LEVEL_COMPENSATE:
                    {
                        for (int j = 0; j < packageData.Function[i].StrValue.Length; j++)
                        {
                            string strIndex = packageData.Function[i].StrValue[j];
                            if (strIndex.IsNullOrEmtpyOrZero() == true)
                                continue;

                            PackageDetailInfo info = new PackageDetailInfo();
                            info.ItemTableData = M2TableDB.Item.GetDataByNAME(strIndex);
                            info.Count = packageData.Function[i].Value[j];
                            info.RewardType = PackageRewardType.PcLevel;
                            info.ConditionValue = packageData.Function[i].SubValue[j];
                            // Keeps j, the position in the original arrays including skipped
                            // entries. Example: if entry 0 is "0" and entry 1 is valid, the first
                            // row gets ConditionIndex 1.
                            info.ConditionIndex = j;
                            // Only PcLevel and TownLevel rows follow the page's ShowReceiveButton
                            // flag.
                            info.ShowReceiveButton = data.ShowReceiveButton;

                            infoList.Add(info);
                        }
                    }
                    break;
                case ShopFunctionType.TOWN_LEVEL_COMPENSATE:
                    {
                        for (int j = 0; j < packageData.Function[i].StrValue.Length; j++)
                        {
                            string strIndex = packageData.Function[i].StrValue[j];
                            if (strIndex.IsNullOrEmtpyOrZero() == true)
                                continue;

                            PackageDetailInfo info = new PackageDetailInfo();
                            info.ItemTableData = M2TableDB.Item.GetDataByNAME(strIndex);
                            info.Count = packageData.Function[i].Value[j];
                            info.RewardType = PackageRewardType.TownLevel;
                            info.ConditionValue = packageData.Function[i].SubValue[j];
                            // As for PC level rows, the index points into this function entry's
                            // arrays.
                            info.ConditionIndex = j;
                            info.ShowReceiveButton = data.ShowReceiveButton;

                            infoList.Add(info);
                        }
                    }
                    break;
            }
        }

        this.InfoList = infoList;
    }

    public override void OnPostEnable()
    {
        // Enabling the page always takes the resetPosition path.
        UpdateUI(true);
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return OnClickClose; }
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.PACKAGE_DETAILINFO_TITLE, StringType.UI, true); }
    }

    /// <summary>
    /// resetPosition true calls SortAlphabetically and false calls ResetChild; the refresh after a
    /// reward answer passes false.
    /// </summary>
    private void UpdateUI(bool resetPosition)
    {
        if (resetPosition == true)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }



    private void OnClickClose(GameObject obj)
    {
        // Pops only this page kind.
        M2.UI.PopAdditivePage(UIPageKind.Page_PackageDetailInfo);
    }



    private void PackageItemCondRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPackageItemCondRewardAnsPacket packet = recvedPacket as GCPackageItemCondRewardAnsPacket;

        // A failed answer leaves the list as it is, and nothing is shown here.
        if (packet.ErrorCode == ContentsErrorCode.NONE)
        {
            UpdateUI(false);
        }
    }
}
