/*
 * Fills one recycled row of a raid spot's stage list. It looks up the stage at the row index,
 * fills BundleData, and rebinds the enter and info buttons to that stage's id. Each row gets a
 * one-based focus index, and only the first row gets an automated-test kind. The row whose stage
 * matches the page's StageInfoViewStageId shows the selected effect and background.
 */
using SytaVia;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRaidStageBundle : UIRecyclingUpdater<PageRaidSpotInfo>
{
  public UIStageBundleData BundleData;

  #region UIRecyclingContent
  public override bool IsExistenceContent(int index)
  {
    if (index < 0
        || index >= mPageView.StageList.Count)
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

      UIFocusInfo.SetFocusInfo(BundleData.NormalRoot.EnterListener, UIFocusKind.SELECT_RAID_STAGE,
          (index + 1));

      if (index == 0)
      {
        UIAutoTestButton.SetAutoTestButton(BundleData.NormalRoot.EnterListener, 
            AutoTestSystem.ButtonKind.RAID_STAGE_INDEX_0);
      }
      else
      {
        UIAutoTestButton.SetAutoTestButton(BundleData.NormalRoot.EnterListener, 
            AutoTestSystem.ButtonKind.NONE);
      }

      KeyValuePair<Stage_Data, StageBundleType> pair = mPageView.StageList[index];
      Stage_Data stageTableData = pair.Key;

      BundleData.SetData(stageTableData );
      // Handlers are rebuilt on every update, so a reused row calls back with its current stage
      // and not the one it held before.
      UIEventListener.VoidDelegate onEventEnterClick = (obj) =>
      {
        mPageView.ClickStageEnter((int)stageTableData.ID);
      };
      BundleData.SetEventStage(onEventEnterClick);

      BundleData.StageInfoListener.onClick = (obj) =>
      {
        //중복 선택을 방지합니다.
        if (mPageView.StageInfoViewStageId == (int)stageTableData.ID)
        {
          return;
        }
        mPageView.ClickStageInfo((int)stageTableData.ID);
      };

      // Exactly one of the selected and normal backgrounds is active.
      bool isSelect = (mPageView.StageInfoViewStageId == (int)stageTableData.ID);
      BundleData.SelectEffect.SafeSetActive(isSelect);
      BundleData.SelectBackground.SafeSetActive(isSelect);
      BundleData.NormalBackground.SafeSetActive(!isSelect);
    }
    else
    {
      gameObject.SetActive(false);
    }
  }
  #endregion UIRecyclingContent
}
