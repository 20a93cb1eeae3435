/*
 * A recycled row of the cash shop list that shows the sale item at its index for the page's
 * current tab type, and hides itself when there is no such item.
 */
using SytaVia;

public class UICashShopBundle : UIRecyclingUpdater<PageCashShop>
{
	public UICashShopBundleData BundleData;

	public override bool IsExistenceContent(int index)
	{
		// A tab type with no entry or an index out of range counts as empty; with 3 items, indices
		// 0 to 2 are shown and index 3 hides the row.
		if (false == mPageView.ShopItemDic.ContainsKey(mPageView.Type))
			return false;

		if (index < 0 || index >= mPageView.ShopItemDic[mPageView.Type].Count)
			return false;

		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);

			// Focus indices start at 1, while list indices start at 0.
			UIFocusInfo.SetFocusInfo(gameObject, UIFocusKind.CASHSHOP_GOODS, index + 1);

			SaleDataBase data = mPageView.ShopItemDic[mPageView.Type][index];

			BundleData.SetData(data);
			BundleData.SetListener(mPageView.OnClickBuy);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
