/*
 * Recycling updater for the search result page. It fills one UISearchResultBundleData per entry of
 * SearchResultList and routes clicks back with the entry's value and key. It also plays a one-time
 * focus effect on the entry whose key matches the page's BuyKey.
 */
using SytaVia;
using System;

public class UISearchResultBundle : UIRecyclingUpdater<PageSearchResult>
{
    public UISearchResultBundleData BundleData;

    public override bool IsExistenceContent(int index)
    {
        BuildingCategory category = mPageView.Category;

        // A missing list counts as empty, so every child hides itself.
        if (mPageView.SearchResultList == null)
            return false;

        if (index < 0 || index >= mPageView.SearchResultList.Count)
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

        var category = mPageView.Category;
        var item = mPageView.SearchResultList[index];
        BundleData.SetData(item.Value, category, index);
        BundleData.Listener.onClick = ((obj) =>
        {
            mPageView.OnClickBundleData(item.Value, item.Key);
        });

        if (mPageView.BuyKey == item.Key)
        {
            // Resetting BuyKey to -1 keeps the effect from being created again when the same entry
            // scrolls back into view. The effect's render queue is placed in front of the content
            // panel.
            mPageView.BuyKey = -1;
            mPageView.BuyFx = Fx.CreateAndPlay("UI_EFFECT@FOCUS_NoLine", BundleData.transform, FxUsage.UI);
            UIAutoRenderQueue.SetAutoRenderQueuePanelForward(Content.GetComponent<UIPanel>(), mPageView.BuyFx.gameObject);
        }
    }
}
