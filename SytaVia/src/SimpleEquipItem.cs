/*
 * Compact equipment record serialized by protobuf-net with all fields implicit; the constructor
 * starts grade at 1, rarity at COMMON, period type at None and expire time at a fixed far-past
 * value.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SimpleEquipItem
	{
		public long ItemId;
		public int ItemTableId;
		public byte Grade;
		public short Level;
		public ItemRarity Rarity;
		public int ItemSetTableId;
		public int BreakLimitCount;
		public byte OwnerType;
		public long EquipOwner;
		public byte EquipSlot;
		public ItemPeriodType PeriodType;
		public DateTime ExpireTime;

		public SimpleEquipItem()
		{
			Grade = 1;
			Rarity = ItemRarity.COMMON;
			PeriodType = ItemPeriodType.None;
			ExpireTime = new DateTime(1800, 1, 1, 0, 0, 0);
		}
	}
}
