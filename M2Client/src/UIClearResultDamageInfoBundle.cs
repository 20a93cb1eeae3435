/*
 * Drives one row of the recycled damage-info list on the battle-zone clear result page. The
 * recycler passes a list index, and the row shows itself only when that index falls inside
 * DamageInfoList, passing the entry, page type and slider maximum to BundleData.
 */
using System;
using UnityEngine;
using M2Client;
public class UIClearResultDamageInfoBundle : UIRecyclingUpdater<PageBattleZoneClearResultDamageInfo>
{
    public UIClearResultDamageInfoBundleData BundleData;
    
    /// <summary>
    /// Valid indexes run from 0 to Count-1, and an empty list accepts none.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.DamageInfoList.Count)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Rows past the end of the list, or with a negative index, are hidden rather than filled.
    /// </summary>
    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.SetBundleData(index, mPageView.DamageInfoList[index], mPageView.Type, mPageView.GetMaxSliderValue());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
