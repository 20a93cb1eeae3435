/*
 * Shows one bingo quest row with its description, clamped progress and a button for its state.
 * That is a go-to-quest button while incomplete, a claim button when complete, or a complete mark
 * once the reward is taken. SetData stores the quest type and table id that both click handlers
 * use.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Network;
using M2Share;
using QuestData = M2Client.QuestData;

public class UIBingoEventQuestBundleData : MonoBehaviour
{
    public UILabel DescLabel;
    public UILabel ProgressLabel;
    public UIEventListener ProgressListener;
    public UIEventListener RecieveListener;
    public GameObject Complete;
    public UIIndicator Indicator;

    private QuestType mQuestType;
    private int mTableId;

    private void Awake()
    {
        ProgressListener.onClick = OnClickProgress;
        RecieveListener.onClick = OnClickReceive;

        // Places the indicator inside the claim button.
        Indicator.UpdateIndicatorPos(RecieveListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void SetData(QuestData questData)
    {
        mQuestType = questData.Type;
        mTableId = questData.Id;

        // All buttons are hidden first so only the one for the current state shows.
        HideAllButton();

        Quest_Data questTable = M2TableDB.Quest.GetDataByID(mTableId);

        GQuestHelper.UpdateQuestDescLabel(DescLabel, questTable, true);

        // Progress is kept between 0 and the objective, e.g. 7 of 5 shows "5 / 5".
        int currentCount = Mathf.Clamp((int)questData.CurrentCount, 0, (int)questData.ObjectiveCount);
        ProgressLabel.text = string.Format("{0:n0} / {1:n0}", currentCount, questData.ObjectiveCount);

        if (questData.ReceiveReward)
        {
            Complete.SetActive(true);
            Indicator.SetVisible(false);
        }
        else
        {
            // Shows the progress button while incomplete, and the claim button and indicator once
            // complete.
            ProgressListener.gameObject.SetActive(!questData.Complete);
            RecieveListener.gameObject.SetActive(questData.Complete);

            Indicator.SetVisible(questData.Complete);
        }
    }

    private void HideAllButton()
    {
        Complete.SetActive(false);
        ProgressListener.gameObject.SetActive(false);
        RecieveListener.gameObject.SetActive(false);
    }

    private void OnClickProgress(GameObject obj)
    {
        GQuestHelper.QuestShortcut(mTableId);
    }

    private void OnClickReceive(GameObject obj)
    {
        Quest_Data dailyQuestTable = M2TableDB.Quest.GetDataByID(mTableId);

        // Nothing is sent if the quest row is missing from the table.
        if (dailyQuestTable != null)
        {
            QuestType type = GQuestHelper.GetQuestType(dailyQuestTable.TYPE);

            // The claim request carries a single type and id pair plus the player's quest sequence
            // id.
            List<QuestType, int> questInfoList = new List<QuestType, int>
                                                     {
                                                         { mQuestType, mTableId }
                                                     };

            CGReceiveManyRewardReqPacket packet = new CGReceiveManyRewardReqPacket
            {
                QuestInfoList = questInfoList,
                SequenceId = (int)(Player.Instance.QuestSequenceId)
            };

            GGameServer.Instance.Send(packet);
        }
    }
}
