/*
 * Stage action with no fields of its own; it differs from StageAction only in setting Type to
 * CHANGE_PC_CLASS.
 */
namespace SytaVia
{
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageChangePcClassAction : StageAction
	{
		public StageChangePcClassAction()	:	base()
		{
			Type = StageActionType.CHANGE_PC_CLASS;
		}
	}
}
