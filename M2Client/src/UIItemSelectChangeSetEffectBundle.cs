/*
 * Recycled list row for the set effect picker: IsExistenceContent bounds the index by the page's
 * SelectSetList, UpdateWrapContent fills the row and highlights it when its set id matches
 * SelectItemSetTableId, and rows past the end are hidden.
 */
using UnityEngine;

public class UIItemSelectChangeSetEffectBundle : UIRecyclingUpdater<PageItemSelectChangeSetEffect> 
{
	public UIItemSelectChangeSetEffectBundleData BundleData;

	public override void Init()
	{
		// Every row forwards its clicks to the page's OnClickSet.
		BundleData.EventListener.onClick = mPageView.OnClickSet;
	}

	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= mPageView.SelectSetList.Count)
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

			Item_Set_Data SetData = mPageView.SelectSetList[index];

			BundleData.Initialze(SetData);

			BundleData.SelectBundle(SetData.ID == mPageView.SelectItemSetTableId);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
