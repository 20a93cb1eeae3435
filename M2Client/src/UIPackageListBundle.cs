/*
 * Recycled row of the package shop list that shows the packages of the page's current tab.
 * IsExistenceContent is false when that tab has no entry in ShopItemDic or the index lies outside
 * its list, and such rows are hidden. Other rows are filled using the package-shop banner type and
 * the page's buy handler.
 */
using UnityEngine;
using SytaVia;

public class UIPackageListBundle : UIRecyclingUpdater<PagePackageShop>
{
    public UIPackageListBundleData BundleData;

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
        if (IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);
            SalePackageDataBase data = mPageView.ShopItemDic[mPageView.Type][index];
            BundleData.SetData(data, GUIHelper.WebTextureType.PackageShop, mPageView.OnClickBuy);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
