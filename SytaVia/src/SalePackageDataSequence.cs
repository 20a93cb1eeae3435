/*
 * Wraps a list of package sale entries as a serializable data sequence.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields=ImplicitFields.AllFields)]
	public class SalePackageDataSequence : ICDataSequence
	{
		public List<SalePackageData> SalePackage;
	}
}
