/*
 * Describes one shop sale entry as a protobuf-net contract. ImplicitFields.AllFields serializes
 * every field below without per-field attributes, so adding or removing a field changes what gets
 * written. Package sale types build on it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SaleDataBase
	{
		public int Id;
		public string Name;
		public string String;
		public string StringDesc;
		public int ProductKey;
		public ShopCategoryType UICategory;
		public List<ShopFunctionData> Function;
		public DateTime StartDate;
		public DateTime EndDate;
		public int[] ServiceMarketType;
		public ShopType ShopType;
		public byte ProvideMethod;
		public string ProvideMailString;
		public string InfoString;
		public string Icon;
		public int Mileage;
		public int VipLevelLimit;
		public UI_EffectType EffectType;
		public int SortIndex;
		public TodayNoMore TodayNoMore;
	}
}
