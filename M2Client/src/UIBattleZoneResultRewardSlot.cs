/*
 * Builds the flat list behind a two-row reward grid. Initialize counts the items for the bottom
 * row (party, first-clear, perfect, personal-first, abyss/event additional and failed rewards) and
 * for the top row (personal, ninth, additional). It then fills RewardList with twice the larger
 * count of empty placeholders. Each reward type is written into the first free cell of its row.
 * Even indices form the top row and odd indices the bottom row, so both rows have equal length and
 * the order of pushes decides their order within a row. RewardSlotSimpleData is the per-cell
 * record the bundle views read.
 */
using SytaVia;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Empty marks a placeholder cell still free for GetEmptyRewardData. FailRewardType marks an entry
/// from the failed-reward list.
/// </summary>
public class RewardSlotSimpleData {
	public StageFinishRewardType RewardType;
	public bool AssetRewardType;
	public bool FailRewardType;
	public ItemCategory ItemCategory;
	public int RewardAmount;
	public long RewardId;

	public bool Empty;
}

public class UIBattleZoneResultRewardSlot : UIBattleZoneResultBaseSlot {
	public UIRecyclingContent RecyclingContent;

	public List<RewardSlotSimpleData> RewardList = new List<RewardSlotSimpleData>();

	/// <summary>
	/// These row counts only size RewardList during Initialize.
	/// </summary>
	int TopLineCount;
	int BottomLineCount;

	public override void Initialize () {
		#region BOTTOM 갯수, TOP 갯수 체크
		//BottomLine 증가
		BottomLineCount = 0;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PARTY_ADD_ITEM))
			BottomLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PARTY_ADD_ITEM].Count;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PARTY_FIRST_ITEM))
			BottomLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PARTY_FIRST_ITEM].Count;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PERFECT_BONUS_ITEM))
			BottomLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PERFECT_BONUS_ITEM].Count;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PERSONAL_FIRST_ITEM))
			BottomLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PERSONAL_FIRST_ITEM].Count;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.ABYSS_OR_EVENT_ADDITIONAL_ITEM))
			BottomLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.ABYSS_OR_EVENT_ADDITIONAL_ITEM].Count;
		BottomLineCount += GBattleZoneHelper.BattleResultData.RewardFailItemList.Count;

		//TopLine 증가
		TopLineCount = 0;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PERSONAL_ITEM))	
			TopLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PERSONAL_ITEM].Count;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.NINTH_ITEM))
			TopLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.NINTH_ITEM].Count;
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.ADDITIONAL_ITEM))
			TopLineCount += GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.ADDITIONAL_ITEM].Count;
		#endregion
		
		#region RewardDatas 넣기
		RewardList.Clear();
		//가운데 맞출려면 해줘야됨. 이 아이는 top에서 쓰니까
		int lineCount = TopLineCount <= BottomLineCount ? BottomLineCount : TopLineCount;
		for(int i = 0 ; i < (lineCount * 2); ++ i) {
			RewardList.Add(CreateEmptySimpleData());
		}

		//같은 Group에 속해있는 아이템은 인접한 Index로 들어가야된다.
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PARTY_FIRST_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PARTY_FIRST_ITEM], StageFinishRewardType.PARTY_FIRST_ITEM);
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PARTY_ADD_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PARTY_ADD_ITEM], StageFinishRewardType.PARTY_ADD_ITEM);
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PERFECT_BONUS_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PERFECT_BONUS_ITEM], StageFinishRewardType.PERFECT_BONUS_ITEM);
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PERSONAL_FIRST_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PERSONAL_FIRST_ITEM], StageFinishRewardType.PERSONAL_FIRST_ITEM);

		// The top row receives ninth, then additional, then personal items, in that order.
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.NINTH_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.NINTH_ITEM], StageFinishRewardType.NINTH_ITEM, true);
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.ADDITIONAL_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.ADDITIONAL_ITEM], StageFinishRewardType.ADDITIONAL_ITEM, true);
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.PERSONAL_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.PERSONAL_ITEM], StageFinishRewardType.PERSONAL_ITEM, true);

		// This type goes to the bottom row, where it is counted.
		if(GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.ABYSS_OR_EVENT_ADDITIONAL_ITEM))
			PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.ABYSS_OR_EVENT_ADDITIONAL_ITEM], StageFinishRewardType.ABYSS_OR_EVENT_ADDITIONAL_ITEM);

		// Failed rewards come last in the bottom row.
		PushRewardItemData(GBattleZoneHelper.BattleResultData.RewardFailItemList);
		#endregion
		RecyclingContent.SortAlphabetically();
	}

	/// <summary>
	/// Copies items in order into free cells of the chosen row. When the row has no free cell it
	/// stops and drops the rest. Initialize counts every pushed type, so each row has room.
	/// </summary>
	public void PushRewardItemData(List<StageRewardItem> list, StageFinishRewardType rewardType, bool topLine = false) {
		for(int i = 0 ; i < list.Count ; ++ i) {
			RewardSlotSimpleData data = GetEmptyRewardData(topLine);
			if(data == null) {
				return;
			}
			data.ItemCategory = list[i].ItemCategory;
			data.RewardAmount = list[i].RewardAmount;
			data.RewardId = list[i].RewardId;
			data.RewardType = rewardType;
			data.Empty = false;
		} 
	}

	/// <summary>
	/// Only each pair's Value is kept, as RewardId. The category becomes -1, the amount 0, and
	/// RewardType keeps the placeholder default.
	/// </summary>
	public void PushRewardItemData(List<KeyValuePair<StageFinishRewardType, int>> list) {
		for(int i = 0 ; i < list.Count ; ++ i) {
			RewardSlotSimpleData data = GetEmptyRewardData(false);
			if(data == null) {
				return;
			}
			data.ItemCategory = (ItemCategory)(-1);
			data.RewardAmount = 0;
			data.RewardId = list[i].Value;
			data.FailRewardType = true;
			data.Empty = false;
		} 
	}

	/// <summary>
	/// Scans from the start and returns the first Empty cell on even indices for the top row or odd
	/// indices for the bottom row, or null when that row is full. With 6 cells the top row checks
	/// 0, 2 and 4.
	/// </summary>
	public RewardSlotSimpleData GetEmptyRewardData(bool topLine) {
		for(int i = 0 ; i < RewardList.Count ; ++ i) {
			if(topLine && (i % 2 == 0)) {
				if(RewardList[i].Empty) {
					return RewardList[i];
				}
			} else if(!topLine && (i % 2 == 1)) {
				if(RewardList[i].Empty) {
					return RewardList[i];
				}
			}
		}

		return null;
	}

	public RewardSlotSimpleData CreateEmptySimpleData() {
		RewardSlotSimpleData data = new RewardSlotSimpleData();
		// PARTY_ADD_ITEM is only a filler value; Empty = true is what marks the cell as free.
		data.RewardType = StageFinishRewardType.PARTY_ADD_ITEM;
		data.AssetRewardType = false;
		data.FailRewardType = false;
		data.ItemCategory = (ItemCategory)(-1);
		data.RewardAmount = 0;
		data.RewardId = 0;
		data.Empty = true;
		return data;
	}
}
