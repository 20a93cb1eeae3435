/*
 * Extends SimpleQuestData with a rank, a first level and an index for random quests.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SimpleRandomQuestData : SimpleQuestData
	{
		public RandomQuestRankType Rank;
		public short FirstLevel;
		public byte Index;
	}
}
