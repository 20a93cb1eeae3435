/*
 * Extends a sale entry with package content: reward items granted, VIP experience gained, package
 * type and group dates.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields=ImplicitFields.AllFields)]
	public class SalePackageDataBase : SaleDataBase
	{
		public string ProductImg;
		public RewardItemData[] RewardItem;
		public int GainVipExp;
		public bool UseDetail;
		public PackageType PackageType;
		public List<GroupDate> GroupDate;
	}
}
