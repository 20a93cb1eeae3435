/*
 * Recycling list item for the accumulated bingo rewards. It shows the entry at a given index of
 * the page's BingoAccReward.RewardList through BundleData, and hides itself for any index outside
 * that list.
 */
using UnityEngine;
using M2;

public class UIBingoEventRewardBundle : UIRecyclingUpdater<PageBingoEvent>
{
	public UIBingoEventRewardBundleData BundleData;

	public override void Init()
	{
		// Init has to run before UpdateWrapContent, because SetData copies these two delegates
		// onto the slot's listener; before Init they are null.
		BundleData.OnClickItemSlot = new UIEventListener.VoidDelegate(mPageView.BingoAccReward.OnClickAccumulateReward);
		BundleData.OnItemSlotPressed = new UIEventListener.BoolDelegate(mPageView.BingoAccReward.OnItemSlotPressed);
	}


	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || index >= mPageView.BingoAccReward.RewardList.Count)
			return false;

		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);
			BundleData.gameObject.SetActive(true);

			var info = mPageView.BingoAccReward.RewardList[index];
			BundleData.SetData(info);

		}
		else
			gameObject.SetActive(false);
	}
}
