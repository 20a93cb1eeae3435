/*
 * Explains on the result screen why a Red Stone stage cleared by killing every monster got a clear
 * level below 3. For any other stage type, any other finish reason, or clear level 3, it hides its
 * own GameObject. Otherwise it hides every reason row, then fills one or two rows according to the
 * clear level.
 */
using UnityEngine;
using M2Client;
using SytaVia;


public class UIBattleZoneResultClearInfo : MonoBehaviour
{
    public GameObject[] DropStarReasonRoots;
    public UILabel[] DropStarReasonLabels;

    public void Initialize()
    {
        if (Player.Instance.CurrentStageType != StageType.RedStone ||
            GBattleZoneHelper.BattleResultData.FinishReason != StageFinishReason.KILL_ALL_MONSTER ||
            GBattleZoneHelper.BattleResultData.ClearLevel == 3)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        for(int i = 0; i < DropStarReasonRoots.Length; i++)
        {
            DropStarReasonRoots[i].SetActive(false);
        }

        // Level 2 fills one row with the NPC-death or clear-time reason, chosen by
        // DroppedStarByNpcDead. Level 1 fills two rows with both reasons. Any other level, such as
        // 0, leaves every row hidden.
        switch (GBattleZoneHelper.BattleResultData.ClearLevel)
        {
            case 2:
                DropStarReasonRoots[0].SetActive(true);
                if (GBattleZoneHelper.DroppedStarByNpcDead == true)
                {
                    DropStarReasonLabels[0].text = M2Util.OutputString(M2StrID.BATTLEZONE_RESULT_CLEAR_INFO_DROPPED_STAR_BY_NPC_DEAD, StringType.UI);
                }
                else
                {
                    DropStarReasonLabels[0].text = M2Util.OutputString(M2StrID.BATTLEZONE_RESULT_CLEAR_INFO_DROPPED_STAR_BY_CLEAR_TIME, StringType.UI);
                }
                break;
            case 1:
                // Level 1 indexes entries 0 and 1, so both arrays need at least two elements.
                DropStarReasonRoots[0].SetActive(true);
                DropStarReasonLabels[0].text = M2Util.OutputString(M2StrID.BATTLEZONE_RESULT_CLEAR_INFO_DROPPED_STAR_BY_NPC_DEAD, StringType.UI);
                DropStarReasonRoots[1].SetActive(true);
                DropStarReasonLabels[1].text = M2Util.OutputString(M2StrID.BATTLEZONE_RESULT_CLEAR_INFO_DROPPED_STAR_BY_CLEAR_TIME, StringType.UI);
                break;
        }
    }
}
