/*
 * Fills dispatch or party slots with the player's own NPCs, resolved through Player.Instance. It
 * always opens five slots and locks none. An NPC already out on dispatch cannot be pushed in a
 * DISPATCH stage, and IsSettingEnableId refuses it in any stage type. Redraw mirrors the guild
 * panel, except that an unowned id clears its slot. Auto fill uses the base combat power
 * comparison.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;

public class UIPartySettingNpcDispatchInfoSlot : UIPartySettingNpcInfoSlot 
{
	//--------------------------------------------------------------------------------
	// Init.
	//--------------------------------------------------------------------------------
	public override void Initalize(int stageId, StageType stageType, Action<UIPartySettingCharListSlot> selectSlotAction, Action<Int64, UIPartySettingCharListSlot> removeSlotAction, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
	{
		SetInitData(stageId, stageType, selectSlotAction, removeSlotAction, stageBossAttribute);

		// Fixed at five, whatever the stage data says.
		OpenSlotCount = 5;

		mPickType = GClassHelper.NPC_PICK_TYPE.NPC;

		SetSlotEnable();
		SetPushEnableData();
		RefreshCharListSlot();
	}

	//--------------------------------------------------------------------------------
	// UIPartySettingNpcInfoSlot.
	//--------------------------------------------------------------------------------
	public override bool IsLockSlot(int index)
	{
		return false;
	}

	public override List<Int64> PushSelectCharListId(Int64 key)
	{
		// Only DISPATCH stages block a dispatching NPC here; other stages use the base rules.
		if(StageType == StageType.DISPATCH && Player.Instance.IsDispatchingNpc(key))
		{
			return GetInfoSelectList();
		}
		return base.PushSelectCharListId(key);
	}

	public override void RefreshCharListSlot()
	{
		ResetArrow();

		mPagePartySetting.DisadvantageAttrInfo.SetActive(false);

		for(int i=0;i<Slots.Length;++i)
		{
			if(InfoSelectList.Count <= i)
			{
				Slots[i].gameObject.SafeSetActive(false);
				Slots[i].Listener.onClick = null;
				Slots[i].ResetSlot();
				continue;
			}

			Slots[i].gameObject.SafeSetActive(true);

			var key = InfoSelectList[i];
		
			// NPCs the player no longer owns are cleared to 0, and their slot shows the numbered
			// select label.
			if(Player.Instance.HasNpc(key))
			{
				var pairData = Player.Instance.GetNpcClassData(key);
				var npcClassData = M2TableDB.NPC_Class.GetDataByID(pairData.ClassId);

				SetArrow(i, pairData.Attribute);

				Slots[i].SetClassByClassData(pairData);
				Slots[i].Listener.onClick = OnClickSlot;
				Slots[i].Listener.onPress = OnPressSlot;
				Slots[i].Key = key;
			}
			else
			{
				SetArrow(i, ClassAttribute.NONE);

				InfoSelectList[i] 	= 0;
				Slots[i].ResetSlot();
				Slots[i].Listener.onClick = OnClickSlot;
				Slots[i].Listener.onPress = OnPressSlot;

				Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, i + 1));
                Slots[i].Key = 0;
			}
		}

		RefreshSelectSlot();
	}

	/// <summary>
	/// Unlike the push check, this rejects a dispatching NPC for every stage type.
	/// </summary>
	public override bool IsSettingEnableId(Int64 Id)
	{

		if(InfoSelectList.Contains(Id) == true)
		{
			return false;
		}

		if(Player.Instance.IsDispatchingNpc(Id))
		{
			return false;
		}

		if(IsSettingEnableIdByBreakGroup(Id) == false)
		{
			return false;
		}

		return true;
	}

	public override List<GClassHelper.NpcPickOption> GetPickSubOptionList()
	{
		return null;
	}

	protected override List<Int64> GetAutoSetList()
	{
		return GClassHelper.GetNpcPickList(GetPickOptionList(), GetPickListFilter, GetNpcCombatpowerComparison, GetPickSubOptionList());
	}
}
