/*
 * Recycled cell for one coin shop category tab. It labels the tab from the page's tab list and
 * marks it selected when it matches the page's current category. Clicks go to the page, and an
 * indicator shows when IndicatorMgr reports something free for that category. Awake places the
 * indicator inside the tab button once.
 */
using UnityEngine;
using SytaVia;

public class UICoinShopTabBundle : UIRecyclingUpdater<PageCoinShop>
{
    public UITab Tab;
    public UIIndicator Indicator;

    void Awake()
    {
        Indicator.UpdateIndicatorPos(Tab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }


    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.TabList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if(IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);

            ShopCategoryType type = mPageView.TabList[index];
            string name = mPageView.GetTabString(type);

            // The same name goes on all three tab states, so the text does not change with
            // selection or disabling.
            Tab.Value = (type == mPageView.Type);
            Tab.SelectLabel.text = Tab.DisableLabel.text = Tab.DeselectLabel.text = name;

            // type is a new local on each call, so a recycled cell's click reports the category it
            // shows now, not the one it showed before.
            Tab.EventListener.onClick = delegate { mPageView.OnClickTab(type); };
            UIFocusInfo.SetFocusInfo(Tab.EventListener, UIFocusKind.COINSHOP_TAB, index + 1);

            UIIndicatorHelper.SafeSetVisible(Indicator, IndicatorMgr.Instance.IsShopFreeEnable(type));
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
