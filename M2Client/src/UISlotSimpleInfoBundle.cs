/*
 * One recycled row of a scrolling list that holds several artifact slots side by side, each bound
 * to an entry of the page's CubeList. Init wires every slot's click to the page's OnClickInfo.
 * UpdateWrapContent hides the row when its index is past the list; otherwise it fills the slots
 * from consecutive entries and hides slots that run past the end.
 */
using UnityEngine;

public class UISlotSimpleInfoBundle : UIRecyclingUpdater<PageSelectArtifactInfo>
{
	public UISlotSimpleInfoBundleData[] BundleDatas;

	#region Constructor
	public override void Init()
	{
		for(int i =0; i < BundleDatas.Length; i++)
		{
			BundleDatas[i].OnClickEventListener.onClick		= mPageView.OnClickInfo;
		}
	}
	#endregion

	public override bool IsExistenceContent(int index)
	{
		if(index < 0 || index >= mPageView.CubeList.Count)
			return false;
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if(IsExistenceContent(index))
		{
			gameObject.SetActive(true);

			for(int i = 0; i < BundleDatas.Length; i++)
			{
				// Slot i shows entry index + i; with 3 slots, index 6 shows entries 6, 7 and 8.
				int				selectIndex			= index + i;
				if(IsExistenceContent(selectIndex))
				{
					BundleDatas[i].SafeSetActive(true);
					SytaVia.CubeSelectType	cubeType	= mPageView.CubeSelectType;
					// Selection compares the entry's key with the page's SelectIndex, not its
					// position in the list.
					bool			isSelect			= mPageView.CubeList[selectIndex].Key == mPageView.SelectIndex;
					BundleDatas[i].SetSelectArtifactData(mPageView.CubeList[selectIndex].Key, mPageView.CubeList[selectIndex].Value, isSelect, UISlotSimpleInfoBundleData.UISlotSimpleInfoType.SelectArtifactInfo, cubeType);
				}
				else
				{
					BundleDatas[i].SafeSetActive(false);
				}
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
