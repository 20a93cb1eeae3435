/*
 * Lists a player's equipment (by database id) and material items (by table id with counts) for one
 * item-development step, shows them in a recycling scroll view, and records what the player picks.
 * Callers set the inventory type and compare item first, because Initialize filters materials by
 * the compare grade and level, and hides equipment by the dimming rule for that type and item.
 * Picking a material takes its cost out of the shared count dictionary, and dropping it gives the
 * cost back, so the shown counts track the current selection. Clicks go through OnClickInven,
 * which may swap the selection's category or ask to unlock equipment before calling the owner's
 * callbacks.
 */
using System;
using System.Collections.Generic;
using M2;
using SytaVia;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
public class UIItemDevelopInventory : MonoBehaviour
{
	/// <summary>
	/// Target and feed pairs for each develop step. The type decides material filtering, equipment
	/// dimming, whether the sort control shows, the unlock prompt, and which steps swap selection
	/// categories. ALL_DIMMED_STATE hides the sort control.
	/// </summary>
	public enum ITEM_DEVELOP_INVENTORY_TYPE
	{
		NONE = 0,
		ITEM_LEVELUP_TARGET = 1,
		ITEM_LEVELUP_FEED = 2,
		ITEM_CHANGESET_TARGET = 3,
		ITEM_CHANGESET_FEED = 4,
		ITEM_POWERUP_TARGET = 5,
		ITEM_POWERUP_FEED = 6,
		ITEM_CHANGERARITY_TARGET = 7,
		ITEM_CHANGERARITY_FEED = 8,
		ITEM_COMPOSE_TARGET = 9,
		ITEM_COMPOSE_FEED = 10, // 0x0000000A
		ITEM_BREAK_LIMIT_TARGET = 11, // 0x0000000B
		ITEM_BREAK_LIMIT_FEED = 12, // 0x0000000C
		ITEM_GRADEUP_TARGET = 13, // 0x0000000D
		ITEM_GRADEUP_FEED = 14, // 0x0000000E
		ITEM_ALL_DIMMED_STATE = 15, // 0x0000000F
	}

	public UIContentSort ContentSort;
	/// <summary>
	/// Detail sort order last applied; fetched once from ContentSort's type while still null.
	/// </summary>
	private ContentDetailSortType[] ContentSortList;
	public UISimpleTab EquipItemShowTab;
	public UIRecyclingContent RecyclingContent;
	[NonSerialized]
	public ITEM_DEVELOP_INVENTORY_TYPE InventoryType;
	[NonSerialized]
	public EquipItem CompareItem = null;
	public delegate bool IsSelectAddEnableDelegate();

	private IsSelectAddEnableDelegate IsSelectAddEnableAction;
	private Action<M2Int64> ClickEquipItemInven;
	private Action<M2Int> ClickItemInven;
	[NonSerialized]
	public Dictionary<M2Int, M2Int> InventoryItemDic = new Dictionary<M2Int, M2Int>();
	[NonSerialized]
	public Dictionary<M2Int, M2Int> InventoryItemCostDic = new Dictionary<M2Int, M2Int>();
	[NonSerialized]
	public List<M2Int> InventoryItemList = new List<M2Int>();
	[NonSerialized]
	public List<M2Int64> InventoryEquipItemList = new List<M2Int64>();
	[NonSerialized]
	public List<M2Int64, UISlot.UISlotType> SelectItemList = new List<M2Int64, UISlot.UISlotType>();
	/// <summary>
	/// Full equipment list from Initialize, kept so ResetEquipItemShow can rebuild the visible list
	/// whenever the tab toggles.
	/// </summary>
	private List<M2Int64> TempEquipItemList = new List<M2Int64>();

	/// <summary>
	/// When set, UpdateSelectList gives back every selected material and clears the selection
	/// before each new pick.
	/// </summary>
	private bool nUseOneItemSelect;

	private int mCompareGrade;
	private int mCompareLevel;
	private bool mResetPosition;
	public bool ResetPosition { set { mResetPosition = value; } }

