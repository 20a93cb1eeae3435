/*
 * Stage action tagged GATHERING by its constructor, carrying the skill used, the gathering index,
 * item category, resource value, a start flag and an extended activation duration.
 */
namespace SytaVia
{
	using System;
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageGatheringAction : StageAction
	{
		public int SkillTableId;
		public short SkillLevel;
		public short SkillGrade;
		public int GatheringIndex;
		public ItemCategory ItemCategory;
		public int ResourceValue;
		public bool GatheringStart;
		public int ExtendActivatedDuration;
		
		public StageGatheringAction() : base()
		{
			Type = StageActionType.GATHERING;
		}
	}
}
