/*
 * Recycled row for the outpost quest list: for an index inside the page's QuestList it passes that
 * quest to BundleData, otherwise it deactivates itself.
 */
using UnityEngine;

public class OutpostQuestBundle : UIRecyclingUpdater<PageOutpostReward>
{
	public OutpostQuestBundleData BundleData = null;

    public override bool IsExistenceContent(int index)
    {
        if (0 <= index && index < mPageView.QuestList.Count)
            return true;
        else
            return false;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
            BundleData.SetData(mPageView.QuestList[index]);
        else
            gameObject.SetActive(false);
    }
}
