/*
 * Fills one package-shop list item from a sale package: title, sale period or countdown, banner,
 * buy button and receive button. A wrapper calls SetPackageData for priced packages or
 * SetCoinPackageData for packages paid with an item. Both first run SetData, which resets shared
 * state, and then set up the buy button in their own way. SetData keeps the package in mSaleData.
 * When the Player checks shorten the period, SetData also stores a deadline in mPurchaseEndDate,
 * which Update turns into a live countdown every frame. Items are reused, so each call rewrites
 * every widget it touches.
 */
using UnityEngine;
using System;
using SytaVia;

public class UIPackageBundleData : MonoBehaviour
{
    public UILabel Title;
    public UILabel Day;
    public GameObject Spinner;
    public UITexture Banner;

    public GameObject PurchaseCountRoot;
    public UILabel PurchaseCount;

    public UILabel ReceiveLabel;
    public GameObject LockRoot;
    public UILabel LockDesc;
    public UIGoodsPointButton BuyButton;
    public UIEventListener DetailListener;
    public UIEventListener ReceiveListener;

    public UIIndicator PackageIndicator;

    /// <summary>
    /// Deadline for the countdown. MinValue means there is no countdown, which is the value Update
    /// tests against.
    /// </summary>
    private DateTime mPurchaseEndDate = DateTime.MinValue;
    private SalePackageDataBase mSaleData;

    private void Awake()
    {
        // Places the indicator inside the buy button once, when the component wakes.
        PackageIndicator.UpdateIndicatorPos(BuyButton.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
    }

    private void OnDisable()
    {
        // Drops the banner texture when the item is hidden; SetData loads the banner again the
        // next time the item is filled.
        Banner.mainTexture = null;
    }

    public void SetPackageData(SalePackageData data, GUIHelper.WebTextureType type, Action<SalePackageDataBase> onClick)
    {
        SetData(data, type);
        // Price is stored in hundredths: 12900 becomes 129 and prints as 129, and 123456 becomes
        // 1234.56 and prints as 1,234.56, since the format groups thousands and keeps at most two
        // decimals.
        float price = data.Price / 100f;
        string text = string.Format("{0} {1:#,0.##}", Player.Instance.GetCurrency(), price);

        BuyButton.Init(UIGoodsPointButton.LabelType.SINGLELABEL);
        BuyButton.SetLabel(text);
        // The handler reads mSaleData when clicked, so a reused item reports the package it shows
        // at that moment.
        BuyButton.SetOnClickEventListener((obj) =>
        {
            onClick(mSaleData);
        });

        bool receivable = Player.Instance.IsReceiveablePackageItem(data);
        bool all_received = Player.Instance.IsAllReceivedPackageItem(data);
        // The receive button shows only when something can be received or everything already has
        // been. When something can be received the button is enabled; when all is received it
        // shows the complete label and is disabled.
        ReceiveListener.gameObject.SetActive(receivable || all_received);
        if (receivable)
        {
            ReceiveLabel.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_RECEIVE_BUTTON, StringType.UI);
            GUIHelper.UpdateButtonEnable(ReceiveListener, true, true);
        }
        else if (all_received)
        {
            ReceiveLabel.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_RECEIVE_COMPLETE_BUTTON, StringType.UI);
            GUIHelper.UpdateButtonEnable(ReceiveListener, false, true);
        }