	private void Awake()
	{
		// The tab is flipped by hand, then the visible equipment is rebuilt and the new state
		// saved so OnEnable can restore it.
		EquipItemShowTab.EventListener.onClick = (GameObject go) =>
        {
            EquipItemShowTab.Value = !EquipItemShowTab.Value;
			ResetEquipItemShow();
			Player.Instance.SaveToggleState(BasePlayer.ToogleState.Show_Develop_EquipItem, EquipItemShowTab);
        };
	}

	private void OnEnable()
	{
		// Uses the first saved value for the toggle; with nothing saved, all equipment is shown.
		if (Player.Instance.ToogleStateList[BasePlayer.ToogleState.Show_Develop_EquipItem].Count != 0)
		{
			EquipItemShowTab.Value = Player.Instance.ToogleStateList[BasePlayer.ToogleState.Show_Develop_EquipItem][0];
		}
		else
		{
			EquipItemShowTab.Value = true;
		}
	}

	/// <summary>
	/// Call after SetInventoryType and SetCompareItem, because AddItemList and ResetEquipItemShow
	/// read them. A null list leaves that side empty.
	/// </summary>
	public void Initialize(List<M2Int64> equipItemlist, Dictionary<M2Int, M2Int> itemList, Action<M2Int64> clickEquipItemInven, Action<M2Int> clickItemInven,
		IsSelectAddEnableDelegate isSelectAddEnable, CONTENT_SORT_TYPE sortType = CONTENT_SORT_TYPE.ITEM_DEVELOP)
	{
		InventoryItemDic.Clear();
		InventoryItemList.Clear();
		InventoryEquipItemList.Clear();
		TempEquipItemList.Clear();

		if (null != itemList)
		{
			InventoryItemDic = itemList;
			InventoryItemList.Clear();
			var e = InventoryItemDic.GetEnumerator();
			while (e.MoveNext())
			{
				AddItemList(e.Current.Key);
			}
		}

		if (null != equipItemlist)
		{
			TempEquipItemList.AddRange(equipItemlist);
			ResetEquipItemShow();
		}

		ContentSort.Initialze(sortType, false, RefreshSortList, SORT_TYPE.DEFAULT);

		// A grade-up feed keeps its earlier selection across re-initialising; every other type
		// starts empty.
		if (InventoryType != ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_FEED)
		{
			SelectItemList.Clear();
		}

		ClickEquipItemInven = clickEquipItemInven;
		ClickItemInven = clickItemInven;
		IsSelectAddEnableAction = isSelectAddEnable;

		RefreshInventory();
	}

	/// <summary>
	/// Toggles a pick and keeps counts in step. Example with count 5 and cost 2: a pick leaves 3,
	/// and a forced second pick leaves 1. An unforced call on that key then gives 2 back and drops
	/// an entry. forceSelect adds another unit even when the key is already selected.
	/// </summary>
	public void UpdateSelectList(long key, UISlot.UISlotType type, bool forceSelect = false, bool resetChild = true)
	{
		if (nUseOneItemSelect)
		{
			for (int i = 0; i < SelectItemList.Count; i++)
			{
				if (SelectItemList[i].Value == UISlot.UISlotType.ITEM)
				{
					if (InventoryItemCostDic.ContainsKey((int)SelectItemList[i].Key))
					{
						// Gives each selected material's units back before the single new pick.
						if (0 <= (InventoryItemDic[(int)SelectItemList[i].Key]) - InventoryItemCostDic[(int)SelectItemList[i].Key])
						{
							InventoryItemDic[(int)SelectItemList[i].Key] += InventoryItemCostDic[(int)SelectItemList[i].Key];
						}
					}
					else
					{
						InventoryItemDic[(int)SelectItemList[i].Key]++;
					}
				}
			}
			SelectItemList.Clear();
		}

		if (type == UISlot.UISlotType.ITEM)
		{
			M2Int itemTID = (int)key;
			// A zero id is ignored and leaves the selection as it was.
			if (itemTID == 0)
			{
				return;
			}

			// An unforced click on a selected material deselects one unit.
			if (SelectItemList.Contains(key, type) && !forceSelect)
			{
				if (InventoryItemCostDic.ContainsKey((int)key))
				{
					InventoryItemDic[(int)key] += InventoryItemCostDic[(int)key];
				}
				else
				{
					InventoryItemDic[(int)key]++;
				}
				SelectItemList.RemoveAt(SelectItemList.Count - 1);
			}
			else
			{
				if (InventoryItemCostDic.ContainsKey(itemTID))
				{
					// Takes the cost out only while the count covers it.
					if (0 <= ((InventoryItemDic[itemTID]) - InventoryItemCostDic[itemTID]))
					{
						InventoryItemDic[itemTID] -= InventoryItemCostDic[(int)key];
					}
				}
				else
				{
					InventoryItemDic[itemTID]--;
				}
				SelectItemList.Add(key, type);
			}
		}
		else
		{
			M2Int64 dbId = key;
			if (dbId == 0)
			{
				return;
			}

			// Equipment holds no count and simply toggles in or out.
			if (SelectItemList.Contains(key, type))
			{
				SelectItemList.Remove(key, type);
			}
			else
			{
				SelectItemList.Add(key, type);
			}
		}
		if (resetChild)
		{
			// Redraws the visible slots with the new counts and selection; callers batching
			// several updates pass false.
			RecyclingContent.ResetChild();
		}
	}

