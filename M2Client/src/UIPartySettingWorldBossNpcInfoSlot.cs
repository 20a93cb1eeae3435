/*
 * Lists the NPCs picked for a world boss party, with one slot per PARTY_NPC_NUM in the stage data.
 * Initalize sets the slot count and pick type before enabling and drawing the slots.
 * RefreshCharListSlot redraws from InfoSelectList and clears any entry whose NPC the player no
 * longer has. IsSettingEnableId decides which NPCs may still be picked.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using NpcClassData = M2Client.NpcClassData;

public class UIPartySettingWorldBossNpcInfoSlot : UIPartySettingNpcInfoSlot
{
	public override void Initalize(int stageId, StageType stageType, Action<UIPartySettingCharListSlot> selectSlotAction, Action<long, UIPartySettingCharListSlot> removeSlotAction, ClassAttribute stageBossAttribute = (ClassAttribute)(-1))
	{
		base.SetInitData(stageId, stageType, selectSlotAction, removeSlotAction, stageBossAttribute);
		base.OpenSlotCount = (int)this.mStageData.PARTY_NPC_NUM;
		this.mPickType = GClassHelper.NPC_PICK_TYPE.NPC;
		base.SetSlotEnable();
		base.SetPushEnableData();
		base.RefreshCharListSlot();
	}

	/// <summary>
	/// No slot is ever locked here.
	/// </summary>
	public override bool IsLockSlot(int index)
	{
		return false;
	}

	public override void RefreshCharListSlot()
	{
		base.ResetArrow();
		this.mPagePartySetting.DisadvantageAttrInfo.SetActive(false);
		for (int i = 0; i < this.Slots.Length; i++)
		{
			if (base.InfoSelectList.Count <= i)
			{
				GameObjectExt.SafeSetActive(this.Slots[i].gameObject, false);
				this.Slots[i].Listener.onClick = null;
				this.Slots[i].ResetSlot();
			}
			else
			{
				GameObjectExt.SafeSetActive(this.Slots[i].gameObject, true);
				long num = base.InfoSelectList[i];
				// An owned NPC is drawn in the slot along with its attribute arrow.
				if (Player.Instance.HasNpc(num))
				{
					NpcClassData npcClassData = Player.Instance.GetNpcClassData(num);
					NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
					base.SetArrow(i, npcClassData.Attribute);
					this.Slots[i].SetClassByClassData(npcClassData);
					this.Slots[i].Listener.onClick = new UIEventListener.VoidDelegate(this.OnClickSlot);
					this.Slots[i].Listener.onPress = new UIEventListener.BoolDelegate(this.OnPressSlot);
					this.Slots[i].Key = num;
				}
				else
				{
					base.SetArrow(i, (ClassAttribute)(-1));
					// Writes 0 back, so an NPC the player no longer has drops out of the selection
					// itself and not just the display.
					base.InfoSelectList[i] = 0u;
					this.Slots[i].ResetSlot();
					this.Slots[i].Listener.onClick = new UIEventListener.VoidDelegate(this.OnClickSlot);
					this.Slots[i].Listener.onPress = new UIEventListener.BoolDelegate(this.OnPressSlot);
					string slotCenterDesc = this.GetSlotCenterDesc(i);
					// The center text shows the slot description, when there is one, above a
					// 1-based slot number; slot index 0 shows number 1.
					if (!slotCenterDesc.IsNullOrEmtpyOrZero())
					{
						this.Slots[i].SetCenterText(string.Format("{0}\n{1}", slotCenterDesc, M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, new object[]
						{
							i + 1
						})));
					}
					else
					{
						this.Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, new object[]
						{
							i + 1
						}));
					}
					this.Slots[i].Key = 0u;
				}
			}
		}
		base.RefreshSelectSlot();
	}

	/// <summary>
	/// An NPC can be picked only if it is not already chosen, not dead in the world boss, and
	/// allowed by its break group.
	/// </summary>
	public override bool IsSettingEnableId(long Id)
	{
		return !base.InfoSelectList.Contains(Id) && !Player.Instance.IsWorldBossDeadNpc(Id) && base.IsSettingEnableIdByBreakGroup(Id);
	}

	/// <summary>
	/// No sub options are offered for world boss picks.
	/// </summary>
	public override List<GClassHelper.NpcPickOption> GetPickSubOptionList()
	{
		return null;
	}
}
