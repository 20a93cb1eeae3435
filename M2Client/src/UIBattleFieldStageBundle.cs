/*
 * Fills one row of a recycled list of battle-field stages from a row index. The index selects an
 * entry in mPageView.BattleFieldStageDataList, the full stage record is looked up by that entry's
 * stage name, and the record goes to BundleData for display. Pressing the row sends a request to
 * create a battle-field room for that stage. An index outside the list hides the row.
 */
using System;
using System.Linq;
using SytaVia;
using M2Client;
using UnityEngine;

public class UIBattleFieldStageBundle : UIRecyclingUpdater<PageBattleFieldSpotInfo>
{
    public UIStageBundleData BundleData;

    //=========================================================================================
    public override bool IsExistenceContent(int index)
    {
        // Valid indexes run from 0 to Count - 1. With 3 entries, -1 and 3 both return false.
        if (0 > index || mPageView.BattleFieldStageDataList.Count <= index)
            return false;

        return true;
    }

    //=========================================================================================
    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            Battle_Field_Stage_Data bundleData = mPageView.BattleFieldStageDataList[index];
            Stage_Data stageData = M2TableDB.Stage.GetDataByNAME(bundleData.STAGE_NAME);
            BundleData.SetData(stageData);

            // The callback captures this bind's stageData, so a press always uses the stage most
            // recently bound to the row. The callback's argument is ignored.
            BundleData.SetEventStage((g) =>
            {
                GPvpBattleHelper.SendCreateRoom(RealtimeMatchType.BATTLE_FIELD, stageData.ID);
            });

            // The selection visuals are reset on every bind, so each row starts in the unselected
            // look whatever it showed before.
            BundleData.SelectEffect.SafeSetActive(false);
            BundleData.SelectBackground.SafeSetActive(false);
            BundleData.NormalBackground.SafeSetActive(true);

            // Only index 0 gets a specific auto-test kind. Every other index sets NONE, which
            // overwrites the kind a reused row may still hold from index 0.
            if (0 == index)
            {
                UIAutoTestButton.SetAutoTestButton(BundleData.NormalRoot.EnterListener, AutoTestSystem.ButtonKind.BATTLE_FIELD_1_STAGE_INDEX_0);
            }
            else
            {
                UIAutoTestButton.SetAutoTestButton(BundleData.NormalRoot.EnterListener, AutoTestSystem.ButtonKind.NONE);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
