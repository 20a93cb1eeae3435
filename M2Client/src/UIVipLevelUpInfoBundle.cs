/*
 * Fills one recycled row of the VIP level-up cut scene with the power entry at the same index in
 * the page's InfoList; indices outside the list hide the row.
 */
using UnityEngine;
using System;
using M2Client;


public class UIVipLevelUpInfoBundle : UIRecyclingUpdater<CutSceneVIPLevelUp>
{
    public UIVipInfoBundleData BundleData;
    public GameObject NewMark;

    public override bool IsExistenceContent(int index)
    {
        if(index < 0 || index >= mPageView.InfoList.Count )
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if(IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.SetData(mPageView.InfoList[index]);

            // The first NewVipPowerCount entries get the new mark, so new powers must come first
            // in InfoList. For example, with a count of 2, only rows 0 and 1 are marked.
            if(index < mPageView.NewVipPowerCount)
            {
                NewMark.SetActive(true);
            }
            else
            {
                NewMark.SetActive(false);
            }

            
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

}
