/*
 * Loads the player's bingo daily quests, sorts them, and refreshes the recycling list whose
 * bundles read QuestList.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class UIBingoEventQuest : MonoBehaviour
{
    public UIRecyclingContent RecyclingContent;

    [System.NonSerialized]
    public List<ISortableQuestData> QuestList;

    public void UpdateUI(bool resetScroll)
    {
        // Quest 정보 Update
        UpdateBingoQuestList();

        if (resetScroll)
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            RecyclingContent.ResetChild();
        }
    }

    private void UpdateBingoQuestList()
    {
        QuestList = Player.Instance.GetDailyQuestDataList(QuestType.BINGO);
        // Sorted with the quest-event comparison by received reward, then completion, then table
        // index.
        QuestList.Sort(Player.Instance.GetQuestComparison(QuestType.QUEST_EVENT, QuestSortType.ReceivedReward, QuestSortType.Complete, QuestSortType.TableIndex));
    }
}
