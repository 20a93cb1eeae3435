/*
 * Maps one recycled row to an entry of the page's raid boss list, fills it through BundleData and
 * tags its shortcut button with a one-based focus index. Only the first row gets an automated-test
 * button kind. Every other row is reset to none, so reused rows do not keep it.
 */
using System;
using UnityEngine;

public class UIRaidSelectBundle : UIRecyclingUpdater<PageRaidSelect>
{
  public UIRaidSelectBundleData BundleData;

  #region UIRecyclingContent
  public override bool IsExistenceContent(int index)
  {
    if (index < 0
        || index >= mPageView.RaidBossDataList.Count)
    {
      return false;
    }
    return true;
  }

  public override void UpdateWrapContent(int index)
  {
    if (IsExistenceContent(index) == true)
    {
      gameObject.SetActive(true);
      BundleData.SetRaidData(mPageView.RaidBossDataList[index]);

      UIFocusInfo.SetFocusInfo(BundleData.ShortCutListener, UIFocusKind.SELECT_RAID,
          (index + 1));

      if (index == 0)
      {
        UIAutoTestButton.SetAutoTestButton(BundleData.ShortCutListener, 
            AutoTestSystem.ButtonKind.RAID_SELECT_INDEX_0);
      }
      else
      {
        UIAutoTestButton.SetAutoTestButton(BundleData.ShortCutListener, 
            AutoTestSystem.ButtonKind.NONE);
      }
    }
    else
    {
      gameObject.SetActive(false);
    }
  }
  #endregion UIRecyclingContent
}
