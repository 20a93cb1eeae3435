/*
 * Party summary of one NPC class: database id, table id, grade, level and combat power.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TinyPartyNpcClassInfo
	{
		public long ClassDbId;
		public int TableId;
		public byte Grade;
		public byte Level;
		public int CombatPower;
	}
}
