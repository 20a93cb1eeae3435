/*
 * One row of a recycling list: for a start index, each BundleDatas cell shows RewardList entry
 * index plus its offset. Cells past the end or on empty placeholders are hidden, and the whole row
 * hides when its start index is out of range.
 */
using UnityEngine;

public class UIBattleZoneResultRewardSlotBundle : UIRecyclingUpdater {
	public UIBattleZoneResultRewardSlot BattleZoneResultRewardSlot;
	public UIBattleZoneResultRewardSlotBundleData[] BundleDatas;

	public override void Init () {
	}

	public override bool IsExistenceContent(int index) {
		if(index < 0 || index >= BattleZoneResultRewardSlot.RewardList.Count) {
			return false;
		}

		return true;
	}

	public override void UpdateWrapContent(int index) {
		if(IsExistenceContent(index) == false) {
			gameObject.SetActive(false);
			return;
		}
		
		gameObject.SetActive(true);
		for(int bundleIndex = 0 ; bundleIndex < BundleDatas.Length ; ++ bundleIndex) {
			// With two cells and index 4, the cells show entries 4 and 5: a top-row entry and the
			// bottom-row entry beside it.
			int bundleDataIndex = index + bundleIndex;
			if(IsExistenceContent(bundleDataIndex) == false || BattleZoneResultRewardSlot.RewardList[bundleDataIndex].Empty) {
				BundleDatas[bundleIndex].gameObject.SetActive(false);
				continue;
			}
			
			BundleDatas[bundleIndex].gameObject.SetActive(true);
			BundleDatas[bundleIndex].SetData(BattleZoneResultRewardSlot.RewardList[bundleDataIndex]);
		}
	}
}
