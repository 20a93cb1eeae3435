/*
 * Fills one quest row of the 7-day event: its description, its reward, and the progress and
 * receive buttons. SetData keeps the quest record, then draws the row from it and from Player's
 * quest state. A null record leaves the row as it was.
 */
using SytaVia;
using M2Client;
using UnityEngine;

public class UIQuest7DayEventBundleData : MonoBehaviour
{
    public UILabel QuestName;
    public UILabel ProgressLabel;
    public UILabel ReceiveLabel;
    public UIQuestReward Reward;
    public GameObject Dimmed;

    [HideInInspector] public UIEventListener ProgressListener;
    [HideInInspector] public UIEventListener ReceiveListener;
    public UIIndicator ReceiveIndicator;

    [HideInInspector]
    public Quest7DayData QuestData;


    //====================================================================================
    // Unity base
    //====================================================================================
    void Awake()
    {
        // The receive indicator is placed inside the receive button once, in Awake.
        ReceiveIndicator.UpdateIndicatorPos(ReceiveListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }


    //====================================================================================
    // Init & SetData
    //====================================================================================

    public void SetData(Quest7DayData data)
    {
        if (data == null)
            return;

        QuestData = data;

        SetQuestName();
        SetReward();
        SetButtons();

    }

    void SetQuestName()
    {
        GQuestHelper.UpdateQuestDescLabel(QuestName, M2TableDB.Quest.GetDataByID(QuestData.Id));
    }

    void SetReward()
    {
        Reward.SetData(M2TableDB.Quest.GetDataByID(QuestData.Id));
    }

    void SetButtons()
    {
        // 진행상황
        int currentValue = Player.Instance.GetQuestCurrentCount(QuestData.Id);
        int goalValue = GQuestHelper.GetObjectiveCount(QuestData.Id);
        
        SetProgress(currentValue, goalValue);
        
        bool isQuestEvent7Day   = Player.Instance.IsInQuestEvent7Day(QuestData.EventDay);
        // The progress button appears only for quests that are not yet complete and allow a quick
        // shortcut. The row is dimmed once the reward is taken, or when IsInQuestEvent7Day is
        // false for the quest's EventDay.
        bool isComplete         = (QuestData.Complete == false) && GQuestHelper.UseQuickShortcut(QuestData.Id);
        bool isCompleteOrTimeout = QuestData.ReceiveReward || isQuestEvent7Day == false;

        Dimmed.SetActive(isCompleteOrTimeout);        
        ProgressListener.SafeSetActive(isComplete);

        // A received reward shows a disabled complete button. Otherwise the receive button is
        // visible and enabled only for a completed, unreceived quest, and its indicator lights
        // only when the event day check also passes.
        if (QuestData.ReceiveReward)
        {
            ReceiveIndicator.SetVisible(false);
            ReceiveLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_COMPLETE, StringType.UI);
            ReceiveListener.SafeSetActive(true);
            GUIHelper.UpdateButtonEnable(ReceiveListener, false);
        }
        else
        {
            bool isReceive = QuestData.Complete && QuestData.ReceiveReward == false;
            bool indicatorVisible = isReceive && isQuestEvent7Day;
            
            ReceiveIndicator.SetVisible(indicatorVisible);
            ReceiveLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RECEIVE_REWARD, StringType.UI);
            ReceiveListener.SafeSetActive(isReceive);
            GUIHelper.UpdateButtonEnable(ReceiveListener, isReceive);
        }
    }

    void SetProgress(int currentValue, int goalValue)
    {
        // Progress is capped at the goal, so 7 of 5 is shown as 5 / 5.
        if (currentValue > goalValue)
            currentValue = goalValue;

        ProgressLabel.text = string.Format("{0:n0} / {1:n0}", currentValue, goalValue);
    }
}
