/*
 * Extends the package sale data with an integer Price, serialized implicitly like its bases.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields=ImplicitFields.AllFields)]
	public class SalePackageData : SalePackageDataBase
	{
		public int Price;
	}
}
