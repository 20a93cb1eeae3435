/*
 * Recycled list row that shows one profile frame from the page's ProfileFrameList. It marks the
 * frame selected when its id matches the page's current frame id, and sends clicks to the page
 * with that id. Rows past the end of the list are hidden.
 */
using System;
using SytaVia;
using UnityEngine;

public class UIProfileFrameBundle : UIRecyclingUpdater<PageVipProfile>
{
    public UIProfileFrameBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.ProfileFrameList.Count)
            return false;
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            VIP_Profile_Data data = mPageView.ProfileFrameList[index];

            int tableId = (int)data.ID;
            BundleData.SetData(data, tableId == (int)mPageView.CurrentProfileFrameTableId);
            // The id is copied into a local, so each row's click handler keeps the id it was last
            // filled with.
            BundleData.Listener.onClick = (go) => mPageView.OnClickProfileFrame(tableId);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
