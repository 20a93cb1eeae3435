/*
 * Recycled list cell for the coin shop. For a row index it shows or hides itself, and when shown
 * it binds the sale item of the page's current category and the page's buy handler through
 * UICoinShopBundleData.
 */
using UnityEngine;
using SytaVia;

public class UICoinShopBundle : UIRecyclingUpdater<PageCoinShop>
{
    public UICoinShopBundleData BundleData;

    /// <summary>
    /// True only when the page has an item list for its current category and the index falls inside
    /// that list.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        if (!mPageView.ShopItemDic.ContainsKey(mPageView.Type))
            return false;

        if (index < 0 || index >= mPageView.ShopItemDic[mPageView.Type].Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if(IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);

            // Focus ids are one-based, so row 0 registers as 1.
            UIFocusInfo.SetFocusInfo(this.gameObject, UIFocusKind.COINSHOP_GOODS, index + 1);
            SaleDataBase saleData = mPageView.ShopItemDic[mPageView.Type][index];
            BundleData.SetData(saleData);
            BundleData.SetListener(mPageView.OnClickBuy);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
