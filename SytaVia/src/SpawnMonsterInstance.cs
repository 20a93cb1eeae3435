/*
 * Monster spawn with no fields of its own; only its type sets it apart from SpawnInstance.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SpawnMonsterInstance : SpawnInstance
	{
	}
}
