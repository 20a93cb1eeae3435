/*
 * Recycled world-map row for one normal stage from the page's stage list. Each update first clears
 * the focus markers left on the reused row. A stage in range then gets new focus markers and its
 * table data, plus click handlers that ask the page to enter the stage or open its info. The
 * highlight is shown only when the page's info view already shows this stage.
 */
using System.Collections.Generic;
using UnityEngine;

public class UINormalStageBundle : UIRecyclingUpdater<PageWorldMapNormalSpotInfo>
{
    public UIStageBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.StageList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        // The row is reused for other indices, so focus markers from the index it showed before
        // are removed from all four targets before new ones are set or the row is hidden.
        UIFocusInfo.RemoveAllFocusInfo(BundleData.NormalRoot.EnterListener.gameObject, false);
        UIFocusInfo.RemoveAllFocusInfo(BundleData.BossRoot.EnterListener.gameObject, false);
        UIFocusInfo.RemoveAllFocusInfo(BundleData.StageClaerLevelRoot.gameObject, false);
        UIFocusInfo.RemoveAllFocusInfo(BundleData.StageInfoListener.gameObject, false);

        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            KeyValuePair<Stage_Data, StageBundleType> pair = mPageView.StageList[index];
            Stage_Data stageTableData = pair.Key;

            // Only a stage not yet cleared gets the available-to-enter focus, on both the normal
            // and boss enter buttons. Focus ids are 1-based, so index 0 uses 1.
            if (!Player.Instance.IsClearStage((int)stageTableData.ID))
            {
                UIFocusInfo.SetFocusInfo(BundleData.NormalRoot.EnterListener, UIFocusKind.AVAILABLE_STAGE_ENTER, index + 1, false);
                UIFocusInfo.SetFocusInfo(BundleData.BossRoot.EnterListener, UIFocusKind.AVAILABLE_STAGE_ENTER, index + 1, false);
            }

            UIFocusInfo.SetFocusInfo(BundleData.NormalRoot.EnterListener, UIFocusKind.WORLDMAP_STAGE_SELECT, index + 1, false);
            UIFocusInfo.SetFocusInfo(BundleData.StageClaerLevelRoot, UIFocusKind.WORLDMAP_STAGE_SELECT_STAR_ROOT, index + 1, false);
            UIFocusInfo.SetFocusInfo(BundleData.StageInfoListener, UIFocusKind.WORLDMAP_STAGE_REWARD_BUTTON, index + 1, false);

            // The name is zero-padded to two digits; index 4 gives SPOTINFO_ENTER_STAGE_05.
            UIAutoTestButton.SetAutoTestButton(BundleData.NormalRoot.EnterListener, string.Format("SPOTINFO_ENTER_STAGE_{0:00}", index + 1));

            BundleData.SetData(stageTableData);

            // Each delegate captures this call's stageTableData, so a click acts on the stage the
            // row showed when the delegate was bound.
            UIEventListener.VoidDelegate enterStageDelegate = delegate(GameObject obj)
            {
                mPageView.ClickStageEnter((int)stageTableData.ID);
            };
            BundleData.SetNormalStage(enterStageDelegate);

            UIEventListener.VoidDelegate viewStageRewardDelegate = delegate(GameObject obj)
            {
                // Clicking the stage whose info is already open does nothing.
                if (mPageView.StageInfoViewStageId == (int)stageTableData.ID)
                    return;

                mPageView.ClickStageInfo((int)stageTableData.ID);
            };

            BundleData.SetFirstClearRewardInfo(viewStageRewardDelegate);
            BundleData.StageInfoListener.onClick = viewStageRewardDelegate;

            // The selected row shows the select effect and background, and any other row shows the
            // normal background.
            bool isSelected = mPageView.StageInfoViewStageId == (int)stageTableData.ID;
            BundleData.SelectEffect.SafeSetActive(isSelected);
            BundleData.SelectBackground.SafeSetActive(isSelected);
            BundleData.NormalBackground.SafeSetActive(!isSelected);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
