/*
 * Fills one quest row: the name, target and description labels, the rank image, the rewards, the
 * progress bar, and which buttons and overlays are shown. SetData clears the overlays and buttons
 * and then calls SetButtons, which reads TableId. TableId must therefore be assigned before
 * SetData, as the bundle row does. The indicator on the receive button is placed once in Awake,
 * and the focus effect is released when the object is disabled.
 */
using System;
using SytaVia;
using UnityEngine;
using M2;

public class UIQuestBundleData : MonoBehaviour
{
    public UILabel QuestName;
    public UILabel TargetName;
    public UISlider ProgressBar;
    public UILabel ProgressLabel;
    public UILabel QuestDescription;
    public UISprite Rank;
    public UIQuestReward Reward;

    public GameObject BackGroundArea;
    public GameObject Complete;


    public UIEventListener ConfirmListener;
    public UIEventListener ProgressListener;
    public UIEventListener ReceiveListener;

    public UIIndicator ReceiveIndicator;
    /// <summary>
    /// Read by SetButtons for the current count, objective and quest type, so it must match the
    /// Quest_Data passed to SetData.
    /// </summary>
    [NonSerialized] public M2Int TableId;
    [NonSerialized] public int Index;
    [NonSerialized] public QuestType QuestType;
    [NonSerialized] public QuestWindowType QuestWindowType;
    /// <summary>
    /// Released in OnDisable; nothing in this class assigns it.
    /// </summary>
    private UIFocusFx mFx;

    private void Awake()
    {
        ReceiveIndicator.UpdateIndicatorPos(ReceiveListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        ReceiveIndicator.SetVisible(true);
    }

    private void OnDisable()
    {
        UIMgr.DespawnFocusFx(ref mFx);
    }

    public void SetData(Quest_Data questData, QuestWindowType type)
    {
        // A null quest row leaves the previous contents and button state untouched.
        if (questData == null)
            return;

        QuestWindowType = type;

        BackGroundArea.SetActive(false);
        Complete.SetActive(false);
        HideAllButton();

        QuestName.text = GQuestHelper.GetQuestName(questData);
        GQuestHelper.UpdateQuestDescLabel(TargetName, questData, true);
        GQuestHelper.UpdateQuestDescLabel(QuestDescription, questData, false);
        GQuestHelper.UpdateQuestRankImage(Rank, questData);
        Reward.SetData(questData);

        SetButtons();
    }

    public void SetQuestType(QuestType type)
    {
        QuestType = type;
    }

    // 버튼들을 모두 비활성화 해준다.
    public void HideAllButton()
    {
        ConfirmListener.gameObject.SetActive(false);
        ProgressListener.gameObject.SetActive(false);
        ReceiveListener.gameObject.SetActive(false);
    }

    // 버튼등을 셋팅해준다..
    public void SetButtons()
    {
        // The button logic derives the quest type from the table id; the QuestType field set by
        // SetQuestType is not consulted here.
        int currentCount = Player.Instance.GetQuestCurrentCount(TableId);
        QuestType type = GQuestHelper.GetQuestType(TableId);
        switch (type)
        {
            // Random quests never show the complete overlay. Below the goal the progress button
            // appears only if a quick shortcut exists; at or past the goal the receive button
            // appears.
            case QuestType.RANDOM:
                {
                    int goalCount = GQuestHelper.GetObjectiveCount(TableId);
                    SetProgress(currentCount, goalCount);

                    if (currentCount < goalCount)
                    {
                        if (GQuestHelper.UseQuickShortcut(TableId))
                        {
                            ProgressListener.gameObject.SetActive(true);
                        }
                        else
                        {
                            ProgressListener.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ReceiveListener.gameObject.SetActive(true);
                    }
                }
                break;
            case QuestType.Daily_News:
            case QuestType.DAILY_PC:
            case QuestType.DAILY_TOWN:
                {
                    int goalCount = GQuestHelper.GetObjectiveCount(TableId);
                    SetProgress(currentCount, goalCount);

                    // A daily quest whose reward was already taken shows the complete overlay
                    // whatever its counts are, so this check comes before the goal comparison.
                    if (Player.Instance.IsReceivedRewardDailyQuest(type, TableId))
                    {
                        BackGroundArea.SetActive(true);
                        Complete.SetActive(true);
                    }
                    else if (currentCount < goalCount)
                    {
                        if (GQuestHelper.UseQuickShortcut(TableId))
                        {
                            ProgressListener.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        ReceiveListener.gameObject.SetActive(true);
                    }
                }
                break;
            case QuestType.STORY:
            case QuestType.QUEST_EVENT:
                {
                    int goalCount = GQuestHelper.GetObjectiveCount(TableId);
                    SetProgress(currentCount, goalCount);

                    // Story and event quests are judged against the player's current story quest
                    // of the same type; the row's own progress data is looked up by table id.
                    M2Client.QuestData curStoryQuestData = Player.Instance.GetCurrentStoryQuest(type);
                    M2Client.QuestData storyQuestData = Player.Instance.GetStoryQuestData(type, TableId);
                    if (storyQuestData != null)
                    {
                        // Only the current story quest can show progress or receive buttons, or
                        // the complete overlay once its reward is taken.
                        if (storyQuestData.Id == curStoryQuestData.Id)
                        {
                            if (currentCount < goalCount)
                            {
                                if (GQuestHelper.UseQuickShortcut(TableId))
                                {
                                    ProgressListener.gameObject.SetActive(true);
                                }
                            }
                            else
                            {
                                if (curStoryQuestData.ReceiveReward)
                                {
                                    BackGroundArea.SetActive(true);
                                    Complete.SetActive(true);
                                }
                                else
                                {
                                    ReceiveListener.gameObject.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            // Any other story quest is greyed. It is marked complete only when the
                            // current quest's table INDEX is greater: with the current quest at
                            // INDEX 5, a quest at 3 shows complete, while one at 7 is only greyed
                            // as not yet reached.
                            BackGroundArea.SetActive(true);
                            
                            Quest_Data curQuestTable = M2TableDB.Quest.GetDataByID(curStoryQuestData.Id);
                            Quest_Data thisQuestTable = M2TableDB.Quest.GetDataByID(storyQuestData.Id);
                            // 완료 퀘스트
                            if (curQuestTable.INDEX > thisQuestTable.INDEX)
                                Complete.SetActive(true);
                        }
                    }
                    else
                    {
                        // 완료 전체
                        BackGroundArea.SetActive(true);
                        Complete.SetActive(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The count is clamped to the goal, so 12 of 10 shows "10 / 10" with a full bar. The n0 format
    /// adds group separators, as in "1,500 / 2,000".
    /// </summary>
    public void SetProgress(int currentValue, int goalValue)
    {
        if (currentValue > goalValue)
            currentValue = goalValue;
        ProgressBar.value = (float) currentValue / (float)goalValue;
        ProgressLabel.text = string.Format("{0:n0} / {1:n0}", currentValue, goalValue);
    }
}
