/// <summary>
/// A recycled tab button of the cash shop. For an index inside the page's TabList, it puts the tab
/// name on all three labels, marks the tab selected when it matches the current type, routes clicks
/// to OnClickTab, and shows the indicator when the shop reports a free item for that type. Indices
/// outside the list hide the tab.
/// </summary>
public class UICashShopTabBundle : UIRecyclingUpdater<PageCashShop>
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
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);

			var type = mPageView.TabList[index];
			string tabString = mPageView.GetTabString(type);

			// One text is shared by the disabled, selected and deselected labels.
			Tab.Value = (type == mPageView.Type);
			Tab.DisableLabel.text = Tab.SelectLabel.text = Tab.DeselectLabel.text = tabString;

			// The lambda captures this call's local type, and assigning onClick replaces the
			// handler from the row's previous use.
			Tab.EventListener.onClick = (obj) => { mPageView.OnClickTab(type); };

			UIFocusInfo.SetFocusInfo(Tab.EventListener, UIFocusKind.CASHSHOP_TAB, index + 1);

			UIIndicatorHelper.SafeSetVisible(Indicator, IndicatorMgr.Instance.IsShopFreeEnable(type));
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
