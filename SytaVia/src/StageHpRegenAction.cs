/*
 * Stage action tagged HP_REGEN by its constructor, carrying a current HP value.
 */
namespace SytaVia
{
	using System;
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageHpRegenAction : StageAction
	{
		public int CurHp;

		public StageHpRegenAction() : base()
		{
			Type = StageActionType.HP_REGEN;
		}
	}
}
