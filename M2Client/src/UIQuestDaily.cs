/*
 * Holds the daily quest list for one quest type and drives the recycling scroll view and the
 * accumulate-info panel from it. InitDailyContentUI fetches the player's list for the type and
 * sorts it by reward received, then completion, then table index. It then refreshes the scroll and
 * the accumulate panel. ResetUI empties the list and resets both views.
 */
using UnityEngine;
using M2Client;
using SytaVia;
using System.Collections.Generic;
using System;

public class UIQuestDaily : MonoBehaviour
{
    public UIRecyclingContent RecyclingContent;
    public UIAccumulateInfo QuestAccumulateInfo;
    [NonSerialized]
    public List<ISortableQuestData> DailyQuestList = new List<ISortableQuestData>();

    private QuestType mCurrentQuestType;

    public void ResetUI() 
    {
        DailyQuestList.Clear();
        RecyclingContent.SortAlphabetically();
        QuestAccumulateInfo.ResetUI();
    }

    public void InitDailyContentUI(QuestType questType, bool resetPosition = true)
    {
        mCurrentQuestType = questType;
        // Replaces the list reference with the player's list rather than filling the existing one.
        DailyQuestList = Player.Instance.GetDailyQuestDataList(mCurrentQuestType);
        DailyQuestList.Sort(Player.Instance.GetQuestComparison(mCurrentQuestType, QuestSortType.ReceivedReward, QuestSortType.Complete, QuestSortType.TableIndex));
        UpdateDailyScroll(resetPosition);
        QuestAccumulateInfo.InitQuestAccumulateInfoUI(mCurrentQuestType, QuestSubType.NONE);
    }

    /// <summary>
    /// With resetPosition true the content is rebuilt through SortAlphabetically; with false,
    /// ResetChild refreshes the children without that call.
    /// </summary>
    public void UpdateDailyScroll(bool resetPosition = true)
    {
        if (resetPosition)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }

    private void UpdateQuestAccumulateAnsPacketHandler(PacketBase recvedPacket)
    {
        QuestAccumulateInfo.InitQuestAccumulateInfoUI(mCurrentQuestType, QuestSubType.NONE);
    }
}