	/// <summary>
	/// Empties the selection, giving back each material's units. Walking from the end keeps each
	/// index valid as entries are removed.
	/// </summary>
	public void ClearSelectList()
	{
		int count = SelectItemList.Count;
		for (int i = 0; i < count; i++)
		{
			var index = SelectItemList.Count - 1;

			if (SelectItemList[index].Value == UISlot.UISlotType.ITEM)
			{
				if (SelectItemList.Contains(SelectItemList[index].Key, SelectItemList[index].Value))
				{
					if (InventoryItemCostDic.ContainsKey((int)SelectItemList[index].Key))
					{
						InventoryItemDic[(int)SelectItemList[index].Key] += InventoryItemCostDic[(int)SelectItemList[index].Key];
					}
					else
					{
						InventoryItemDic[(int)SelectItemList[index].Key]++;
					}
					SelectItemList.RemoveAt(index);
				}
			}
			else
			{
				if (SelectItemList.Contains(SelectItemList[index].Key, SelectItemList[index].Value))
				{
					SelectItemList.Remove(SelectItemList[index].Key, SelectItemList[index].Value);
				}
			}
		}
		SelectItemList.Clear();
		RecyclingContent.ResetChild();
	}

	public void UpdateList()
	{
		RecyclingContent.ResetChild();
	}

