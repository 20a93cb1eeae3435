/*
 * Shows a popup listing equipment items from the page data, with the combat power they add, and an
 * equip button that sends the whole list to the server for one class. The lookup drops items whose
 * InvenType is not 0. If more items remain than there are pooled slots, a scrolling recycling view
 * with arrows is shown; otherwise the items go into the fixed grid slots. The slots are pooled
 * lazily on first access to Slots and released when the page is disabled. A successful equip
 * answer closes the popup.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using BaseClassData = M2Client.BaseClassData;

public class PageHigherEquipItemList : PageViewWithPageWindow
{
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_HigherEquipItemList;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		this.mPageData = (pageData as PageHigherEquipItemList.PageData);
	}

	public override void OnPostEnable()
	{
		this.UpdateUI();
	}

	public override void OnPostDisable()
	{
		this.FreePool();
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return new UIEventListener.VoidDelegate(this.OnClickClose);
		}
	}

	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.POPUP_REWARDLIST_EQUIPITEM_TITLE, StringType.UI, true);
		}
	}

	/// <summary>
	/// Creates the pool on first read when mSlots is empty. Any code that reads Slots can therefore
	/// trigger SetPool.
	/// </summary>
	public UISlot[] Slots
	{
		get
		{
			if (this.mSlots.IsEmpty())
			{
				this.SetPool();
			}
			return this.mSlots;
		}
	}

	public override void SetPool()
	{
		base.SetPool();
		// Passes ItemContainer and 4 to the pool manager. Each slot is then fixed up by
		// SetSlotsPostProcess with its index.
		UIMgr.Instance.SetPools<UISlot, PageHigherEquipItemList>(ref this.mSlots, this, this.ItemContainer, 4, new Action<UISlot, int>(this.SetSlotsPostProcess));
	}

	private void SetSlotsPostProcess(UISlot slot, int index)
	{
		// Moves the matching SlotRoot transform under the slot and sets it to local offset (35,
		// 65, 0). SlotRoot must have an entry for every pooled slot index.
		Transform transform = this.SlotRoot[index];
		transform.parent = slot.transform;
		transform.ResetLocal();
		transform.localPosition = new Vector3(35f, 65f, 0f);
		slot.SafeGetComponent<UIDragScrollView>();
	}

	public override void FreePool()
	{
		base.FreePool();
		UIMgr.FreePools<UISlot>(ref this.mSlots, new Action<UISlot, int>(this.FreeSlotsPostProcess));
	}

	private void FreeSlotsPostProcess(UISlot slot, int index)
	{
		// Moves the SlotRoot transform back under ItemContainer, undoing SetSlotsPostProcess, so
		// the transform is not left attached to a freed slot.
		this.SlotRoot[index].parent = this.ItemContainer.transform;
	}

	private void Awake()
	{
		this.EquipRecyclingContent.SetCalculateBoundByGrid();
		this.CancelListener.onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
		this.EquipListener.onClick = new UIEventListener.VoidDelegate(this.OnClickEquip);
		this.ScrollView.horizontalScrollBar = this.ScrollBar;
		this.ScrollBar.SetOnChangeAction(new Action(this.OnChangeScrollAction));
	}

	private void UpdateUI()
	{
		this.CombatPowerLabel.text = M2Util.OutputStringFormat(M2StrID.POPUP_REWARDLIST_EQUIPITEM_COMBATPOWER, new object[]
		{
			GUIHelper.GetLabelByNumberFormat((long)this.mPageData.AddCombatPower, false)
		});
		// EquipList is rebuilt on every enable. Each Key of the page data list is looked up as an
		// equipment db id, and only items whose InvenType is 0 are kept. The byte values are not
		// read here.
		this.EquipList.Clear();
		for (int i = 0; i < this.mPageData.EquipList.Count; i++)
		{
			EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(this.mPageData.EquipList[i].Key);
			if (equipDataByEquipItemDbId.InvenType == 0)
			{
				this.EquipList.Add(equipDataByEquipItemDbId);
			}
		}
		// The count is compared with Slots, which creates the pool here if needed. Only a count
		// strictly above the slot count switches to the scroll view; an equal count still uses the
		// grid.
		if (this.EquipList.Count > this.Slots.Length)
		{
			this.ItemContainer.SafeSetActive(false);
			this.ScrollView.gameObject.SetActive(true);
			this.ArrowPanelRoot.SetActive(true);
			this.EquipRecyclingContent.SortAlphabetically();
		}
		else
		{
			this.ScrollView.gameObject.SetActive(false);
			this.ArrowPanelRoot.SetActive(false);
			this.ItemContainer.SafeSetActive(true);
			this.UpdateContainerList();
			this.ItemContainer.RepositionImmediately();
		}
	}

	private void UpdateContainerList()
	{
		// Slots past the item count are hidden, so a short list leaves trailing slots inactive.
		for (int i = 0; i < this.Slots.Length; i++)
		{
			if (i >= this.EquipList.Count)
			{
				this.Slots[i].SafeSetActive(false);
			}
			else
			{
				this.Slots[i].SafeSetActive(true);
				EquipItem equipItem = this.EquipList[i];
				this.UpdateItemSlot(this.Slots[i], equipItem, i);
			}
		}
	}

	public void UpdateItemSlot(UISlot slot, EquipItem equipData, int index)
	{
		EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId((long)equipData.EquipItemDbId);
		slot.SetVipItemByEquipDbData(equipDataByEquipItemDbId, false);
		// The db id is stored on the slot so the press handler can find the item from the pressed
		// object alone.
		slot.Key = (long)equipData.EquipItemDbId;
		slot.Listener.onPress = new UIEventListener.BoolDelegate(this.SetPressEquipItemSlot);
	}

	/// <summary>
	/// Press down and release both go to the tooltip, with the press state and the item looked up
	/// again from the slot's key.
	/// </summary>
	public void SetPressEquipItemSlot(GameObject obj, bool state)
	{
		UISlot component = obj.GetComponent<UISlot>();
		long key = component.Key;
		M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, Player.Instance.GetEquipDataByEquipItemDbId(key), state));
	}

	private void OnChangeScrollAction()
	{
		if (this.ScrollView.panel == null)
		{
			return;
		}
		// Number of lines, e.g. 10 items at 4 per line gives 2.5, which is rounded up to 3 for the
		// arrow update.
		float num = (float)this.EquipList.Count / (float)this.EquipRecyclingContent.ItemCountPerLine;
		GUIHelper.UpdateScrollbarArrow(this.ScrollView, this.EquipRecyclingContent, this.LeftArrow, this.RightArrow, this.ScrollBar.value, Mathf.CeilToInt(num));
	}

	public void OnClickClose(GameObject obj)
	{
		M2.UI.PopAdditivePage(this.GetPageKind());
	}

	public void OnClickEquip(GameObject obj)
	{
		// A PC class is sent as the db id converted from its ClassId, with owner type PC_CLASS.
		// Any other class sends its own DbId with owner type CLASS.
		bool flag = this.mPageData.ClassData.ClassEnum == BaseClassEnum.PCCLASS;
		long num = (!flag) ? ((long)this.mPageData.ClassData.DbId) : ((long)Player.Instance.ConvertPcClassIdToClassDbId(this.mPageData.ClassData.ClassId));
		EquipOwnerType type = (!flag) ? EquipOwnerType.CLASS : EquipOwnerType.PC_CLASS;
		CGEquipItemListReqPacket cgequipItemListReqPacket = new CGEquipItemListReqPacket();
		cgequipItemListReqPacket.EquipOwner = num;
		cgequipItemListReqPacket.Type = type;
		// Sends the page data's full list, including items that UpdateUI left out of the display.
		cgequipItemListReqPacket.EquipList = this.mPageData.EquipList;
		GGameServer.Instance.Send(cgequipItemListReqPacket, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
	}

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket gcrequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < gcrequestAnsPacket.ResultList.Count; i++)
		{
			PacketBase packetBase = gcrequestAnsPacket.ResultList[i];
			int packetId = packetBase.PacketId;
			// Of the bundled results, only those with packet id 2063 go to
			// EquipItemListAnsPacketHandler. Others are skipped.
			if (packetId == 2063)
			{
				this.EquipItemListAnsPacketHandler(packetBase);
			}
		}
	}

	private void EquipItemListAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEquipItemListAnsPacket gcequipItemListAnsPacket = recvedPacket as GCEquipItemListAnsPacket;
		// Only SUCCESS closes the popup. Any other error code gets no handling here and the popup
		// stays open.
		if (gcequipItemListAnsPacket.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			M2.UI.PopAdditivePage(this.GetPageKind());
		}
	}

	private UISlot[] mSlots;

	public UILabel CombatPowerLabel;

	public UIEventListener CancelListener;

	public UIEventListener EquipListener;

	public UIGrid ItemContainer;

	public Transform[] SlotRoot;

	public UIRecyclingContent EquipRecyclingContent;

	public UIScrollBar ScrollBar;

	public UIScrollView ScrollView;

	public GameObject ArrowPanelRoot;

	public GameObject LeftArrow;

	public GameObject RightArrow;

	private PageHigherEquipItemList.PageData mPageData;

	/// <summary>
	/// Holds the displayed items after filtering. Its index matches the slot index in
	/// UpdateContainerList.
	/// </summary>
	public List<EquipItem> EquipList = new List<EquipItem>();

	public class PageData : PageBaseData
	{
		public PageData(List<KeyValuePair<long, byte>> equipList, int addCombatPower, BaseClassData classData) : base(UIPageKind.Page_HigherEquipItemList)
		{
			this.EquipList = equipList;
			this.AddCombatPower = addCombatPower;
			this.ClassData = classData;
		}

		/// <summary>
		/// Pairs of equipment db id and a byte value. The list is passed unchanged in the equip
		/// request.
		/// </summary>
		public List<KeyValuePair<long, byte>> EquipList { get; private set; }

		public int AddCombatPower { get; private set; }

		public BaseClassData ClassData { get; private set; }
	}
}
