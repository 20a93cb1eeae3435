/*
 * Protobuf record of a quest's objective count and last received count.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public class QuestAccumulateData
	{
		public int Id;

		public int ObjectiveCount;

		public int LastReceivedCount;
	}
}
