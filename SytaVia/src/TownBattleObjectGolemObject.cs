/*
 * Town battle golem object that adds only an instance name.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleObjectGolemObject : TownBattleObjectBase
	{
		public string InstanceName;
	}
}
