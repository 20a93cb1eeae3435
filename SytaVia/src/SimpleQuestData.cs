/*
 * Serialized quest record holding an id, two integer values and a reward-received flag.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SimpleQuestData
	{
		public int Id;
		public int Value1;
		public int Value2;
		public bool ReceiveReward;
	}
}
