/*
 * Serialized per-stage record of a stage id, its clear count and its highest cleared level.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageHistory
	{
		public int StageId;
		public int StageClearCount;
		public int HighestStageClearLevel;
	}
}
