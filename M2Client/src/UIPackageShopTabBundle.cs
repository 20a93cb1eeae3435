/*
 * Recycled tab button of the package shop. Each index maps to a category in the page's TabList,
 * and the tab is selected when that category is the page's current type. All three state labels
 * get the same text, a click hands the category to OnClickTab, and out-of-range indexes hide the
 * button.
 */
using System;
using UnityEngine;
using SytaVia;

public class UIPackageShopTabBundle : UIRecyclingUpdater<PagePackageShop>
{
    public UITab Tab;

    public override bool IsExistenceContent(int index)
    {
        if(index < 0 || index >= mPageView.TabList.Count)
            return false; 

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);

            ShopCategoryType type = mPageView.TabList[index];
            string label = mPageView.GetTabString(type);

            Tab.Value = type == mPageView.Type;
            Tab.SelectLabel.text = Tab.DisableLabel.text = Tab.DeselectLabel.text = label;
            Tab.EventListener.onClick = (obj) =>
            {
                mPageView.OnClickTab(type);
            };
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
