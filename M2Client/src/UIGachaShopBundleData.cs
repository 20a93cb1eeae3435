/*
 * Fills one gacha shop row that offers a single purchase and a multi purchase side by side.
 * UIGachaShopBundleData.SetData takes two sale records and sets the title, the banner and the
 * prices. It then passes each record to its GachaShopData half, which shows the mileage, the buy
 * caption and, through a coroutine run on the parent component, a countdown to the free purchase.
 * SortIndex parity decides which half gets a price: an odd value goes to Buy and an even value
 * goes to MultiBuy.
 */
using SytaVia;
using M2Client;
using System.Collections;
using UnityEngine;

/// <summary>
/// Serializable lets Unity show and save these widget fields in the Inspector as nested fields of
/// the two UIGachaShopBundleData members.
/// </summary>
[System.Serializable]
public class GachaShopData
{   
    public GameObject BuyMileageRoot;
    public UILabel BuyMileageLabel;
    public UILabel BuyPeriodLabel;
    public UIPoint BuyPoint;
    public UIEventListener BuyListener;
    public UILabel BuyLabel;

    /// <summary>
    /// Holds the last non-null record given to SetData. OnClickBuy and the countdown read it, so
    /// they rely on SetData having run first.
    /// </summary>
    SaleDataBase mSaleData = null;
    UIGachaShopBundleData mParent;

    /// <summary>
    /// Init must run before any click or countdown. The parent is kept because this plain class is
    /// not a MonoBehaviour and cannot start coroutines itself.
    /// </summary>
    public void Init(UIGachaShopBundleData parent)
    {
        mParent = parent;
        BuyListener.onClick = OnClickBuy;

    }

    /// <summary>
    /// Clears the labels and zeroes the price, but leaves mSaleData and the visibility of the
    /// mileage row as they were.
    /// </summary>
    public void ResetData()
    {
        BuyMileageLabel.text = string.Empty;
        BuyPeriodLabel.text = string.Empty;
        BuyPoint.SetMaxValue(0, true);
    }

    /// <summary>
    /// A null record is ignored, so the previous record and its display stay in place.
    /// </summary>
    public void SetData(SaleDataBase data)
    {
        if (null == data)
        {
            return;
        }

        mSaleData = data;

        SetBuyData(mSaleData);

        // This runs after SetBuyData, so SetBuyData does not overwrite the changes it makes to
        // this entry.
        Player.Instance.CheckShopFunctionForGachaShopBundleData(mSaleData, this);
    }

    public void SetBuyData(SaleDataBase data)
    {
        if (data.Mileage > 0)
        {
            BuyMileageRoot.SetActive(true);
            BuyMileageLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_MILEAGE_FORMAT, data.Mileage);
        }
        else
        {
            BuyMileageRoot.SetActive(false);
            BuyMileageLabel.text = string.Empty;
        }

        // Odd SortIndex means the single-buy caption and even means the multi-buy caption, so 3
        // gives single and 4 gives multi. In C#, a negative odd value has remainder -1 and takes
        // the multi branch.
        if (data.SortIndex % 2 == 1)
        {
            BuyLabel.text = M2Util.OutputString(M2StrID.GACHA_SHOP_SINGLE_BUY_DESC);
        }
        else
        {
            BuyLabel.text = M2Util.OutputString(M2StrID.GACHA_SHOP_MULTI_BUY_DESC);
        }

