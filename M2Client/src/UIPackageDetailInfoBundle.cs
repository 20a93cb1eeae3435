/*
 * Recycled list row for the package detail page: an index inside the page's InfoList fills
 * BundleData with that entry and the page's product key, and an index outside the list hides the
 * row.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Share.Packet;
using M2Client;

public class UIPackageDetailInfoBundle : UIRecyclingUpdater<PagePackageDetailInfo>
{
    public UIPackageDetailInfoBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if(index < 0 || index >= mPageView.InfoList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);
            PagePackageDetailInfo.PackageDetailInfo state = mPageView.InfoList[index];
            BundleData.SetData(state, mPageView.ProductKey);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
