/*
 * Holds the widgets of one guild NPC row. On first access to NpcSlot it takes a UISlot from the UI
 * pool at NpcSlotPos, and it returns that slot whenever the object is disabled. SetData fills the
 * slot, name and combat power, and picks the selected or plain background. SetSlotDimmed overlays
 * the slot with a dim state and text.
 */
using UnityEngine;
using M2Client;
using M2;

public class UIPartySettingGuildNpcBundleData : UseUIPool
{
	private UISlot mNpcSlot;
	/// <summary>
	/// After OnDisable frees the slot, the next access takes a fresh one from the pool, so callers
	/// must not cache the returned slot.
	/// </summary>
	public UISlot NpcSlot
	{
		get
		{
			if (mNpcSlot == null)
			{
				SetPool();
			}
			return mNpcSlot;
		}
	}

	public GameObject	Background;
	public GameObject	Select;

	public Transform	NpcSlotPos;

	public UILabel		Name;
	public UILabel		Guild;

	public UICombatPoint CombatPoint;
	

	public M2Int64			OwnerPcId;
	public UIEventListener	Listener;

	public override void SetPool()
	{
		UIMgr.Instance.SetPool<UISlot, UIPartySettingGuildNpcBundleData>(ref mNpcSlot, this, this.NpcSlotPos, SetSlotsPostProcess);
	}

	/// <summary>
	/// The pool calls this for the new slot, which requests a UIDragScrollView component on it.
	/// </summary>
	void SetSlotsPostProcess(UISlot slot)
	{
		slot.SafeGetComponent<UIDragScrollView>();
	}

	public override void FreePool()
	{
		UIMgr.FreePool<UISlot>(ref mNpcSlot);
	}

	protected override void OnDisable()
	{
		FreePool();
	}

	public void SetData(GuildShareNpcData data, bool select)
	{
		OwnerPcId = data.OwnerPcDbId;

		NpcSlot.ResetSlot();
		NpcSlot.SetClassByClassData(data.NpcData);

		Name.text = data.OwnerName;
		// The guild label is always left empty for these rows.
		Guild.text = string.Empty;
		CombatPoint.SetCombat((int)data.NpcData.CombatPower, false, false);

		// Background and Select are exclusive: exactly one is shown.
		Background.SetActive(!select);
		Select.SetActive(select);
	}

	public void SetSlotDimmed(bool dimmed, string str)
	{
		NpcSlot.SetDimmed(dimmed);
		NpcSlot.SetCenterText(str);
	}
}
