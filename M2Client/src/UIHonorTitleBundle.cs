/*
 * Recycled row of the honor title list on a PageHonorTitle. Init routes the tab's clicks to the
 * page, and each valid index fills the row from HonorTitleTableDataList; out-of-range indexes hide
 * the row.
 */
using UnityEngine;


public class UIHonorTitleBundle : UIRecyclingUpdater<PageHonorTitle>
{
    public UIHonorTitleBundleData BundleData;

    public override void Init()
    {
        BundleData.HonorTitleTabListener.onClick = mPageView.OnClickHonorTitleList;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || mPageView.HonorTitleTableDataList.Count <= index)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            // The tab is shown selected when its title ID equals the page's SelectHonorTitleId.
            BundleData.SetHonorTitleData(mPageView.HonorTitleTableDataList[index], mPageView.HonorTitleTableDataList[index].Key.ID == mPageView.SelectHonorTitleId);
        }
        else
        {
            // Hide
            gameObject.SetActive(false);
        }
    }
}