        // Opens the detail page with the flag set to true, while the detail listener in SetData
        // passes false.
        ReceiveListener.onClick = (obj) =>
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_PackageDetailInfo, new PagePackageDetailInfo.PageData(data, true));
        };
    }

    public void SetCoinPackageData(SaleCoinPackageData data, GUIHelper.WebTextureType type, Action<SalePackageDataBase> onClick)
    {
        SetData(data, type);
        // The cost item is found by name in the item table, and its category text is parsed to
        // ItemCategory with NONE as the fallback, so SetValue gets the category together with the
        // cost amount.
        Item_Data cost_data = M2TableDB.Item.GetDataByNAME(data.CostItem);
        SytaVia.ItemCategory category = M2EnumHelper.ToEnumFast<SytaVia.ItemCategory>(cost_data.CATEGORY, ItemCategory.NONE);


        BuyButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        BuyButton.SetLabel(M2Util.OutputString(M2StrID.COMMON_TEXT_BUY, StringType.UI));
        BuyButton.SetValue(category, data.CostAmount, true);
        BuyButton.SetOnClickEventListener((obj) =>
        {
            onClick(mSaleData);
        });

        // Coin packages have no receive step, so the button is hidden.
        ReceiveListener.gameObject.SetActive(false);
    }
    
    void SetData(SalePackageDataBase data, GUIHelper.WebTextureType type)
    {
        mSaleData = data;
        // Cleared first so a reused item does not keep counting down to a previous package's
        // deadline.
        mPurchaseEndDate = DateTime.MinValue;
        Title.text = mSaleData.String;
        // An end year of 9999 shows the first to the last day of the current local month;
        // DaysInMonth gives the last day, which is 28 to 31.
        if (mSaleData.EndDate.Year == 9999)
        {
            System.DateTime now = TimeUtil.GetCurrentDateTime().ToLocalTime();
            System.DateTime start = new System.DateTime(now.Year, now.Month, 1);
            System.DateTime end = new System.DateTime(now.Year, now.Month, System.DateTime.DaysInMonth(now.Year, now.Month));
            Day.text = M2Util.OutputStringFormat(M2StrID.PACKAGE_SHOP_DAY, start.ToString("yyyy.MM.dd"), end.ToString("yyyy.MM.dd"));
        }
        else if (mSaleData.EndDate.Year == 9998)
        {
            // An end year of 9998 shows no period at all.
            Day.text = string.Empty;
        }
        else
        {
            DateTime start = mSaleData.StartDate;
            DateTime end = mSaleData.EndDate;

            // Both Player calls can move start and end by reference; comparing them with the
            // stored dates below tells whether either one changed.
            Player.Instance.CheckBuyItemCountFunc(mSaleData, ref start, ref end);
            Player.Instance.CheckShowFirstPurchase(mSaleData, ref start, ref end);

            // Unchanged dates show the full period in local time. Changed dates switch the label
            // to a countdown to the new end.
            if (start == mSaleData.StartDate && end == mSaleData.EndDate)
            {
                Day.text = M2Util.OutputStringFormat(M2StrID.PACKAGE_SHOP_DAY, start.ToLocalTime().ToString("yyyy.MM.dd"), end.ToLocalTime().ToString("yyyy.MM.dd"));
            }
            else
            {
                mPurchaseEndDate = end;
                TimeSpan time_span = TimeUtil.GetDiffRemainTime(mPurchaseEndDate);

                if (time_span >= TimeSpan.Zero)
                {
                    // TotalHours carries whole days as hours, so 1 day 2 h 3 min 4 s shows as 26,
                    // 3, 4. A negative span leaves the label as it was.
                    Day.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_TIMELEFT_DIGITAL, (int)time_span.TotalHours, time_span.Minutes, time_span.Seconds);
                }
            }
        }
        // Hidden by default; the Player calls at the end of this method receive this item and its
        // label.
        PurchaseCountRoot.SetActive(false);

        GUIHelper.LoadWebTexture(type, Banner, mSaleData.ProductImg, this.gameObject, 
        ()=>
        {
            Spinner.SetActive(true);
        }, 
        ()=>
        {
            Spinner.SetActive(false);
        }, 
        true);

        // A purchasable package gets an enabled buy button. A VIP level below the package limit
        // keeps the button visible but disabled. In every other case the button is hidden.
        if (Player.Instance.IsPurchaseableShopItem(mSaleData, false))
        {
            BuyButton.SafeSetActive(true);
            GUIHelper.UpdateButtonEnable(BuyButton.EventListener, true, true);
        }
        else if (mSaleData.VipLevelLimit > Player.Instance.VipLevel)
        {
            BuyButton.SafeSetActive(true);
            GUIHelper.UpdateButtonEnable(BuyButton.EventListener, false, true);
        }
        else
        {
            BuyButton.SafeSetActive(false);
            GUIHelper.UpdateButtonEnable(BuyButton.EventListener, false, true);
        }
        SetIndicator(data);

        // LockRoot starts hidden on each fill; CheckShopFunctionForPackageBundleData is passed
        // this component afterwards.
        LockRoot.SetActive(false);
        
        DetailListener.onClick = (obj) =>
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_PackageDetailInfo, new PagePackageDetailInfo.PageData(data, false));
        };

        Player.Instance.CheckShopFunctionForPackageBundleData(mSaleData, this);
        Player.Instance.UpdatePurchaseCountLabel(mSaleData, PurchaseCount);
    }

    public void SetIndicator(SalePackageDataBase data)
    {
        bool is_check_package = Player.Instance.ContainCheckPackageHash(data);
        PackageIndicator.SafeSetActive(!is_check_package);
    }

    private void Update()
    {
        // Refreshes the purchase count every frame, and refreshes the countdown only when SetData
        // stored a deadline.
        Player.Instance.UpdatePurchaseCountLabel(mSaleData, PurchaseCount);

        if (mPurchaseEndDate > DateTime.MinValue)
        {
            TimeSpan time_span = TimeUtil.GetDiffRemainTime(mPurchaseEndDate);

            if (time_span >= TimeSpan.Zero)
            {
                Day.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_TIMELEFT_DIGITAL, (int)time_span.TotalHours, time_span.Minutes, time_span.Seconds);
            }
        }
    }
}
