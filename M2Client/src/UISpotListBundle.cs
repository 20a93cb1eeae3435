/*
 * One recycled row of the world-map spot list. It is hidden when its index is outside SpotList;
 * otherwise it shows that spot, never as selected, and sends clicks to the page's OnClickSpot.
 */
using UnityEngine;

public class UISpotListBundle : UIRecyclingUpdater<PageWorldMapSpotList>
{
	public UISpotListBundleData BundleData;

	#region Update wrap content
	/// <summary>
	/// 인덱스에 해당하는 내용이 있는지 체크
	/// </summary>
	/// <param name="index"> 체크 할 Index </param>
	public override bool IsExistenceContent(int index)
	{		
		if(index < 0 || index >= mPageView.SpotList.Count)
			return false;
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if(IsExistenceContent(index))
		{
			gameObject.SetActive(true);

			BundleData.SetSpot(mPageView.SpotList[index], false);
			BundleData.SpotListener.onClick		= mPageView.OnClickSpot;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	#endregion
}
