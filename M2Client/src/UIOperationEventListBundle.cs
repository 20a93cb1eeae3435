/*
 * Recycled row of the operation event list that passes the page's event info at its index to its
 * bundle data, or hides itself when the index is out of range.
 */
using UnityEngine;

public class UIOperationEventListBundle : UIRecyclingUpdater<PageOperationEventList>
{   
    public UIOperationEventListBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.InfoList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            PageOperationEventList.OperationEventInfo info = mPageView.InfoList[index];
            // Only the last row is flagged, so only its separator line is hidden.
            bool lastEvent = (index == (mPageView.InfoList.Count - 1));

            BundleData.SetData(info, lastEvent);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