	/// <summary>
	/// Slot click entry point. A material either stacks another unit (when adding is allowed and
	/// ItemTypeCheck does not pick it out) or replaces the whole selection. Equipment toggles,
	/// subject to the add limit and the unlock prompt.
	/// </summary>
	public void OnClickInven(GameObject obj)
	{
		var itemSlot = obj.GetComponent<UISlot>();

		if (IsItemTypeChange(obj, itemSlot))
		{
			return;
		}

		if (itemSlot.SlotType == UISlot.UISlotType.ITEM)
		{
			M2Int itemTID = (int)itemSlot.Key;
			if (IsSelectAddEnableAction() && !ItemTypeCheck(itemSlot.SlotType, itemSlot.Key))
			{
				// Stacking needs a positive remaining count.
				if (itemTID == 0 || InventoryItemDic[itemTID] <= 0)
				{
					return;
				}
				UpdateSelectList(itemSlot.Key, itemSlot.SlotType, true);
			}
			else
			{
				// In a level-up feed, an ordinary material cannot replace the selection once
				// adding is refused.
				if (InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED && !ItemTypeCheck(itemSlot.SlotType, itemSlot.Key))
				{
					return;
				}

				// Passing each selected key back through UpdateSelectList toggles it off and
				// restores its count before the new pick is made; from the last, as a material's
				// toggle removes the list's last entry.
				for (int i = SelectItemList.Count - 1; 0 <= i; i--)
				{
					UpdateSelectList((long)SelectItemList[i].Key, SelectItemList[i].Value);
				}
				SelectItemList.Clear();

				UpdateSelectList(itemSlot.Key, itemSlot.SlotType);
			}
			if (null != ClickItemInven)
			{
				ClickItemInven(itemTID);
			}
		}
		else
		{
			// A slot whose CheckObj is active takes no click.
			if (itemSlot.CheckObj.activeInHierarchy)
			{
				return;
			}
			else
			{
				// Deselecting is allowed even when no more picks may be added.
				if (!SelectItemList.Contains(itemSlot.Key, itemSlot.SlotType)
					&& !IsSelectAddEnableAction())
				{
					return;
				}
			}

			M2Int64 dbId = itemSlot.Key;
			if (dbId == 0)
			{
				return;
			}

			// Only feed types prompt to unlock locked equipment; target types pick it while
			// locked.
			var devInventoryType =
				InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED ||
				InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_FEED ||
				InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED ||
				InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_FEED ||
				InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_FEED ||
				InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED ||
				InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_FEED;

			var item = Player.Instance.GetEquipDataByEquipItemDbId(dbId);

			// Nothing is picked until the dialog's positive button runs the delegate below.
			if (item.Lock && devInventoryType == true)
			{
                var dialog = SystemDialogData.Create(
                    M2Util.OutputString(M2StrID.DEVELOP_UNLOCK_ITEM_DESC_MESSAGE, StringType.UI),
                    DialogButtonType.TWO_BUTTON);

                dialog.PositiveDelegate = (GameObject go) =>
				{
                    // Lock is true here, so this unlocks the item, and the lock states are saved.
                    item.Lock = !item.Lock;
					Player.Instance.SaveItemLocks();
					if (InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED ||
						InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_FEED)
					{
						// Break-limit and compose feeds take one equipment item, so an earlier
						// pick is dropped, a material's count given back.
						ClearSelectList();
					}
					UpdateSelectList(itemSlot.Key, itemSlot.SlotType);
					if (null != ClickEquipItemInven)
					{
						ClickEquipItemInven(dbId);
					}
				};

                dialog.Show(false);
			}
			else
			{
				if (InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED ||
					InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_FEED)
				{
					ClearSelectList();
				}
				UpdateSelectList(itemSlot.Key, itemSlot.SlotType);
				if (null != ClickEquipItemInven)
				{
					ClickEquipItemInven(dbId);
				}
			}
		}
	}

