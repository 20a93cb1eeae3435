/*
 * Holds the client's view of one piece of equipment: the Item table row looked up by table id,
 * plus fields copied from the server record such as grade, level, owner, slot, sub-stats and
 * expiry. Every constructor chains to the table-id constructor first, so the table row and
 * EquipType are set before any server fields are copied. SetSimpleEquipData needs EquipType to
 * already be set. ToShareEquipItem turns the object back into a SytaVia.EquipItem. The period
 * helpers compare ExpireTime with TimeUtil's current time.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2;

namespace M2Client
{
	public class EquipItem : System.ICloneable, IGrade
	{
		public M2Int64 EquipItemDbId;
		public M2Int ItemTableId;
		public M2Int ItemSetTableId;
		public M2Int MainStatTableId;
		public ItemEquipType EquipType;
		public M2Int Grade;
		public M2Int MaxGrade;
		public ItemRarity Rarity;
		public M2Byte Level;
		public M2Int Exp;
		public M2Int BreakLimitCount;

		/// <summary>
		/// Starts empty so it can be iterated without a null check. SetEquipData replaces it with
		/// the server list, or with a fresh empty list when the server sends null.
		/// </summary>
		public List<ItemSubStatInfo> ItemSubStatInfoList = new List<ItemSubStatInfo>();

		public M2Int64 EquipOwner;
		public EquipOwnerType OwnerType;
		public M2Byte EquipSlot;
		public M2Bool Lock;
		public ItemInventoryType InvenType;
		public ItemPeriodType PeriodType;
		public DateTime ExpireTime;

		/// <summary>
		/// Item table row for ItemTableId. SetItemData fills it, and GetBaseGrade reloads it if it
		/// is null; BaseGrade reads it directly without that reload.
		/// </summary>
		private Item_Data EquipItemTableData;
		/// <summary>
		/// The server record this object was built from. It stays null for items built from a table
		/// id or from battle info.
		/// </summary>
		private SytaVia.EquipItem mEquipItemData;

		public EquipItem(EquipItem data) : this(data.mEquipItemData) { }

		public EquipItem(int itemTableId)
		{
			ItemTableId = itemTableId;

			SetItemData(itemTableId);
		}

		/// <summary>
		/// The chained table-id constructor runs first and sets EquipType, which SetSimpleEquipData
		/// then reads for its gathering-equipment check.
		/// </summary>
		public EquipItem(SytaVia.EquipItem equip)
			: this(equip.ItemTableId)
		{
			EquipItemDbId = equip.ItemId;
			PeriodType = equip.PeriodType;
			ExpireTime = equip.ExpireTime;
			Lock = false;
			SetEquipData(equip);
		}

		/// <summary>
		/// Only the table data and BreakLimitCount are set here; grade, level, owner, slot and
		/// sub-stats keep their default values.
		/// </summary>
		public EquipItem(SytaVia.SimpleBattleObjItemInfo simpleBattleEquip) 
			: this(simpleBattleEquip.TableId)
		{
			BreakLimitCount = simpleBattleEquip.BreakLimitCount;
		}

		#region IGrade
		public M2Int GetGrade()
		{
			return Grade;
		}

		/// <summary>
		/// Loads the table row on first use, so it works even when the field is still null.
		/// </summary>
		public M2Int GetBaseGrade()
		{
			if (EquipItemTableData == null)
			{
				EquipItemTableData = M2TableDB.Item.GetDataByID(ItemTableId);
			}
			return EquipItemTableData.GRADE;
		}

		public bool IsEqualColor()
		{
			return false;
		}
		#endregion

		public M2Int BaseGrade
		{
			get
			{
				return EquipItemTableData.GRADE;
			}
		}

		public SytaVia.EquipItem EquipItemData
		{
			get
			{
				return mEquipItemData;
			}
		}

		public void SetItemData(int itemTableId)
		{
			EquipItemTableData = M2TableDB.Item.GetDataByID(itemTableId);
			EquipType = M2EnumHelper.ToEnumFast<ItemEquipType>(EquipItemTableData.EQUIP_TYPE, ItemEquipType.INVALID_VALUE);
		}

		private void SetSimpleEquipData(SytaVia.SimpleEquipItem equip, ItemInventoryType invenType)
		{
			InvenType = invenType;
			// 인벤토리 타입이 있어서 따로 EquipItmeDbId를 Set한다.
			EquipItemDbId = equip.ItemId;
			ItemSetTableId = equip.ItemSetTableId;
			Rarity = equip.Rarity;
			Level = Convert.ToByte(equip.Level);
			BreakLimitCount = equip.BreakLimitCount;
			Grade = equip.Grade;

			// Gathering equipment has MaxGrade pinned to its current grade. Any other equipment
			// uses the shared config maximum.
			if (SytaVia.Util.CheckGatheringEquipment(EquipType) == false)
				MaxGrade = M2SharedConfig.Instance.MAX_ITEM_GRADE;
			else
				MaxGrade = equip.Grade;
		}

		private void SetEquipData(SytaVia.EquipItem equip)
		{
			if (equip == null)
			{
				return;
			}
			mEquipItemData = equip;
			// The server's raw inventory type is cast to the enum. IsEquipable later tests the
			// result.
			SetSimpleEquipData(equip, (ItemInventoryType)equip.InvenType);
			MainStatTableId = equip.MainStatTableId;
			Exp = equip.Exp;
			EquipOwner = equip.EquipOwner;
			OwnerType = (EquipOwnerType)equip.OwnerType;
			EquipSlot = equip.EquipSlot;
			ItemSubStatInfoList = equip.ItemSubStatInfoList;
			// The server list is stored by reference, so later changes to it show up here.
			if(ItemSubStatInfoList == null)
			{
				ItemSubStatInfoList = new List<ItemSubStatInfo>();
			}
		}

		/// <summary>
		/// 장착 할 수 있는 아이템인지 검사
		/// </summary>
		public bool IsEquipable()
		{
			// An item counts as equippable only while it sits in the INVENTORY inventory type.
			return InvenType == ItemInventoryType.INVENTORY;
		}

		public bool IsMine(EquipOwnerType type, long equipOwner)
		{
			return (OwnerType == type && EquipOwner == equipOwner);
		}

		public bool IsEqualEquippedSlot(EquipOwnerType type, long equipOwner, ClassEquipSlot slot)
		{
			// The slot enum is compared as a byte, because EquipSlot stores the raw server slot
			// number.
			return IsMine(type, equipOwner) && EquipSlot == (byte)slot;
		}

		public SytaVia.EquipItem ToShareEquipItem()
		{
			SytaVia.EquipItem shareEquip = new SytaVia.EquipItem();
			shareEquip.ItemId = EquipItemDbId;
			shareEquip.EquipOwner = EquipOwner;
			shareEquip.EquipSlot = EquipSlot;

			// Grade is narrowed to a byte for the shared record.
			shareEquip.Grade = (byte)(int)Grade;
			shareEquip.ItemSetTableId = ItemSetTableId;
			// The same list instance is handed over, so the shared record and this object share
			// their sub-stats.
			shareEquip.ItemSubStatInfoList = ItemSubStatInfoList;
			shareEquip.ItemTableId = ItemTableId;
			shareEquip.Level = Level;
			shareEquip.MainStatTableId = MainStatTableId;
			shareEquip.OwnerType = (byte)OwnerType;
			shareEquip.BreakLimitCount = BreakLimitCount;
			shareEquip.Rarity = Rarity;

			return shareEquip;
		}

		#region ICloneable Members

		public object Clone()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares ItemSubStatInfoList and
			// the server record with the original.
			return this.MemberwiseClone();
		}
		#endregion

		public TimeSpan GetRemainPeriodTimeSpan()
		{
			if (PeriodType != ItemPeriodType.PERIOD_ITEM)
			{
				return TimeSpan.Zero;
			}
			// The result turns negative once the item has expired. For example, with ExpireTime at
			// 10:00 and the current time 10:00:30, it returns -30 seconds.
			return ExpireTime.Subtract(TimeUtil.GetCurrentDateTime());
		}

		public bool IsOverTimePeriodItem()
		{
			if (PeriodType != ItemPeriodType.PERIOD_ITEM)
				return false;

			// Zero counts as expired, so an item is over time from the exact moment ExpireTime is
			// reached.
			if (GetRemainPeriodTimeSpan().TotalSeconds <= 0)
				return true;

			return false;
		}
	}
}
