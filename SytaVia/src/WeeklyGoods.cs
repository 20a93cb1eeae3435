/*
 * Weekly shop entry with an id, the sale item and its count, the cost item's name and the sale end
 * time.
 */
using ProtoBuf;
using System;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class WeeklyGoods
	{
		public int Id;
		public RewardObject SaleItem;
		public int SaleItemCount;
		public string CostItemName;
		public DateTime EndUtcTime;		// GMT Time
	}
}