	/// <summary>
	/// Shows or hides a tooltip while a slot is pressed: a material by its table id, equipment by
	/// its db record. Zero keys show nothing.
	/// </summary>
	public void OnPressInven(GameObject obj, bool state)
	{
		var itemSlot = obj.GetComponent<UISlot>();
		if (itemSlot.SlotType == UISlot.UISlotType.ITEM)
		{
			M2Int itemTableId = (int)itemSlot.Key;
			if (itemTableId == 0) { return; }
			M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)itemTableId, state, true));
		}
		else
		{
			M2Int64 dbId = obj.GetComponent<UISlot>().Key;
			if (dbId == 0) { return; }
			M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, Player.Instance.GetEquipDataByEquipItemDbId(dbId), state));
		}
	}

	public bool IsSelectKey(M2Int64 key, UISlot.UISlotType slotType)
	{
		return SelectItemList.Contains(key, slotType);
	}

	public void RefreshInventory()
	{
		if (ContentSortList == null)
		{
			ContentSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
		}
		RefreshSortList(ContentSortList);
	}

	/// <summary>
	/// Also the callback ContentSort calls when the player picks an order. Only equipment is
	/// sorted; materials keep the order AddItemList gave them.
	/// </summary>
	public void RefreshSortList(ContentDetailSortType[] sortList)
	{
		ContentSortList = sortList;

		InventoryEquipItemList.Sort(Player.Instance.GetEquipItemDevelopComparison(sortList));

		// With ResetPosition set, the content is laid out again through SortAlphabetically instead
		// of resizing the scroll view; the flag stays set until changed through the property.
		if (mResetPosition)
		{
			RecyclingContent.SortAlphabetically();
		}
		else
		{
            // Item count is the sum of equipment and the material keys that AddItemList listed.
            GUIHelper.AdjustScrollView(RecyclingContent, InventoryEquipItemList.Count + InventoryItemList.Count);
		}
	}

	public void SetInventoryType(ITEM_DEVELOP_INVENTORY_TYPE type)
	{
		// The sort control is hidden for change-set and change-rarity feeds and for the all-dimmed
		// state, and shown otherwise.
		switch (type)
		{
			case ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_FEED:
			case ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_FEED:
			case ITEM_DEVELOP_INVENTORY_TYPE.ITEM_ALL_DIMMED_STATE:
				ContentSort.SafeSetActive(false);
				break;

			default:
				ContentSort.SafeSetActive(true);
				break;
		}
		InventoryType = type;
	}

    public void SetOneItemSelectMode (bool useOneItemSelect)
    {
        nUseOneItemSelect = useOneItemSelect;
    }

	/// <summary>
	/// Overwrites any earlier cost. Set it before the player picks, since select and deselect read
	/// it each time.
	/// </summary>
	public void SetItemCostDic(int key, int cost)
	{
		InventoryItemCostDic[key] = cost;
	}

	/// <summary>
	/// Also fills the grade and level that AddItemList compares against; a null item throws.
	/// </summary>
	public void SetCompareItem(EquipItem item)
	{
		CompareItem = item;

		SetCompareGrade((int)item.Grade);
		SetCompareLevel(item.Level);
	}

	public void SetCompareGrade(int grade)
	{
		mCompareGrade = grade;
	}

	public void SetCompareLevel(int level)
	{
		mCompareLevel = level;
	}

	/// <summary>
	/// Clears the selection with counts restored, then replays the click. With the list now empty,
	/// IsItemTypeChange returns false, so the replay does not loop. An empty or zero message does
	/// this at once; any other message first asks through a queued two-button dialog.
	/// </summary>
	public void ChangeClickItem(GameObject obj, string message)
	{
        if (StringExt.IsNullOrEmtpyOrZero(message))
        {
			for (int i = SelectItemList.Count - 1; 0 <= i; i--)
			{
				UpdateSelectList((long)SelectItemList[i].Key, SelectItemList[i].Value);
			}
			SelectItemList.Clear();
			OnClickInven(obj);
            return;
        }

		UIEventListener.VoidDelegate OkEvent = delegate (GameObject Targetobj)
		{
			for (int i = SelectItemList.Count - 1; 0 <= i; i--)
			{
				UpdateSelectList((long)SelectItemList[i].Key, SelectItemList[i].Value);
			}
			SelectItemList.Clear();
			OnClickInven(obj);
		};

		var StateNotifyData = new SystemDialogData(message,
			DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, OkEvent);

		NotifyMgr.Instance.AddNotifyData(StateNotifyData);
	}

	/// <summary>
	/// Returns true and takes over the click when the clicked slot and the first selected entry
	/// fall on different sides of ItemTypeCheck. Only level-up feeds (with a confirmation) and
	/// break-limit feeds (at once) reach this, since ItemTypeCheck is false for every other type.
	/// </summary>
	public bool IsItemTypeChange(GameObject obj, UISlot itemSlot)
	{
		if (SelectItemList.Count > 0)
		{
			if (ItemTypeCheck(SelectItemList[0].Value, SelectItemList[0].Key))
			{
				if (!ItemTypeCheck(itemSlot.SlotType, itemSlot.Key))
				{
					// 제물 합성아이템에서 제물 일반아이템으로 변경하시겠습니까?
					if (InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED)
					{
						ChangeClickItem(obj, M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGE_NORMAL_ITEM, StringType.UI));
					}
					else if (InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED)
					{
						ChangeClickItem(obj, string.Empty);
					}
					return true;
				}
			}
			else
			{
				if (ItemTypeCheck(itemSlot.SlotType, itemSlot.Key))
				{
					// 제물 일반아이템에서 제물 합성아이템으로 변경하시겠습니까?
					if (InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED)
					{
						ChangeClickItem(obj, M2Util.OutputString(M2StrID.PAGE_ITEM_CHANGE_LEVEL_DETERMINE, StringType.UI));
					}
					else if (InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED)
					{
						ChangeClickItem(obj, string.Empty);
					}
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// True only for material slots: in a level-up feed with category ENCHANTMENT_ITEM or COMPOUND,
	/// or in a break-limit feed with DEMOLITION or DECOMPOSITION. An id without a category gives
	/// false.
	/// </summary>
	public bool ItemTypeCheck(UISlot.UISlotType type, long key)
	{
		if (type == UISlot.UISlotType.ITEM && InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED)
		{
			ItemCategory category = (ItemCategory)(-1);
			if (GItemHelper.TryGetItemCategoryById((int)key, out category))
			{
				return category == ItemCategory.ENCHANTMENT_ITEM || category == ItemCategory.COMPOUND;
			}
			return false;
		}
		else if (type == UISlot.UISlotType.ITEM && InventoryType == ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED)
		{
			ItemCategory category = (ItemCategory)(-1);
			if (GItemHelper.TryGetItemCategoryById((int)key, out category))
			{
				return category == ItemCategory.DEMOLITION || category == ItemCategory.DECOMPOSITION;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Lists a material key only if its category suits the compare item. Ids with no category are
	/// never listed, though their counts stay in InventoryItemDic.
	/// </summary>
	public void AddItemList(M2Int key)
	{
		ItemCategory itemDataType = (ItemCategory)(-1);
		if (GItemHelper.TryGetItemCategoryById((int)key, out itemDataType))
		{
			// Example: compare grade 3 and level 10. An enchantment of grade 3 with POINT 15 is
			// listed if the maximum level for grade 3 is above 10.
			if (itemDataType == ItemCategory.ENCHANTMENT_ITEM)
			{
				Item_Data itemData = M2TableDB.Item.GetDataByID(key);
				if (mCompareGrade == itemData.GRADE && mCompareLevel < itemData.POINT && mCompareLevel < GM2DefineValue.GetMaxItemLevel(mCompareGrade))
				{
					InventoryItemList.Add(key);
				}
			}
			else if (itemDataType == ItemCategory.CHANGE_BASE_EFFECT)
			{
				Item_Data itemData = M2TableDB.Item.GetDataByID(key);
				if (mCompareGrade == itemData.GRADE && mCompareLevel < itemData.POINT)
				{
					InventoryItemList.Add(key);
				}
			}
			else if (itemDataType == ItemCategory.CHANGE_OPTION_ITEM)
			{
				Item_Data itemData = M2TableDB.Item.GetDataByID((int)key);
				if (mCompareLevel < itemData.POINT)
				{
					InventoryItemList.Add(key);
				}
			}
			else if (itemDataType == ItemCategory.DEMOLITION)
			{
				var itemData = M2TableDB.Item.GetDataByID(key);
				// Reads CompareItem, so SetCompareItem must have been called, not just the grade
				// and level setters.
				if ((int)CompareItem.BaseGrade == itemData.GRADE)
				{
					InventoryItemList.Add(key);
				}
			}
			else if (itemDataType == ItemCategory.COMPOUND || itemDataType == ItemCategory.EVOLUTION_ITEM)
			{
				Item_Data itemData = M2TableDB.Item.GetDataByID(key);
				// Compound and evolution materials are listed until the compare level reaches the
				// grade's maximum.
				if (mCompareLevel < GM2DefineValue.GetMaxItemLevel(mCompareGrade))
				{
					InventoryItemList.Add(key);
				}
			}
			else
			{
				// Materials of any other category are listed without a check.
				InventoryItemList.Add(key);
			}
		}
	}

	/// <summary>
	/// Rebuilds the visible equipment from the full list. Dimmed items are never shown, and with
	/// the tab off, items outside the inventory or in a preset are hidden as well. The result is
	/// then sorted again.
	/// </summary>
	public void ResetEquipItemShow()
	{
		InventoryEquipItemList.Clear();

		var isDimmed = false;
		var isCheckPresetEquipmentData = false;
		for (int i = 0; i < TempEquipItemList.Count; i++)
		{
			var equipItem = Player.Instance.GetEquipDataByEquipItemDbId(TempEquipItemList[i]);
			isCheckPresetEquipmentData = Player.Instance.IsPresetEquipmentPcClassData(equipItem.EquipItemDbId);

			isDimmed = GM2DefineValue.EquipItemDevelopInventoryDimmedRule(equipItem, InventoryType, CompareItem, isCheckPresetEquipmentData);

			if (EquipItemShowTab.Value == false && (equipItem.OwnerType != EquipOwnerType.INVENTORY || isCheckPresetEquipmentData == true))
			{
				continue;
			}

			if (isDimmed == false)
			{
				InventoryEquipItemList.Add(TempEquipItemList[i]);
			}
		}
		RefreshInventory();
	}
}
