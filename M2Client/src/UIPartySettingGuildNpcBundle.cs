/*
 * Draws one row of the recycled guild shared NPC list from
 * PartySettingCharList.PartySettingGuildNpcList at a given index, and hides the row when the index
 * has no entry. A chosen NPC shows its one-based order in the selection, and an unchosen one that
 * the current info slot refuses is dimmed with a reason.
 */
using System;
using UnityEngine;

public class UIPartySettingGuildNpcBundle : UIRecyclingUpdater
{
	public UIPartySettingGuildNpcBundleData	BundleData;
	public UIPartySettingCharList			PartySettingCharList;

	/// <summary>
	/// Returns false until a PartySettingCharList is attached, so unwired rows stay hidden.
	/// </summary>
	public override bool IsExistenceContent(int index)
	{ 
		if (PartySettingCharList == null)
		{
			return false;
		}

		if(index >= 0 && index < PartySettingCharList.PartySettingGuildNpcList.Count)
		{
			return true;
		}

		return false;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			gameObject.SetActive(true);

			BundleData.Listener.onClick = PartySettingCharList.OnClickSelectGuildNpc;

			var data = PartySettingCharList.PartySettingGuildNpcList[index];

			// Selection is matched by the owner's PC DB id, the same key that SelectCharList
			// stores.
			var select = PartySettingCharList.SelectCharList.IndexOf((Int64)data.OwnerPcDbId) > -1 ? true : false;

			BundleData.SetData(data, select);

			if (select == true)
			{
				int selectIndex = PartySettingCharList.SelectCharList.IndexOf((Int64)data.OwnerPcDbId);

				// selectIndex is zero-based, so an NPC second in SelectCharList shows the number
				// 2.
				BundleData.SetSlotDimmed(false, M2Util.OutputStringFormat(M2StrID.PARTY_SELECT_NPC, selectIndex + 1));
			}
			else
			{
				int slotIndex = PartySettingCharList.SelectPartySettingInfoSlot.SelectSlotIndex;

				// Checked against the slot currently chosen on the info panel, so dimming depends
				// on which party slot is being filled.
				if (PartySettingCharList.SelectPartySettingInfoSlot.IsSettingEnableId(slotIndex, (Int64)data.OwnerPcDbId) == false)
				{
					BundleData.SetSlotDimmed(true, M2Util.OutputString(M2StrID.PARTY_NOT_SELECT_EQUAL_GROUP_NPC, StringType.UI));
				}
			}
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
}
