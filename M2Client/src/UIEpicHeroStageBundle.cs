/*
 * Recycled list row that shows the entry of the page's StageList at its index and hides itself
 * past the end. Its click handlers call back into the page to enter the stage or open its info.
 * The selection art follows the page's StageInfoViewStageId.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Client;

public class UIEpicHeroStageBundle : UIRecyclingUpdater<PageWorldMapEpicHeroSpotInfo>
{
    public UIStageBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.StageList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);

            var tPair = mPageView.StageList[index];

            Stage_Data tStageTableData = tPair.Key;

            BundleData.SetData(tStageTableData);

            // The lambdas capture this call's stage, so a reused row gets handlers for its new
            // stage each time it is refilled.
            UIEventListener.VoidDelegate tOnClickBossBattle = (eventListener) =>
            {
                mPageView.ClickStageEnter((int)tStageTableData.ID);
            };

            BundleData.SetEpicHeroStage(tOnClickBossBattle);

            UIEventListener.VoidDelegate tOnClickRewardInfo = (eventListener) =>
            {
                // Clicking the stage already shown in the info view does nothing.
                if (mPageView.StageInfoViewStageId == (int)tStageTableData.ID)
                {
                    return;
                }

                mPageView.ClickStageInfo((int)tStageTableData.ID);
            };

            BundleData.SetFirstClearRewardInfo(tOnClickRewardInfo);

            // The same reward-info handler also serves the stage info button.
            BundleData.StageInfoListener.onClick = tOnClickRewardInfo;

            bool IsStageInfoView = mPageView.StageInfoViewStageId == (int)tStageTableData.ID;

            BundleData.SelectEffect.SafeSetActive(IsStageInfoView);
            BundleData.SelectBackground.SafeSetActive(IsStageInfoView);
            BundleData.NormalBackground.SafeSetActive(!IsStageInfoView);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
