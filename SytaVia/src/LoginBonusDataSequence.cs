/*
 * Sequence-numbered list of login bonus week info entries.
 */
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LoginBonusDataSequence : ICDataSequence
	{
		public List<LoginBonusWeekInfo> LoginBonusData;
	}
}
