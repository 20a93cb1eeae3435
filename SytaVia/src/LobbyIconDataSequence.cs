/*
 * Sequence-numbered list of lobby icon data, held in SalePackage.
 */
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LobbyIconDataSequence : ICDataSequence
	{
		public List<LobbyIconData> SalePackage;
	}
}
