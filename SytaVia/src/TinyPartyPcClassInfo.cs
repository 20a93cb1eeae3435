/*
 * Same shape as the NPC party class summary, plus a rebirth value for the PC class.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TinyPartyPcClassInfo
	{
		public long ClassDbId;
		public int TableId;
		public byte Grade;
		public byte Level;
		public int CombatPower;
		public byte Rebirth;
	}
}