        BuyPeriodLabel.text = string.Empty;
    }

    public void StartFreeRemainDay()
    {
        // The coroutine runs on the parent, so the StopAllCoroutines call in the parent's SetData
        // also ends this countdown.
        mParent.SafeCoroutine(Co_SetFreeRemainDay());
    }

    /// <summary>
    /// If the reset time has already passed, the label is shown once and no refresh is requested.
    /// Otherwise the label is updated every real second, and the reset time is read again on each
    /// pass so that changes are picked up.
    /// </summary>
    public IEnumerator Co_SetFreeRemainDay()
    {
        var resetTime = Player.Instance.GetFreeResetTime(mSaleData);

        var currentTime = TimeUtil.GetCurrentDateTime();

        var diff = TimeUtil.GetDiffRemainTime(resetTime);
        if (currentTime >= resetTime)
        {
            SetFreeRemainDay(diff);
            yield break;
        }

        while (true)
        {
            
            // The label is set before the zero check, so the free text and the free price appear
            // on the same pass that sends the refresh request.
            SetFreeRemainDay(diff);

            if (diff.TotalSeconds <= 0)
            {
                Player.Instance.SendShopItemInfoReqPacket(mSaleData.ShopType);
                break;
            }

            resetTime = Player.Instance.GetFreeResetTime(mSaleData);

            diff = TimeUtil.GetDiffRemainTime(resetTime);

            // A realtime wait keeps the countdown ticking when Time.timeScale is 0 or changed.
            yield return new WaitForSecondsRealtime(1f);
        }
      }

    public void SetFreeUpdata()
    {
        BuyPoint.SetFree(ItemCategory.SALE_FREE, true);
        BuyLabel.text = M2Util.OutputString(M2StrID.GACHA_SHOP_FREE_CACHA);
    }

    /// <summary>
    /// Shows the largest nonzero unit together with the next one down: 1 day 5 hours uses the days
    /// format, 0 days 3 h 20 m uses hours and minutes, and 45 s uses seconds. A zero span, or a
    /// negative one whose parts are all at or below zero, shows the free text and switches the
    /// price to free.
    /// </summary>
    public void SetFreeRemainDay(System.TimeSpan diff)
    {
        if (diff.Days > 0)
        {
            BuyPeriodLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_DAYS, diff.Days, diff.Hours);
        }
        else if (diff.Hours > 0)
        {
            BuyPeriodLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_HOURS, diff.Hours, diff.Minutes);
        }
        else if (diff.Minutes > 0)
        {
            BuyPeriodLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_MINUTES, diff.Minutes, diff.Seconds);
        }
        else if (diff.Seconds > 0)
        {
            BuyPeriodLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_PAYMENT_GET_FOR_FREE_REMAIN_SECONDS, diff.Seconds);
        }
        else
        {
            BuyPeriodLabel.text = M2Util.OutputString(M2StrID.POPUP_PAYMENT_GET_FOR_FREE);
            SetFreeUpdata();
        }
    }

    /// <summary>
    /// A record that Player reports as not purchasable stops here. Otherwise the buy page opens
    /// with this record.
    /// </summary>
    public void OnClickBuy(GameObject obj)
    {
        bool result = Player.Instance.IsPurchaseableShopItem(mSaleData, true);
        if (result == false)
        {
            return;
        }

        PageBuyShopItem.PageData pageData = new PageBuyShopItem.PageData(mSaleData);
        M2.UI.PushAdditivePage(UIPageKind.Page_BuyShopItem, pageData);
    }
}

public class UIGachaShopBundleData : MonoBehaviour
{    
    public UILabel Title;
    public GameObject TitleRoot;   
    public UITexture Background;

    public GachaShopData Buy;
    public GachaShopData MultiBuy;

    public GameObject SaleRoot;
    public UILabel SalePercentageLabel;
    public GameObject SaleLabel;

    void Awake()
    {
        Buy.Init(this);
        MultiBuy.Init(this);
    }

    /// <summary>
    /// Drops the banner texture reference when the row is disabled. SetBanner assigns a texture
    /// only for the cost items it matches.
    /// </summary>
    void OnDisable()
    {
        Background.mainTexture = null;
    }

    public void ResetData()
    {
        Title.text = string.Empty;
        Buy.ResetData();
        MultiBuy.ResetData();
    }

    /// <summary>
    /// Stopping coroutines first ends the countdowns started for earlier records. The title and
    /// banner come from firstData only. Both halves share the sale badge, so the SetCost call for
    /// secondData decides its final state.
    /// </summary>
    public void SetData(SytaVia.SaleDataBase firstData, SytaVia.SaleDataBase secondData)
    {
        StopAllCoroutines();

        if (false == StringExt.IsNullOrEmtpyOrZero(firstData.InfoString))
        {
            TitleRoot.SafeSetActive(true);
            // The [b] tags make the title text bold.
            Title.text = string.Format("[b]{0}[/b]", firstData.InfoString);
        }
        else
        {
            TitleRoot.SafeSetActive(false);
        }

        SetBanner(firstData);
       
        SetCost(firstData);
        SetCost(secondData);

        Buy.SetData(firstData);
        MultiBuy.SetData(secondData);
    }

