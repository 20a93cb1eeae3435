/*
 * A recycled row for the completed-quest page: it shows the name for the class id at its index in
 * the page's QuestClassIdList and hides rows outside that list.
 */
using UnityEngine;

public class UIQuestCompleteBundle : UIRecyclingUpdater<PageQuestComplete>
{
    public UIQuestCompleteBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.QuestClassIdList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if ( IsExistenceContent( index ))
        {
            gameObject.SetActive(true);
            // Each entry's Value is the class id used to look up the name.
            BundleData.SetData(mPageView.QuestClassIdList[index].Value);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
