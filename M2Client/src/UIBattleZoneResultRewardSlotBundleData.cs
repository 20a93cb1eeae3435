/*
 * One reward cell. SetData turns a RewardSlotSimpleData into a StageRewardItem and draws it in a
 * lazily pooled UISlot by category (NPC, equipment or table item). It then dims failed or
 * overflowing rewards and tints the amount label for bonuses. A VIP packet handler registered in
 * Awake reruns the event-spot label check after a VIP level-up. Pressing the slot opens a tooltip
 * for the same category. OnDisable returns the slot to the pool and stops the bonus effect.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using M2Share.Packet.CGPacket;
using EquipItem = M2Client.EquipItem;
using NpcStorageData = M2Client.NpcStorageData;

public class UIBattleZoneResultRewardSlotBundleData : MonoBehaviour, IUseUIPool {
	UISlot mSlot;
	public Transform RewardSlot;
	int mRewardIndex;
	StageRewardItem mRewardItemData;

	bool mIsBonusReward = false;
	public UILabel BonusLabel;
	Fx mBonusFx;

	EquipItem mRewardEquipData = null;
	NpcStorageData mRewardNpcStorageData = null;

	public UISlot Slot {
		get {
			if(mSlot == null)
				SetPool();
			return mSlot;
		}
	}

	/// <summary>
	/// Besides sizing the slot, this hooks its press listener to the tooltip handler.
	/// </summary>
	public void SetPool() {
		UIMgr.Instance.SetPool<UISlot, UIBattleZoneResultRewardSlotBundleData>(ref mSlot, this, RewardSlot);
		Slot.SetSize(100, 100);
		Slot.Listener.onPress = OnPressRewardItem;
	}

	public void FreePool() {
		UIMgr.FreePool<UISlot>(ref mSlot);
	}

	void Awake() {
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);		
	}

	void OnDisable() {
		FreePool();
		Fx.StopImmediately(ref mBonusFx);
	}

	public void SetData(RewardSlotSimpleData data) {
		if(data.Empty)
			return;

		StageRewardItem rewardItemData = new StageRewardItem();
		rewardItemData.ItemCategory = data.ItemCategory;
		rewardItemData.RewardAmount = data.RewardAmount;
		rewardItemData.RewardId = data.RewardId;
		SetRewardItem(rewardItemData);

		// Failed rewards get the same dim color used for food or resources that overflow storage.
		if(data.FailRewardType) {
			Slot.SetDimmed(true);
			Slot.SetDimmedColor(150, 10, 10, 127);
		}

		// This may set the label to white, but any of the three checks below can still override it
		// with the buff color. Those checks only ever set the buff color, so a single match is
		// enough.
		UpdateVipPowerState();

		if(Player.Instance.CheckStageClearMembershipReward(rewardItemData))
			Slot.SetLabelColor(GUIColor.BuffText);			

		if(data.RewardType == StageFinishRewardType.ADDITIONAL_ITEM)
			Slot.SetLabelColor(GUIColor.BuffText);

		StageContentInfo currentStageContentInfo = new StageContentInfo(StageType.BATTLE_ZONE, Player.Instance.Faction, Player.Instance.CurrentPartyStageId);
		if(Player.Instance.GetAllGoodsBonusPercent(rewardItemData.ItemCategory, currentStageContentInfo) > 0)
			Slot.SetLabelColor(GUIColor.BuffText);

		// PlayBonusFx reads this flag, so the bonus effect only plays for abyss/event additional
		// rewards.
		mIsBonusReward = (data.RewardType == StageFinishRewardType.ABYSS_OR_EVENT_ADDITIONAL_ITEM);
		BonusLabel.gameObject.SetActive(mIsBonusReward);
	}

	/// <summary>
	/// NPC and equipment rewards look up the player's own record by RewardId and keep a copy for
	/// the tooltip. Other categories treat RewardId as an item table id, using the category's first
	/// table id when RewardId is 0. Nothing is drawn if that id has no table category.
	/// </summary>
	void SetRewardItem(StageRewardItem item) {	
		mRewardItemData = item;		
		
		if(item.ItemCategory == ItemCategory.NPC) {
			NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(item.RewardId);
			mRewardNpcStorageData = new NpcStorageData(npcStorageData);
			Slot.SetClassByClassData(npcStorageData);
		} else if(item.ItemCategory == ItemCategory.EQUIPMENT) {
			long equipDbId = item.RewardId;
			EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(equipDbId);
			mRewardEquipData = new EquipItem(equipItem);
			Slot.SetItemByEquipDbData(equipItem);
		} else {			
			int itemTableId = item.RewardId != 0 ? (int)item.RewardId : GItemHelper.GetFirstItemTableIdByCategory(item.ItemCategory);
			ItemCategory category = (ItemCategory)(-1);
			if(GItemHelper.TryGetItemTableCategoryByItemTableId(itemTableId, out category)) {
				Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
				
				int amount = GetRewardItemAmount();			
				Slot.SetItemByItemTableData(itemData, amount);

				bool isFullResource = false;
				// && binds tighter than ||, so this reads as (food and food full) or (resources
				// and resources full).
				if(category == ItemCategory.FOOD && GBattleZoneHelper.mIsFullFood ||
				   category == ItemCategory.RESOURCES && GBattleZoneHelper.mIsFullResources)
					isFullResource = true;
				
				if(isFullResource) {
					Slot.SetDimmed(true);
					Slot.SetDimmedColor(150, 10, 10, 127);
				}
			}
		}
	}

	public void OnPressRewardItem(GameObject obj, bool state) {
		if(mRewardItemData.ItemCategory == ItemCategory.NPC) {
			M2.UI.OnPress(new M2ToolTip.NpcStorageToolTipData(obj, Player.Instance, mRewardNpcStorageData, state));
		} else if(mRewardItemData.ItemCategory == ItemCategory.EQUIPMENT) {
			long equipDbId = mRewardItemData.RewardId;
			EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId(equipDbId);
			M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, mRewardEquipData, state));
		} else {
			int itemTableId = mRewardItemData.RewardId != 0 ? (int)mRewardItemData.RewardId : GItemHelper.GetFirstItemTableIdByCategory(mRewardItemData.ItemCategory);
			int amount = GetRewardItemAmount();
			M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state, true, amount, M2ToolTip.ToolTipType.ITEM_TABLEID));
		}
	}

	/// <summary>
	/// Adds the battle-zone bonus for materials, food and resources to the base amount; other
	/// categories keep RewardAmount. For example, 100 food with a bonus of 20 shows 120.
	/// </summary>
	int GetRewardItemAmount() {
		int itemTableId = mRewardItemData.RewardId != 0 ? (int)mRewardItemData.RewardId : GItemHelper.GetFirstItemTableIdByCategory(mRewardItemData.ItemCategory);
		int amount = mRewardItemData.RewardAmount;
		ItemCategory category = (ItemCategory)(-1);
		if(GItemHelper.TryGetItemCategoryById(itemTableId, out category)) {
			if(category == ItemCategory.METARIAL) {
				amount += GBattleZoneHelper.GetRewardBonusValue(AdditionalBonusType.METARIAL);
			} else if(category == ItemCategory.FOOD) {
				amount += GBattleZoneHelper.GetRewardBonusValue(AdditionalBonusType.FOOD);
			} else if(category == ItemCategory.RESOURCES) {
				amount += GBattleZoneHelper.GetRewardBonusValue(AdditionalBonusType.RESOURCES);
			}
		}

		return amount;
	}

	/// <summary>
	/// Acts only when the party is in a spot above 0 whose open spot data has SPOT_TYPE "EVENT". It
	/// rewrites the amount label, adding the bonus for table items. Event materials in an ELITE
	/// spot group and event resources in a HUNTING one then turn buff-colored with the matching VIP
	/// power and white without it.
	/// </summary>
	void UpdateVipPowerState() {
		if(null == mRewardItemData) return;
		if(0 >= Player.Instance.CurrentPartySpotId) return;

		Spot_Data spot;
		if(GStageHelper.TryGetOpenSpotData(Player.Instance.CurrentPartySpotId, out spot) && null != spot && null != spot.SPOT_TYPE
			&& "EVENT" == spot.SPOT_TYPE)
		{
			if(mRewardItemData.ItemCategory == ItemCategory.NPC
				|| mRewardItemData.ItemCategory == ItemCategory.EQUIPMENT)
			{
				Slot.SetLabelAmount(mRewardItemData.RewardAmount, false);
			}
			else
			{
				Slot.SetLabelAmount(GetRewardItemAmount(), false);
			}

			EventDungeonType stageType = spot.SPOT_GROUP.ToEnumFast<EventDungeonType>(EventDungeonType.NONE);
			if(ItemCategory.EVENT_METARIAL == mRewardItemData.ItemCategory && EventDungeonType.ELITE == stageType)
			{
				if(VipSystem.Instance.HasVipPower(VIPPowerType.BATTLE_EVENT_ELITE_METARIAL_BONUS_REWARD))
				{
					Slot.SetLabelColor(GUIColor.BuffText);
				}
				else
				{
					Slot.SetLabelColor(Color.white);
				}
			}
			else if(ItemCategory.EVENT_RESOURCE == mRewardItemData.ItemCategory && EventDungeonType.HUNTING == stageType)
			{
				if(VipSystem.Instance.HasVipPower(VIPPowerType.BATTLE_EVENT_HUNTING_RESOURCE_BONUS_REWARD))
				{
					Slot.SetLabelColor(GUIColor.BuffText);
				}
				else
				{
					Slot.SetLabelColor(Color.white);
				}
			}
		}
	}

	void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket) {
		GCUpdateVIPLevelAndExpAnsPacket packet = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;

		// Packets without a level-up leave the label as it is.
		if(packet.IsLevelup == false) return;

		UpdateVipPowerState();
	}
	
	public void PlayBonusFx() {
		if(mIsBonusReward) {
			// The handle is kept so OnDisable can stop the effect.
			mBonusFx = Fx.CreateAndPlay("UI_EFFECT@LEVEL_UP_01", BonusLabel.gameObject.transform, FxUsage.UI);
		}
	}
}
