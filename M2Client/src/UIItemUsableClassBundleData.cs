/*
 * Shows one usable-class entry as a pooled slot plus a name label. The slot is taken from the UI
 * pool on first access to Slot and returned by FreePool. SetData treats the name "ALL" as every
 * class and hides the slot. Otherwise LIMIT_MONSTER_ID looks the name up as an NPC class, and any
 * other limit type looks it up as a player class, passing the player's faction attribute to the
 * slot.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class UIItemUsableClassBundleData : UseUIPool
{
	UISlot mSlot = null;
	/// <summary>
	/// The first read calls SetPool, so mSlot is filled on demand.
	/// </summary>
	public UISlot Slot
	{
		get
		{
			if (null == mSlot)
			{
				SetPool();
			}
			return mSlot;
		}
	}
	public GameObject SlotRoot;

	public UILabel ClassName;

	public override void SetPool()
	{
		UIMgr.Instance.SetPool<UISlot, UIItemUsableClassBundleData>(ref mSlot, this, SlotRoot);
	}

	public override void FreePool()
	{
		UIMgr.FreePool<UISlot>(ref mSlot);
	}

	public void SetData(EquipLimitType limitType, string className)
	{
		if (className == "ALL")
		{
			Slot.gameObject.SetActive(false);
			ClassName.text = M2Util.OutputString(M2StrID.ITEM_USEABLECLASS_ALL, StringType.UI, true);
		}
		else
		{
			if (limitType == EquipLimitType.LIMIT_MONSTER_ID)
			{
				NPC_Class_Data NPCClass = M2TableDB.NPC_Class.GetDataByCLASS(className);
				Slot.gameObject.SetActive(true);

				M2Client.NpcIllustrateData illustrateData = new M2Client.NpcIllustrateData((int)NPCClass.ID);
				Slot.SetClassBySimpleData(illustrateData);

				ClassName.text = GClassHelper.GetNpcClassName(NPCClass);
			}
			else
			{
				PC_Class_Data PCClass = M2TableDB.PC_Class.GetDataByCLASS(className);
				Slot.gameObject.SetActive(true);

				Slot.SetClassByPcClassId((int)PCClass.ID, GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction));

				ClassName.text = M2Util.OutputString(PCClass.STRING, StringType.NORMAL, true);
			}
		}
	}

}
