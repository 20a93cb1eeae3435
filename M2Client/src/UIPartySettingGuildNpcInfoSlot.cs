/*
 * Fills party slots with NPCs shared through the guild. Each entry is a guild share NPC id that
 * Player.Instance resolves to class data, and 0 marks an empty slot. The open slot count comes
 * from the stage's PARTY_GUILD_NPC_NUM. PushSelectCharListId toggles an id into the chosen slot,
 * and RefreshCharListSlot redraws all slots. Auto fill ranks candidates by attribute-adjusted
 * combat power and skips those whose break group is already used. Guild leave, dismiss and kick
 * packets registered in Awake refresh the panel, so NPCs that are no longer reachable are dropped.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet;
using M2Client;
using CGPacket = M2Share.Packet.CGPacket;
using NpcClassData = M2Client.NpcClassData;

public class UIPartySettingGuildNpcInfoSlot : UIPartySettingNpcInfoSlot
{
	//--------------------------------------------------------------------------------
	// 원정대 길드 공유 NPC 정보 슬롯
	//--------------------------------------------------------------------------------

	//============
	//	Init.
	//============
	void Awake()
	{
		//길드 탈퇴.
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_GuildLeaveAnsPacketId, GuildLeaveAnsPacketHandler);
		//길드 해산.
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_GuildDismissAnsPacketId, GuildDismissAnsPacketHandler);
		//길드에서 강퇴되었을때.
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_GuildKickedNotifyPacketId, GuildKickedNotifyPacketHandler);
	}

	/// <summary>
	/// The count is read from mStageData right after SetInitData receives the stage id.
	/// </summary>
	public override void Initalize(int stageId, StageType stageType, Action<UIPartySettingCharListSlot> selectSlotAction, Action<Int64, UIPartySettingCharListSlot> removeSlotAction, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
	{
		SetInitData(stageId, stageType, selectSlotAction, removeSlotAction, stageBossAttribute);

		OpenSlotCount = (int)mStageData.PARTY_GUILD_NPC_NUM;

		// Only the panel is hidden; setup continues, so the slot lists stay consistent.
		if(OpenSlotCount <= 0)
		{
			gameObject.SafeSetActive(false);
		}

		mPickType = GClassHelper.NPC_PICK_TYPE.GUILD_SHARE_NPC;

		SetSlotEnable();
		SetPushEnableData();
		RefreshCharListSlot();
	}

	//--------------------------------------------------------------------------------
	// GClassHelper.NpcPickOption
	//--------------------------------------------------------------------------------
	public override bool IsNpcPickOptionDataEnable()
	{
		// True only when the stage's NPC condition targets guild NPCs or all NPCs, and this panel
		// is the GUILD_NPC slot.
		if (mStageData.PARTY_NPC_COND_TARGET == "GUILD_NPC" || mStageData.PARTY_NPC_COND_TARGET == "ALL")
		{
			if (SlotType == PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC)
			{
				return true;
			}
		}
		return false;
	}

	//--------------------------------------------------------------------------------
	// GClassHelper.NpcPickData
	//--------------------------------------------------------------------------------
	public override List<Int64> PushSelectCharListId(Int64 key)
	{
		// With no valid chosen slot, the list comes back unchanged.
		if(SelectSlotIndex <= -1)
		{
			return GetInfoSelectList();
		}

		if(Slots.Length <= SelectSlotIndex)
		{
			return GetInfoSelectList();
		}

		// Pushing an id that is already chosen removes it, so a second click on an NPC deselects
		// it.
		if(InfoSelectList.Contains(key))
		{
			return RemoveSelectCharListId(key);
		}

		if(IsSettingEnableId(SelectSlotIndex, key) == false)
		{
			return GetInfoSelectList();
		}

		// The id cannot already be in the list here, so the else branch runs only when
		// SelectSlotIndex lies past the end of InfoSelectList.
		if(InfoSelectList.Contains(key) == false && InfoSelectList.Count > SelectSlotIndex)
		{
			// Replaces whatever occupied the chosen slot, then moves the selection on to the next
			// slot.
			InfoSelectList[SelectSlotIndex] = key;

			SetNextSelectInfoCharSlot();
		}
		else
		{
			return RemoveSelectCharListId(key);
		}

		RefreshCharListSlot();

		return GetInfoSelectList();
	}

	public override void RefreshCharListSlot()
	{
		ResetArrow();

		mPagePartySetting.DisadvantageAttrInfo.SetActive(false);

		for(int i=0;i<Slots.Length;++i)
		{
			// Slots beyond the list's length are hidden and cleared.
			if(InfoSelectList.Count <= i)
			{
				Slots[i].gameObject.SafeSetActive(false);
				Slots[i].Listener.onClick = null;
				Slots[i].ResetSlot();
				continue;
			}

			Slots[i].gameObject.SafeSetActive(true);

			var key = InfoSelectList[i];
			var pairData = Player.Instance.GetGuildShareNpcClassData(key);

			// When the id no longer resolves, for example after leaving the guild, the entry is
			// set to 0 so later passes treat the slot as empty.
			if(pairData != null)
			{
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

				var centerText = GetSlotCenterDesc(i);
				// For slot index 1 with a description, the text shows the description, a line
				// break, and the select label numbered 2.
				if(!centerText.IsNullOrEmtpyOrZero())
				{
					Slots[i].SetCenterText(string.Format("{0}\n{1}", centerText, M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, i + 1)));
				}
				else
				{
					Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, i + 1));
				}
                Slots[i].Key = 0;
			}
		}

		RefreshSelectSlot();

	}

	public override int GetCombatPower()
	{
		int combatPoint = 0;
		// Empty entries (0) are skipped, and each NPC's power is taken for the current StageType.
		for (int i = 0; i < InfoSelectList.Count; i++)
		{
			if(InfoSelectList[i] > 0)
			{
				NpcClassData data = Player.Instance.GetGuildShareNpcClassData(InfoSelectList[i]);
				combatPoint += data.GetCombatPower(StageType);
			}
		}

		return combatPoint;
	}

	/// <summary>
	/// Multiplies before dividing: a power of 1000 with a 20 percent buff gives 1000 * 120 / 100 =
	/// 1200, and any fraction is truncated.
	/// </summary>
	protected int GetReplaceCombatPower(NpcClassData data)
	{
		int attributeBuff = 0;
		attributeBuff = GUIHelper.GetAttributeBuffPercent(data.Attribute, StageBossAttribute);
		return data.GetCombatPower(StageType) * (100 + attributeBuff) / 100;
	}

	/// <summary>
	/// Sorts in descending order, so a stronger NPC is placed before a weaker one.
	/// </summary>
	protected Comparison<Int64> GetGuildShareNpcCombatpowerComparison()
	{
		return (x, y) =>
		{
			NpcClassData left = Player.Instance.GetGuildShareNpcClassData(x);
			NpcClassData right = Player.Instance.GetGuildShareNpcClassData(y);

			int xCombatPoint = GetReplaceCombatPower(left);
			int yCombatPoint = GetReplaceCombatPower(right);

			if (xCombatPoint > yCombatPoint)
			{
				return -1;
			}

			if (xCombatPoint < yCombatPoint)
			{
				return 1;
			}

			return 0;
		};
	}

	/// <summary>
	/// Accepts only ids that are not already chosen, are allowed by break group, and that Player
	/// reports as available for PARTY_MEMBER use.
	/// </summary>
	public override bool IsSettingEnableId(Int64 Id)
	{
		if(InfoSelectList.Contains(Id) == true)
		{
			return false;
		}

		if(IsSettingEnableIdByBreakGroup(Id) == false)
		{
			return false;
		}

		if(Player.Instance.IsAvailableGuildShareNpc(Id, GuildNpcContentsType.PARTY_MEMBER) == false)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// The slot-specific push rule is checked first, then the general rules.
	/// </summary>
	public override bool IsSettingEnableId(int slotIndex, Int64 Id)
	{
		if(IsPushEnableId(Id, slotIndex) == false)
		{
			return false;
		}

		if(IsSettingEnableId(Id) == false)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Used as the auto-pick filter. An id is rejected when its break group name matches that of
	/// any id already in the list. For example, if the list holds an NPC of group A, another NPC of
	/// group A is refused.
	/// </summary>
	public override bool GetPickListFilter(List<Int64> list, Int64 id)
	{
		Dictionary<string, bool> dic = new Dictionary<string, bool>();

		if(IsSettingEnableId(id) == false)
		{
			return false;
		}

		for(int i = 0; i < list.Count; i++)
		{
			string s = Player.Instance.GetGuildShareNpcBreakGroupName(list[i]);
			dic[s] = true;
		}

		string value = Player.Instance.GetGuildShareNpcBreakGroupName(id);
		if(dic.ContainsKey(value) == true)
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
		// The comparison is passed as a factory method, not as an already built comparison.
		return GClassHelper.GetNpcPickList(GetPickOptionList(), GetPickListFilter, GetGuildShareNpcCombatpowerComparison, GetPickSubOptionList());
	}

	private void GuildLeaveAnsPacketHandler(PacketBase recvedPacket)
	{
		RefreshPartySettingCharList();
	}

	private void GuildDismissAnsPacketHandler(PacketBase recvedPacket)
	{
		RefreshPartySettingCharList();
	}

	private void GuildKickedNotifyPacketHandler(PacketBase recvedPacket)
	{
		RefreshPartySettingCharList();
	}

	public void RefreshPartySettingCharList()
	{
		// A hidden panel, such as one whose stage opens no guild slots, ignores the guild packets.
		if(gameObject.activeSelf == false)
		{
			return;
		}

		SetSlotEnable();

		RefreshCharListSlot();

		// The shared character list is rebuilt only when it currently shows this panel's type.
		if(mPagePartySetting.SelectCharListType == this.SlotType)
		{
			mPagePartySetting.PartySettingCharList.SetSelectList(GetInfoSelectList());
			mPagePartySetting.PartySettingCharList.RefreshList();
		}

		mPagePartySetting.RefreshInfoSlot();
	}
}
