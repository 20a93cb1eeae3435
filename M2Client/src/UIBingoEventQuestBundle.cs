/*
 * Recycling row for the bingo quest list. For each index it shows and fills its bundle from the
 * page's quest list, or hides itself when the index is outside that list.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using QuestData = M2Client.QuestData;

public class UIBingoEventQuestBundle : UIRecyclingUpdater<PageBingoEvent>
{
    public UIBingoEventQuestBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        // Valid indexes run from 0 to one less than the quest count.
        if (index < 0 || index >= mPageView.BingoQuest.QuestList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            BundleData.gameObject.SetActive(true);

            QuestData questData = mPageView.BingoQuest.QuestList[index] as QuestData;
            BundleData.SetData(questData);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
