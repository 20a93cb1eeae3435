/*
 * Recycling updater for the building search page. It fills one UISearchBundleData per data index
 * and routes clicks back to the page with that index.
 */
using UnityEngine;
using SytaVia;

public class UISearchBundle : UIRecyclingUpdater<PageSearch>
{
    public UISearchBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.SearchList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index) == false)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        var data = mPageView.SearchList[index];
        var select = index == mPageView.SelectSearchIndex;
        var category = M2EnumHelper.ToEnumFast<BuildingCategory>(data.BUILDING_CATEGORY);
        var buildingData = Player.Instance.GetBuildingData(category);

        // Without building data for the category, the entry is shown with its plain data.
        {
            // 시간마다 카운팅
            if (buildingData != null && buildingData.State == BuildingState.SEARCHING && buildingData.WorkNumberId == data.ID)
                BundleData.SetSearchingData(data, buildingData.StateEndTime, select);
            else
            {
                // Entries not being searched show either the normal or the requirement view,
                // depending on whether the player can use this search.
                var acquired = Player.Instance.IsUseableSearch((int)data.ID);
                BundleData.SetData(data, mPageView.Category, acquired, select);
            }
        }
        // The handler is reassigned on every update, so a click reports the index this object
        // shows now, not one it showed earlier.
        BundleData.Listener.onClick = ((obj) =>
        {
            mPageView.OnClickSearchBundleData(index);
        });
    }
}
