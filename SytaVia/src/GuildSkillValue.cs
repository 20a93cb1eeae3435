/*
 * Guild skill levels held as a list of LvExp entries, initially empty.
 */
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildSkillValue
	{
		public List<LvExp> LvExpList = new List<LvExp>();
	}
}
