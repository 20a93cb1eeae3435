/*
 * Header for the 7-day event quest list: the event title, a remaining-time label and the list
 * position. UpdateUI reads the current day and tab from the page, refreshes the list content,
 * scrolls to the first quest whose reward is ready, and restarts a timer coroutine that ticks once
 * a second. The timer shows a countdown once the player's play day has reached the viewed day, and
 * a day-progress text before that. It shows an end text and stops once the play day passes 21.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;

public class UIQuest7DayEventQuestInfo : MonoBehaviour
{
    public PageQuest7DayEvent PageView;
    public UILabel TitleLabel;
    public UILabel RemainTimeLabel;
    public UIRecyclingContent QuestContent;

    public void UpdateUI(bool resetPosition)
    {
        // Stopping coroutines first keeps only one timer running after repeated UpdateUI calls.
        StopAllCoroutines();

        int                 currentDay  = PageView.CurrentDay;
        int                 currentPlayDay = Player.Instance.GetQuestEvent7PlayDay();
        Quest_7day_Event_Group_Data groupData = M2TableDB.Quest_7day_Event_Group.GetDataByID(currentDay);

        // The day's group row lists one event name per tab, indexed by the tab type's integer
        // value.
        string eventName = groupData.EVENT[(int)PageView.CurrentEventTabType];
        Quest_7day_Event_Data      eventData      = M2TableDB.Quest_7day_Event.GetDataByNAME(eventName);
        TitleLabel.text = M2Util.OutputString(eventData.STR_EVENT_DESC, StringType.NORMAL);

        // content
        if (resetPosition)
            QuestContent.SortAlphabetically();
        else
            QuestContent.ResetChild();

        // The scroll target starts at 0 and becomes the first quest that is complete but not yet
        // received. For example, with quests 0 and 1 received and quest 2 complete, the list
        // scrolls to 2.
        int scrollPosition = 0;

        List<Quest7DayData> questList = PageView.GetQuestDataList(currentDay, PageView.CurrentEventTabType);
        if (questList != null)
        {
            for (var i = 0; i < questList.Count; i++)
            {
                Quest7DayData questData = questList[i];
                if (questData.Complete == true && questData.ReceiveReward == false)
                {
                    scrollPosition = i;
                    break;
                }
            }
        }

        GUIHelper.SetScrollViewPosition(QuestContent, scrollPosition, questList != null ? questList.Count : 0);

        StartCoroutine(Co_EventTimer());
    }

    IEnumerator Co_EventTimer()
    {
        bool        needRefresh = false;
        DateTime startedDate = Player.Instance.GetQuestEvent7StartedDate();

        while (true)
        {
            int currentEventDay = PageView.CurrentDay;
            int currentPlayDay = Player.Instance.GetQuestEvent7PlayDay();

            if (currentPlayDay > 21)
            {
                RemainTimeLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_EVENT_END, StringType.UI);
                break;
            }

            // needRefresh records that the viewed day was ahead of the play day. When the play day
            // catches up while the page stays open, the list is redrawn once.
            if (currentPlayDay >= currentEventDay)
            {
                if (needRefresh)
                {
                    needRefresh = false;
                    QuestContent.ResetChild();
                }

                // The countdown targets 21 days after the start date read when the coroutine
                // began.
                DateTime eventStartedDate = startedDate.AddDays(21);
                RemainTimeLabel.text = GUIHelper.GetTimeStringDetailDay_Remain(eventStartedDate);
            }
            else
            {
                needRefresh = true;
                RemainTimeLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_QUEST_7DAY_EVENT_PROGRESS_DAY, PageView.CurrentDay);
            }
            

            yield return new WaitForSeconds(1.0f);
        }
    }
}
