/*
 * Fills one recycling row from the page's ExpectList of item table IDs. Each row shows that item's
 * slot and name, and indices outside the list hide the row.
 */
using SytaVia;
using UnityEngine;

public class UIShopExpectBundle : UIRecyclingUpdater<PageSearch>
{
    public UIShopExpectBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.ExpectList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            int equipTableID = mPageView.ExpectList[index];

            Item_Data data = M2TableDB.Item.GetDataByID(equipTableID);
            BundleData.SetData(data);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
