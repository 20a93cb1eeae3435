/*
 * Fills one row of a recycled list. Starting at the given index, it gives each slot in BundleDatas
 * the next consecutive BonusInfoList entry.
 */
using UnityEngine;

public class UIGoodsBonusInfoListBundle : UIRecyclingUpdater<PageGoodsBonusList>
{
	public UIGoodsBonusInfoListBundleData[] BundleDatas;

	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= mPageView.BonusInfoList.Count)
			return false;

		return true;
	}
	
	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);

			for (int i = 0; i < BundleDatas.Length; ++i)
 			{
				// Slots past the list end are hidden. For example, with 3 slots, index 6 and 7
				// entries, slot 0 gets entry 6 and slots 1 and 2 hide.
				int currentIndex = index + i;
				if (IsExistenceContent(currentIndex))
				{
					BundleDatas[i].gameObject.SetActive(true);
					BundleDatas[i].SetData(mPageView.BonusInfoList[currentIndex]);
				}
				else
				{
					BundleDatas[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
