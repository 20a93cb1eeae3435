/*
 * Shows an NPC class in a pooled slot with its name, and optionally its rank mark and class role.
 * Both SetData overloads end in the one that picks the layout by UIType, and the slot comes from
 * the UI pool on first access.
 */
using System;
using M2Client;
using UnityEngine;

public class UIRankNpcInfo : UseUIPool
{
	public enum UIType
	{
		SLOT_ALL = 0,
		SLOT_LABEL,
	}

	private UISlot mSlot;

	public GameObject SlotRoot;
	public UILabel LevelName;
	public UINpcRank NpcRank;
	public UILabel ClassRole;

	public UISlot Slot
	{
		get
		{
			if (mSlot == null)
				SetPool();

			return mSlot;
		}
	}

	public override void SetPool()
	{
		UIMgr.Instance.SetPool(ref mSlot, this, SlotRoot);
	}

	public override void FreePool()
	{
		UIMgr.FreePool(ref mSlot);
	}

	public void ResetData()
	{
		Slot.ResetSlot();
		NpcRank.SafeSetActive(false);
		LevelName.text = String.Empty;
		ClassRole.text = String.Empty;
	}

	public void SetData(BaseCombatRankData combatRankData, UIRankNpcInfo.UIType type)
	{
		NpcClassData data = new NpcClassData(combatRankData);
		SetData(data, type);
	}

	public void SetData(NpcClassData npcData, UIRankNpcInfo.UIType type)
	{
		// Only SLOT_LABEL shows the rank and role; SLOT_ALL or any other value hides the rank and
		// clears the role.
		if (type == UIRankNpcInfo.UIType.SLOT_LABEL)
			SetSlotLabelData(npcData);
		else
			SetSlotAllData(npcData);
	}

	private void SetSlotAllData(NpcClassData npcData)
	{
		Slot.SetClassByClassData(npcData);
		LevelName.text = GClassHelper.GetNpcClassName(npcData.ClassId);
		NpcRank.SafeSetActive(false);
		ClassRole.text = String.Empty;
	}

	private void SetSlotLabelData(NpcClassData npcData)
	{
		// The class table row supplies the string id for the role text set below.
		NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);

		Slot.SetClassByClassData(npcData);

		LevelName.text = GClassHelper.GetNpcClassName(npcData.ClassId);
		NpcRank.SetRankWithoutCircle(npcData);
		ClassRole.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS, M2Util.OutputString(classData.STRING, StringType.NORMAL));
	}
}