    /// <summary>
    /// Only the GachaHero and Gacha categories get a banner. The record is expected to be a
    /// SaleCoinData, and its cost item's name selects the texture key.
    /// </summary>
    public void SetBanner(SytaVia.SaleDataBase data)
    {
        if (data.UICategory == SytaVia.ShopCategoryType.GachaHero)
        {
            SytaVia.SaleCoinData sd = data as SytaVia.SaleCoinData;
            Item_Data itd = M2TableDB.Item.GetDataByNAME(sd.CostItem);

            if (itd.NAME == "RUBIT_01")
            {
                Background.mainTexture = LocalizeMgr.Instance.LoadTextureByVendorType("LOCALIZATION@IMG_SUMMON_BANNER_HERO_001");
            } 
            else if (itd.NAME == "MAGICSTONE_01")
            {
                Background.mainTexture = LocalizeMgr.Instance.LoadTextureByVendorType("LOCALIZATION@IMG_SUMMON_BANNER_HERO_002");
            }
            
        }
        else if (data.UICategory == SytaVia.ShopCategoryType.Gacha)
        {
            SytaVia.SaleCoinData sd = data as SytaVia.SaleCoinData;
            Item_Data itd = M2TableDB.Item.GetDataByNAME(sd.CostItem);

            if (itd.NAME == "RUBIT_01")
            {
                Background.mainTexture = LocalizeMgr.Instance.LoadTextureByVendorType("LOCALIZATION@IMG_SUMMON_BANNER_EQUIP_001");
            }
            else if (itd.NAME == "MAGICSTONE_01")
            {
                Background.mainTexture = LocalizeMgr.Instance.LoadTextureByVendorType("LOCALIZATION@IMG_SUMMON_BANNER_EQUIP_002");
            }
            
        }
    }

    /// <summary>
    /// With a discount percent above zero, the price is max(cost - cost*discount/100, 0) in integer
    /// math. For example, cost 300 at 15 gives 300 - 45 = 255, and cost 99 at 10 gives 99 - 9 = 90
    /// because 990/100 truncates to 9.
    /// </summary>
    public void SetCost(SytaVia.SaleDataBase data)
    {
        int discount = Player.Instance.GetShopItemDiscount(data);
        if (discount > 0)
        {
            SaleRoot.SetActive(true);

            SaleCoinData sd = data as SytaVia.SaleCoinData;
            int sellCost = Player.Instance.GetSaleCoinItemCost(sd);
            int disCost = Mathf.Max(sellCost - sellCost * discount / 100, 0);

            Item_Data itd = M2TableDB.Item.GetDataByID(sd.CostItemId);
            // The cost item's CATEGORY selects the currency icon; ToEnumFast returns -1 as the
            // fallback category.
            ItemCategory category = M2EnumHelper.ToEnumFast<ItemCategory>(itd.CATEGORY, (ItemCategory)(-1));

            var percentage = SDKBinderManager.Instance.ConvertDiscount(discount);
            SalePercentageLabel.text = M2Util.OutputStringFormat(M2StrID.SHOP_DISCOUNT_PERCENTAGE, percentage);

            // An SDK property decides whether the sale text is shown, separately from the
            // percentage badge.
            SaleLabel.SetActive(SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.SHOW_PRICE_DISCOUNT));

            if (data.SortIndex % 2 == 1)
            {
                Buy.BuyPoint.SetValue(category, disCost, false, false, false);
            }
            else
            {
                MultiBuy.BuyPoint.SetValue(category, disCost, false, false, false);
            }
        } 
        else
        {
            SaleRoot.SetActive(false);
            SytaVia.SaleCoinData sd = data as SytaVia.SaleCoinData;
            int sellCost = Player.Instance.GetSaleCoinItemCost(sd);
            Item_Data itd = M2TableDB.Item.GetDataByID(sd.CostItemId);
            ItemCategory category = M2EnumHelper.ToEnumFast<ItemCategory>(itd.CATEGORY, (ItemCategory)(-1));
            if (data.SortIndex % 2 == 1)
            {
                Buy.BuyPoint.SetValue(category, sellCost, false, false, false);
            }
            else
            {
                MultiBuy.BuyPoint.SetValue(category, sellCost, false, false, false);
            }
        }
    }

}
