/*
 * Defines protobuf-serialized equipment data: an equipment item with its sub-stat entries, a
 * record of where an item is equipped, and the sub-stat entry itself. EquipItem.Clone copies the
 * item's fields, then rebuilds the sub-stat list entry by entry. Each clone therefore owns its own
 * list and its own entries, so editing one item's sub-stats leaves the other item unchanged.
 */
using System.Collections.Generic;
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EquipItem : SimpleEquipItem, ICloneable
	{
		public byte InvenType;
		public int MainStatTableId;
		public List<ItemSubStatInfo> ItemSubStatInfoList;

		/// <summary>
		/// 별 없을 땐 소서퀘스트에서 사용
		/// 별 경험치
		/// </summary>
		public int Exp;

		public EquipItem()
		{
			ItemSetTableId = 0;
			MainStatTableId = 0;
		}

		/// <summary>
		/// Returns an item whose sub-stat list is empty rather than null; the parameterless
		/// constructor alone leaves the list null.
		/// </summary>
		public static EquipItem CreateEquipItem()
		{
			var item = new EquipItem()
			{
				ItemSubStatInfoList = new List<ItemSubStatInfo>()
			};
			return item;
		}

		public object Clone()
		{
			var newItem = EquipItem.CreateEquipItem();
			newItem = (EquipItem)MemberwiseClone();
			// Replaces the list reference that MemberwiseClone copied, so the two items never
			// share one list; a null source list yields an empty list in the copy.
			newItem.ItemSubStatInfoList = new List<ItemSubStatInfo>();
			if(ItemSubStatInfoList != null)
			{
				foreach(var item in ItemSubStatInfoList)
				{
					newItem.ItemSubStatInfoList.Add(new ItemSubStatInfo(item.SubStatTableId, item.PowerUpSubStatTableId, item.IsLock));
				}
			}

			return newItem;
		}
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ItemEquipInfo
	{
		public long ItemId;
		public long equipOwner;
		public byte equipSlot;
		public byte OwnerType; // 0 = PC / 1 = PET / 2 = PET_SET / 3 = NPC
		public bool RefreshType; // true = Refresh / false = No Refresh (장착 갯수가 0에서 표시되야할때)
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ItemSubStatInfo : ICloneable
	{
		public int SubStatTableId;
		public short PowerUpSubStatTableId;
		public byte IsLock; // 0 = unlock / 1 = lock

		public ItemSubStatInfo()
		{
			SubStatTableId = 0;
			PowerUpSubStatTableId = 0;
			IsLock = 0;
		}

		public ItemSubStatInfo(int subStatTableId, short subPowerUpValue, byte isLock)
		{
			SubStatTableId = subStatTableId;
			PowerUpSubStatTableId = subPowerUpValue;
			IsLock = isLock;
		}

		public object Clone()
		{
			return new ItemSubStatInfo(SubStatTableId, PowerUpSubStatTableId, IsLock);
		}
	}
}
