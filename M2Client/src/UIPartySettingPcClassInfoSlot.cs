/*
 * Manages the player-class slots of the party setup screen: it works out how many slots the stage
 * allows and which of them stay locked by level, fills each slot from the selected class database
 * ids, and reports the selection, combat power and save list. The selection lives in
 * InfoSelectList, where position i belongs to slot i and 0 means an empty slot. SelectSlotIndex
 * marks the slot that the next picked class fills. IsLockSlot depends on HighPcLevel, so
 * RefreshOpenSlot must run before any slot refresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using PcClassData = M2Client.PcClassData;

public class UIPartySettingPcClassInfoSlot : UIPartySettingCharListSlot
{
	/// <summary>
	/// Label per slot index that shows a locked slot's unlock level; RefreshOpenSlot hides all of
	/// them and RefreshCharListSlot shows only the locked ones.
	/// </summary>
	public UILabel[] SlotLockLevelString;
	/// <summary>
	/// Slot count the stage allows before level locks; OpenSlotCount is reduced afterwards to the
	/// unlocked part of it.
	/// </summary>
	int RealOpenSlotCount;

	/// <summary>
	/// Cached highest class level of the player, compared by IsLockSlot against the unlock levels
	/// from the config.
	/// </summary>
	int HighPcLevel;

	/// <summary>
	/// RefreshOpenSlot sets HighPcLevel and the slot counts, which the later slot refresh reads
	/// through IsLockSlot, so it runs before the slots are drawn.
	/// </summary>
	public override void Initalize(int stageId, StageType stageType, System.Action<UIPartySettingCharListSlot> selectSlotAction, System.Action<long, UIPartySettingCharListSlot> removeSlotAction, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
	{
		// SlotList 를 먼저 저장하고
		// RefreshList 를 시켜서 데이터와 SlotList 를 합쳐준다.
		SetInitData(stageId, stageType, selectSlotAction, removeSlotAction, stageBossAttribute);
		RefreshOpenSlot();
		SetSlotEnable();
		RefreshCharListSlot();
	}

	/// <summary>
	/// World boss stages allow 3 slots; other stages allow sub-job count + 1, and 1 when there is
	/// no stage data. For example, PARTY_SUB_JOB_NUM 2 gives RealOpenSlotCount 3, and if slot 2 is
	/// level-locked, OpenSlotCount ends at 2.
	/// </summary>
	public void RefreshOpenSlot()
	{
		if (StageType == StageType.WORLDBOSS)
		{
			OpenSlotCount = 3;
		}
		else if (mStageData != null)
		{
			OpenSlotCount = (int)mStageData.PARTY_SUB_JOB_NUM + 1;
		}
		else
		{
			OpenSlotCount = 1;
		}

		RealOpenSlotCount = OpenSlotCount;

		// This must be set before the loop below, because IsLockSlot compares against it.
		HighPcLevel = Player.Instance.GetHighestPcClassLevel();

		OpenSlotCount = 0;
		for (int i = 0; i < RealOpenSlotCount; i++)
		{
			if (IsLockSlot(i) == false)
			{
				++OpenSlotCount;
			}
		}
		
		// Every lock label starts hidden here; RefreshCharListSlot turns on only the ones for
		// locked slots.
		for (int index = 0; index < SlotLockLevelString.Length; ++index)
		{
			SlotLockLevelString[index].SafeSetActive(false);
		}
	}

	/// <summary>
	/// Slot 0 never locks, and a class rebirth unlocks every slot. Otherwise config entry index-1
	/// holds the level that slot needs, and a missing or non-positive entry means unlocked.
	/// Example: entries [30, 50] with HighPcLevel 40 leave slot 1 open, lock slot 2 (50 &gt; 40),
	/// and leave slot 3 open because it has no entry.
	/// </summary>
	public bool IsLockSlot(int index)
	{
		if (index <= 0)
			return false;

		if (Player.Instance.HasPcClassRebirth() == true)
		{
			return false;
		}

		if (M2SharedConfig.Instance.UNLOCK_PARTY_PC_SUB_SLOT.Count <= index - 1)
			return false;
		
		int unlockLevel = M2SharedConfig.Instance.UNLOCK_PARTY_PC_SUB_SLOT[index - 1];
		if (unlockLevel > 0)
		{
			if (unlockLevel > HighPcLevel)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Places the class with database id key in the slot chosen by SelectSlotIndex and returns the
	/// updated selection. An out-of-range or null chosen slot returns the selection unchanged.
	/// </summary>
	public override List<long> PushSelectCharListId(long key)
	{
		if(SelectSlotIndex <= -1)
		{
			return GetInfoSelectList();
		}

		if(Slots.Length <= SelectSlotIndex)
		{
			return GetInfoSelectList();
		}

		UISlot chooseSlot = Slots[SelectSlotIndex];
		if(chooseSlot == null)
		{
			return GetInfoSelectList();
		}
		
		// If the key is already selected, or the chosen index lies beyond the list, the call goes
		// to removal instead, so a second pick of the same class clears it. Ids the player doesn't
		// own are ignored.
		if(!InfoSelectList.Contains(key) && InfoSelectList.Count > SelectSlotIndex)
		{
			if(Player.Instance.HasPcClassByDbId(key))
			{
				InfoSelectList[SelectSlotIndex] = key;
				// Moves the selection cursor to the first empty entry, so consecutive picks fill
				// the slots in order.
				SetNextSelectInfoCharSlot();

				// 무기 체크
				if (User.Instance.IsVisit == false && Player.Instance.IsPcEquippedWeaponByDbId(key) == false)
				{
					SystemMessageData messageData = new SystemMessageData(M2Util.OutputString(M2StrID.POPUP_BOX_PAPER_YELLOW_TEXT, StringType.UI, true), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY);
					NotifyMgr.Instance.AddNotifyData(messageData);
				}
			}
		}
		else
		{
			return RemoveSelectCharListId(key);
		}

		RefreshCharListSlot();
		return GetInfoSelectList();
	}

	/// <summary>
	/// Clears the entry holding key and points SelectSlotIndex at the freed slot, so the next pick
	/// lands there. A key that isn't selected only triggers a redraw.
	/// </summary>
	public override List<long> RemoveSelectCharListId(long key)
	{
		if(InfoSelectList.Contains(key))
		{
			int index = InfoSelectList.IndexOf(key);
			if(Slots.Length <= index)
			{
				return InfoSelectList;
			}
			UISlot chooseSlot = Slots[index];
			if(chooseSlot == null)
			{
				return InfoSelectList;
			}

			SelectSlotIndex = index;
			// 0 is the empty marker that SetNextSelectInfoCharSlot and IsAutoPartySettingEnable
			// look for.
			InfoSelectList[index] = 0;
		}

		RefreshCharListSlot();
		return GetInfoSelectList();
	}

	/// <summary>
	/// The current selection is copied first, then SetSlotEnable runs, then the copy is applied
	/// again through SetAutoSet.
	/// </summary>
	public void CopySlotEnable()
	{
		// 갱신하기 전에 우선 저장을 해두고
		List<long> selectList = new List<long>(InfoSelectList);

		// 리프레쉬하고
		SetSlotEnable();

		// 다시 설정.
		SetAutoSet(selectList, false, false);
	}

	public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if (gameObject.activeSelf == false)
		{
			return;
		}
	}

	/// <summary>
	/// The open and locked slot counts are recomputed before the selection is applied again and the
	/// slots are redrawn.
	/// </summary>
	public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
	{
		if (gameObject.activeSelf == false)
		{
			return;
		}

		// slot 셋팅하기 전에 오픈된 슬롯이 몇개인지 체크
		RefreshOpenSlot();

		CopySlotEnable();

		RefreshCharListSlot();
	}

	/// <summary>
	/// Redraws every slot. A slot is hidden only when its index lies past both the selection list
	/// and the allowed slot count. Locked slots are cleared, lose their click handlers and show
	/// their unlock level. Open slots show the selected class, or an empty placeholder when no
	/// owned class is set.
	/// </summary>
	public override void RefreshCharListSlot()
	{
		for(int i = 0; i < Slots.Length; ++i)
		{
			Slots[i].gameObject.SafeSetActive(true);
			UIGuideInfo.RemoveGuideInfo(Slots[i].gameObject);

			if(InfoSelectList.Count <= i && RealOpenSlotCount <= i)
			{
				Slots[i].gameObject.SafeSetActive(false);
				Slots[i].Listener.onClick = null;
				Slots[i].ResetSlot();
				Slots[i].Key = 0;
			}
			else
			{
				if(IsLockSlot(i))
				{
					Slots[i].ResetSlot();
					Slots[i].Listener.onClick = null;
					Slots[i].Listener.onPress = null;
					Slots[i].SetLock(true);
					Slots[i].Key = 0;
					
					// The label needs both a label object and a config entry at index i-1, the
					// same entry IsLockSlot read.
					if (i > 0 && SlotLockLevelString.Length > i && M2SharedConfig.Instance.UNLOCK_PARTY_PC_SUB_SLOT.Count > i - 1)
					{
						SlotLockLevelString[i].SafeSetActive(true);
						SlotLockLevelString[i].text = M2Util.OutputStringFormat(M2StrID.UNLOCK_PARTY_PC_SLOT_LEVEL, M2SharedConfig.Instance.UNLOCK_PARTY_PC_SUB_SLOT[i - 1]);
						GUIHelper.UpdateButtonEnable(Slots[i].GetComponent<UIEventListener>(), false);
						if (i == 1)
						{
							UIGuideInfo.SetGuideInfo(Slots[i].gameObject, UIGuideKind.POPUP_PARTY_PC_CLASS_SELECT_2);
						}
						else if (i == 2)
						{
							UIGuideInfo.SetGuideInfo(Slots[i].gameObject, UIGuideKind.POPUP_PARTY_PC_CLASS_SELECT_3);
						}
					}
				}
				else
				{
					// A slot past the end of the selection list counts as empty (id 0).
					long pcDbid = InfoSelectList.Count <= i ? 0 : InfoSelectList[i];

					if(Player.Instance.HasPcClassByDbId(pcDbid))
					{
						PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(pcDbid);
						Slots[i].SetClassByClassData(pcClassData);
						Slots[i].Listener.onClick = OnClickSlot;
						Slots[i].Listener.onPress = OnPressSlot;
						Slots[i].Key = pcDbid;
					}
					else
					{
						Slots[i].ResetSlot();
						Slots[i].Listener.onClick = OnClickSlot;
						Slots[i].Listener.onPress = OnPressSlot;

						// The placeholder text key follows the slot index; slot 1, for example,
						// uses CODE_CHARACTER_FORMATION_1.
						string stringKey = string.Format("CODE_CHARACTER_FORMATION_{0}", i);
						string centerText = M2Util.OutputString(stringKey, StringType.UI, true);
						Slots[i].SetCenterText(centerText);
						Slots[i].Key = 0;
					}
				}
			}
		}

		RefreshSelectSlot();
	}

	/// <summary>
	/// Sets the cursor to the first entry that is 0 or below; if no entry is empty, SelectSlotIndex
	/// keeps its value.
	/// </summary>
	public void SetNextSelectInfoCharSlot()
	{
		for (int i = 0; i < InfoSelectList.Count; i++)
		{
			if (InfoSelectList[i] <= 0)
			{
				SelectSlotIndex = i;
				break;
			}
		}
	}

	/// <summary>
	/// Sums the stage-type combat power of each selected class the player owns, with no
	/// boss-attribute bonus, unlike the auto-set sorting.
	/// </summary>
	public override int GetCombatPower()
	{
		int result = 0;
		for (int i = 0; i < InfoSelectList.Count; ++i)
		{
			if(Player.Instance.HasPcClassByDbId(InfoSelectList[i]))
			{
				PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(InfoSelectList[i]);
				result += pcClassData.GetCombatPower(StageType);
			}
		}
		return result;
	}

	/// <summary>
	/// Lists every owned class id, sorted from strongest to weakest by power adjusted for the boss
	/// attribute.
	/// </summary>
	protected override List<long> GetAutoSetList()
	{
		List<long> returnList = new List<long>();

		for(int i = 0; i < Player.Instance.PcClassDic.List.Count; ++i)
		{
			returnList.Add(Player.Instance.PcClassDic.List[i].DbId);
		}
		returnList.Sort(GetPcCombatpowerComparison());
		return returnList;
	}

	/// <summary>
	/// Auto-setup is offered only when the panel is active, at least one unlocked entry is empty,
	/// and some owned class is not yet selected.
	/// </summary>
	public override bool IsAutoPartySettingEnable()
	{
		if(gameObject.activeSelf == false)
		{
			return false;
		}

		// Get비어있는 시트 갯수
		int emptySlotCount = 0;
		for (int i = 0; i < InfoSelectList.Count; ++i)
		{
			if (IsLockSlot(i))
				continue;
			
			if (InfoSelectList[i] == 0)
			{
				emptySlotCount++;
			}
		}

		// 빈슬롯이 0개면 자동설정 하지 않는다.
		if (emptySlotCount == 0)
		{
			return false;
		}

		// PC리스트를 돌면서 Party에 설정되어 있으면 리스트를 설정한다.
		var pcListEnum = Player.Instance.PcClassDic.GetEnumerator();
		while (pcListEnum.MoveNext())
		{
			if (Player.Instance.HasPcClassByClassId(pcListEnum.Current.Key) == false)
			{
				continue;
			}

			if (InfoSelectList.IndexOf(pcListEnum.Current.Value.DbId) < 0)
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Returns the entries of unlocked slots in order, with 0 for empty ones, and an empty list
	/// while the panel is inactive.
	/// </summary>
	public override List<long> GetSaveSlotList()
	{
		List<long> returnList = new List<long>();
		
		if(gameObject.activeSelf == false)
		{
			return returnList;
		}

		for (int i = 0; i < InfoSelectList.Count; i++)
		{
			if (IsLockSlot(i))
				continue;
			
			returnList.Add(InfoSelectList[i]);
		}

		return returnList;
	}

	/// <summary>
	/// Scales combat power by the attribute bonus percent against the stage boss, using integer
	/// division. Example: power 1000 with a 20 percent bonus gives 1000 * 120 / 100 = 1200.
	/// </summary>
	int GetReplaceCombatPower(long dbId)
	{
		int result = 0;
		PcClassData pcClassData = Player.Instance.GetPcClassDataByDbId(dbId);
		result = GUIHelper.GetAttributeBuffPercent(pcClassData.Attribute, StageBossAttribute);
		return pcClassData.GetCombatPower(StageType) * (100 + result) / 100;
	}

	/// <summary>
	/// Returns a comparison that puts higher adjusted power first, giving a descending sort; equal
	/// powers compare as 0.
	/// </summary>
	Comparison<long> GetPcCombatpowerComparison()
	{
		return (x,y) =>
		{
			int xCombat = GetReplaceCombatPower(x);
			int yCombat = GetReplaceCombatPower(y);

			if(xCombat > yCombat)
			{
				return -1;
			}
			if(xCombat < yCombat)
			{
				return 1;
			}
			return 0;
		};
	}
}
