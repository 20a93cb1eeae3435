/*
 * Shows one row of the guild NPC share inventory in a recycling list. Each slot displays one NPC
 * from the page's mShowNpcList and sends its clicks and presses to the page.
 */
using UnityEngine;

public class UIClassGuildNpcShareBundle : UIRecyclingUpdater<PageGuildNpcShare>, IUseUIPool
{
	private UISlot[] mSlots;

	public UISlot[] Slots
	{
		get
		{
			// Slots are created on first access, and created again after OnDisable frees them.
			if (mSlots.IsEmpty())
				SetPool();

			return mSlots;
		}
	}

	public void SetPool()
	{
		int widthtHeight = Content.ItemSize;
		int maxSlotCountX = Content.ItemCountPerLine;
		int maxSlotCountY = 1;

		// Creates ItemCountPerLine square slots laid out in a single row.
		UIMgr.Instance.SetPools(ref mSlots, this, transform, maxSlotCountX, SetSlotsPostProcess);

		// position set.
		GUIHelper.SetPositionSlot(widthtHeight, widthtHeight, maxSlotCountX, maxSlotCountY, mSlots);
	}

	void SetSlotsPostProcess(UISlot slot, int index)
	{
		slot.Listener.onClick = mPageView.OnSelect;
		slot.Listener.onPress = mPageView.OnPressNpcSlot;
		slot.SafeGetComponent<UIDragScrollView>();
	}

	public void FreePool()
	{
		UIMgr.FreePools<UISlot>(ref mSlots);
	}

	void OnDisable()
	{
		FreePool();
	}

	public override bool IsExistenceContent(int index)
	{
		if (index < 0 || mPageView.mShowNpcList.Count <= index)
			return false;
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (false == IsExistenceContent(index))
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);

		for (int i = 0; i < Slots.Length; ++i)
		{
			// index is the row's first list entry. With 4 slots per line and index 8, the slots
			// show entries 8 to 11, and any slot past the list end is hidden.
			int currentIndex = index + i;

			if (IsExistenceContent(currentIndex))
			{
				Slots[i].ResetSlot();
				Slots[i].gameObject.SetActive(true);

				var npcData = Player.Instance.GetNpcClassData(mPageView.mShowNpcList[currentIndex]);
				Slots[i].SetClassByClassData(npcData);
				Slots[i].SetProtect(npcData.IsLock);
				Slots[i].SetSelect((mPageView.SelectNpcDbId == Slots[i].NpcDbId));
				// The focus number is the entry's 1-based list position.
				UIFocusInfo.SetFocusInfo(Slots[i].Listener, UIFocusKind.GUILD_INFO_NPC_SHARE_INVENTORY_SLOT, currentIndex + 1);
			}
			else
			{
				Slots[i].gameObject.SetActive(false);
			}
		}
	}
}
