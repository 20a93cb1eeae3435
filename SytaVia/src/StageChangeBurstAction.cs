/*
 * Stage action carrying an EnableBurst flag; its constructor replaces the NONE type set by the
 * base with CHANGE_BURST.
 */
namespace SytaVia
{
	using System;
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageChangeBurstAction : StageAction
	{
		public bool EnableBurst;
		public StageChangeBurstAction() : base()
		{
			Type = StageActionType.CHANGE_BURST;
		}
	}
}
