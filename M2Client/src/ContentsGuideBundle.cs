/*
 * Fills one line of the contents guide grid from the page's ContentsLockList, laying lines out in
 * a zigzag. Slots past the end of the list are hidden.
 */
using SytaVia;
using System;
using UnityEngine;

public class ContentsGuideBundle : UIRecyclingUpdater<PageContentsGuide>
{
	public ContentsGuideBundleData[] BundleData;
	
	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= mPageView.ContentsLockList.Count)
		{
			return false;
		}
		
		return true;
	}
	
	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			bool isRightUp = (index / Content.ItemCountPerLine % 2) == 0;
			for (int i=0; i< BundleData.Length; ++i)
			{
				int dataIndex = 0;
				if (isRightUp)
				{
					dataIndex = index + i;
				}
				else
				{
					dataIndex = index + Content.ItemCountPerLine - i - 1;
				}
								 
				if (mPageView.ContentsLockList.Count > dataIndex)
				{	
					BundleData[i].gameObject.SetActive(true);
					
					ContentsLock data = mPageView.ContentsLockList[dataIndex];
					BundleData[i].SetData(data, dataIndex+1, isRightUp, Content.ItemCountPerLine);
				}
				else
				{
					BundleData[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}	
}
